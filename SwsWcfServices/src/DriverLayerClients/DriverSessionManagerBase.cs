/*
 * Runs executables in tracked sessions through a driver layer that subclasses supply, and decides
 * from session behaviour whether each program is blocked, white-listed or gray-listed. Sessions
 * sit in a lock-guarded dictionary keyed by session id, which every public query and state change
 * goes through. ProcessNewEventsInSessions logs block and alert records and queues each batch,
 * then a background task started in the constructor feeds the batch to every session not yet
 * stopped and terminates sessions whose weight reaches the maximum. RunExecutableInNewSession
 * registers a track, an event and a database session before the subclass starts the process;
 * WaitSessionEndTaskMethod later marks the session stopped, saves its container and updates the
 * access lists. Dispose cancels and joins the background task.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using StateNotifierForSns;
using DalviMex.Interfaces;
using SwsCommon;
using SwsCommon.Extensions;
using SwsCommon.DataContracts;
using SwsCommon.Interfaces;
using SwsCommon.Models;
using ElreRex.InternalInterfaces;
using SwsWcfServices.DataContracts;
using SwsWcfServices.DBModels;
using SwsWcfServices.InternalInterfaces;
using SwsWcfServices.Models;
using SwsWcfServices.Properties;


namespace SwsWcfServices.DriverLayerClients
{
	/// <summary>
	/// The base class only reads, updates and removes handles from dictionary entries and never
	/// adds one, so entries and their SessionHandles come from subclass code.
	/// </summary>
	public abstract class DriverSessionManagerBase : IDriverSessionManager
	{
		/// <summary>
		/// A non-null instance marks a session that can still be terminated; TerminateSession waits
		/// on WaitTerminateSessionTask and uses its result as the error code, and
		/// WaitSessionEndTaskMethod clears the reference once the session ends.
		/// </summary>
		protected class SessionHandles
		{
			public Task<int> WaitTerminateSessionTask { get; set; }			
		}

		/// <summary>
		/// SwsSession is fixed at construction, while SessionHandles is set and later cleared to
		/// null over the session's life.
		/// </summary>
		protected class SwsSessionDriverLayer
		{
			public SwsSessionDriverLayer(SwsSession swsSession)
			{
				SwsSession = swsSession;
			}

			public SwsSession SwsSession { get; }
			public SessionHandles SessionHandles { get; set; }
		}


		/// <summary>
		/// Action codes are compared after masking this bit off with &amp; ~SavedRecordFlag, so
		/// 0x82 and 0x02 both count as a block, and 0x83 and 0x03 both count as an alert.
		/// </summary>
		private const int SavedRecordFlag = 0x80;
		private const int EventCodeBlock = 2;
		private const int EventCodeAlert = 3;

		/// <summary>
		/// A session that stops below its maximum weight after running longer than this is
		/// white-listed; a shorter one is gray-listed instead.
		/// </summary>
		private readonly TimeSpan _analysisPeriod = new TimeSpan(0, 5, 0);
		
		
		/// <summary>
		/// Most readers copy what they need into a list or array inside this lock and work on the
		/// copy afterwards, so analysis and driver calls can run without holding it.
		/// </summary>
		protected readonly object SwsSessionsDriverLayerCollectionLocker = new object();
		protected readonly Dictionary<uint, SwsSessionDriverLayer> SwsSessionsDriverLayerCollection = new Dictionary<uint, SwsSessionDriverLayer>();
		protected readonly IContainerManager _containerManager;
		protected readonly IDalviMex _dalviMex;
		protected readonly ISwsAccessListsManager _swsAccessListsManager;
		protected readonly ISwsDbLogs _swsDbLogs;
		protected readonly ISwsFileHasher _swsFileHasher;
		protected readonly ILogonCallback _logonCallback;
		private readonly IServiceRegistryManager _registryManager;
		/// <summary>
		/// Filled by ProcessNewEventsInSessions and drained only by the background task, one whole
		/// batch at a time.
		/// </summary>
		private readonly ConcurrentQueue<SwsEventOfSession[]> _queueSwsEventOfSessionItems;
		/// <summary>
		/// Being auto-reset, several Set calls made before the consumer waits again wake it only
		/// once, which is why the consumer drains the queue fully on each wake-up.
		/// </summary>
		private readonly AutoResetEvent _eventAddNewSwsEventsCheck;
		private readonly CancellationTokenSource _tokenSource;
		/// <summary>
		/// The consumer checks this token after every wake-up and after every batch it processes.
		/// </summary>
		private CancellationToken _token;
		/// <summary>
		/// Started in the constructor and joined in Dispose.
		/// </summary>
		private readonly Task _taskProcessSwsEvents;
		private bool _disposedValue;

		protected DriverSessionManagerBase(IContainerManager containerManager, 
											ISwsDbLogs swsDbLogs, 
											IDalviMex dalviMex,
											ISwsAccessListsManager swsAccessListsManager,
											ISwsFileHasher swsFileHasher, 
											ILogonCallback logonCallback,
											IServiceRegistryManager registryManager)
		{
			_containerManager = containerManager;
			_swsDbLogs = swsDbLogs;
			_dalviMex = dalviMex;
			_swsAccessListsManager = swsAccessListsManager;_swsFileHasher = swsFileHasher;
			_registryManager = registryManager;
			_logonCallback = logonCallback;

			_eventAddNewSwsEventsCheck = new AutoResetEvent(false);
			_queueSwsEventOfSessionItems = new ConcurrentQueue<SwsEventOfSession[]>();
			_tokenSource = new CancellationTokenSource();
			_token = _tokenSource.Token;

			// The token passed here only stops the task from starting if cancellation already
			// happened; afterwards the loop itself checks the token.
			_taskProcessSwsEvents = Task.Run(() => DoProcessNewEventsInSessions(), _token);
		}


		/// <summary>
		/// Returns at once on a null or empty batch. The batch is queued before any logging, so
		/// analysis goes ahead even when the per-record work below fails. Every exception is only
		/// printed to the console and never reaches the caller.
		/// </summary>
		public void ProcessNewEventsInSessions(SwsEventOfSession[] newSwsEvents, ILogger loggerforWriteWarnings)
		{
			if (newSwsEvents == null || !newSwsEvents.Any())
				return;

			try
			{
				// Enqueuing before Set guarantees that the woken consumer finds this batch.
				_queueSwsEventOfSessionItems.Enqueue(newSwsEvents);
				_eventAddNewSwsEventsCheck.Set();

				foreach (var record in newSwsEvents)
				{
					// When SNS is in use only the user alert is skipped; the database event below
					// is still written for block and alert records.
					if (!_registryManager.IsUseSns())
					{
						if ((record.bAction & ~SavedRecordFlag) == EventCodeBlock || (record.bAction & ~SavedRecordFlag) == EventCodeAlert)
						{
							var alertMessage = new AlertMessage
							{
								Action = record.bAction,
								ObjectName = record.wszObjectName,
								ProcessName = record.wszProcessName,
								RuleTypeId = record.dwRuleTypeId,
								SessionId = record.dwSessionId
							};

							// Stays 0 when no tracked session has the record's id; the callback
							// lookup then runs with logon 0 inside the try below, whose exceptions
							// are only printed.
							uint sessionLogonId = 0;
							lock (SwsSessionsDriverLayerCollectionLocker)
							{
								// FirstOrDefault on a dictionary returns a pair with a null Value
								// when nothing matches, which is what the ?. and the ?? 0 fall
								// back on.
								sessionLogonId = SwsSessionsDriverLayerCollection.FirstOrDefault(x => x.Value.SwsSession.Id == record.dwSessionId).Value?.SwsSession.LogonId ?? 0;
							}

							try
							{
								var callback = _logonCallback.GetCallbackFromLogon(sessionLogonId);
								callback.NotificationCallback.ShowAlertNotification(alertMessage);
							}
							catch (Exception ex)
							{
								Console.WriteLine(ex.Message);
							}
						}
					}

					if ((record.bAction & ~SavedRecordFlag) == EventCodeBlock || (record.bAction & ~SavedRecordFlag) == EventCodeAlert)
					{
						// Worked example: bAction 0x83 masks to 3 and gives EvAlerted, while 0x02
						// gives EvBlocked.
						var alertTypeEvent = (record.bAction & ~SavedRecordFlag) == EventCodeBlock ? SwsEventTypes.EvBlocked : SwsEventTypes.EvAlerted;
						var dateTimeUtc = DateTimeOffset.UtcNow;

						SwsHash swsHash;
						// A hashing failure does not drop the event; the record is logged with a
						// null hash instead.
						try
						{
							swsHash = _swsFileHasher.CalculateHashForFile(record.wszProcessName);
						}
						catch
						{
							swsHash = null;
						}

						// These parameters are serialized as indented JSON into MessageParameters;
						// this event carries no TrackId.
						var argList = new MessageTable();
						argList.Parameters.Add(ParameterType.ExecutablePath, record.wszProcessName);
						argList.Parameters.Add(ParameterType.Hash, swsHash as object);
						argList.Parameters.Add(ParameterType.SessionId, record.dwSessionId);
						argList.Parameters.Add(ParameterType.ApplicationPath, record.wszObjectName);
						argList.Parameters.Add(ParameterType.RuleType, record.dwRuleTypeId);

						var swsEventAlertAndBlock = new SwsEvent
						{
							EventType = alertTypeEvent, 
							DateTimeUTC = dateTimeUtc, 
							MessageParameters = JsonConvert.SerializeObject(argList, Formatting.Indented)
						};

						var dbModelEvent = Mappers.WcfToDbModelMapper.Map<DbEvent>(swsEventAlertAndBlock);
						try
						{
							_swsDbLogs.AddDbEvent(dbModelEvent);
						}
						catch (Exception ex)
						{
							Console.WriteLine(ex.Message);
						}

					}

				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}
		/// <summary>
		/// Sleeps on the auto-reset event, then drains the queue batch by batch until it is empty
		/// or cancellation is requested. Each batch is analysed against a fresh snapshot of the
		/// sessions that are not stopped, and an error for one session or one batch is printed
		/// without ending the loop.
		/// </summary>
		private void DoProcessNewEventsInSessions()
        {
            while (_eventAddNewSwsEventsCheck.WaitOne())
            {
                // Dispose cancels the token before it sets the event, so this check is how the
                // loop ends; batches still queued at that point are not analysed.
                if (_token.IsCancellationRequested)
				{
                    break;
				}
				do
                {
                    // An empty queue ends the drain, and the outer loop goes back to waiting for
                    // the next signal.
                    if (!_queueSwsEventOfSessionItems.TryDequeue(out var swsEvents))
                        break;
					
					try
					{
						IEnumerable<SwsSessionDriverLayer> colSessions;
						lock (SwsSessionsDriverLayerCollectionLocker)
						{
							// The snapshot lets the analysis, termination and access-list calls
							// below run without holding the collection lock.
							colSessions = SwsSessionsDriverLayerCollection.Where(x => x.Value.SwsSession.State != SwsSessionsStates.Stopped).Select(x => x.Value).ToList();
						}

						foreach (var swsSession in colSessions)
						{
							try
							{
								// Every session in the snapshot receives the whole batch,
								// whichever session the records came from; the weight tested next
								// is read from the same BehaviourState passed in here.
								_dalviMex.AnalyzeNewEvents(swsSession.SwsSession.BehaviourState, swsEvents);

								// Reaching the limit is enough: with MaxWeight 100, a
								// CurrentWeight of exactly 100 terminates the session.
								if (swsSession.SwsSession.BehaviourState.CurrentWeight >= swsSession.SwsSession.BehaviourState.MaxWeight)
								{
									// Termination also happens in soft mode; soft mode only skips
									// the blacklist entry and the user notification below.
									TerminateSessionDriverLayer(swsSession.SwsSession.Id);
								
									if (!IsActiveSoftMode)
									{
										//Add to BlackList
										_swsAccessListsManager.AddProgramInBlackAccessList(swsSession.SwsSession.ExecutablePath, 
																							swsSession.SwsSession.ExecutableHash.HashValue, 
																							swsSession.SwsSession.ExecutableHash.Type, 
																							true);

										//notification
										if (!_registryManager.IsUseSns())
										{
											// The message reports both weights, so the user sees
											// how far past the limit the session went.
											var analysisMessage = new AnalysisMessage
											{
												CurrentWeight = swsSession.SwsSession.BehaviourState.CurrentWeight,
												MaximumWeight = swsSession.SwsSession.BehaviourState.MaxWeight,
												ProcessName = swsSession.SwsSession.ExecutablePath,
												SessionId = swsSession.SwsSession.Id,
												Type = AnalysisMessageTypes.MessageBlocked
											};

											var callback = _logonCallback.GetCallbackFromLogon(swsSession.SwsSession.LogonId);
											callback.NotificationCallback.ShowAnalysisNotification(analysisMessage);
										}
									}
								}
							}
							catch (Exception ex)
							{
								// Catching here keeps a failure for one session from stopping the
								// analysis of the others in the same batch.
								Console.WriteLine(ex.Message);
							}
						}
					}
					catch (Exception ex)
					{
						Console.WriteLine(ex.Message);
					}
                } while (!_token.IsCancellationRequested);
            }
        }
		
		
		/// <summary>
		/// Blocks with an infinite wait until the native event is signalled, closes that handle,
		/// then finishes the session under the collection lock and always returns 0. Wait or close
		/// failures are only logged as warnings and processing continues. The sessionId must
		/// already be a key in the dictionary, otherwise the indexer throws.
		/// </summary>
		protected int WaitSessionEndTaskMethod(uint sessionId, IntPtr hEvent, ILogger loggerforWriteWarnings)
		{
			try
			{
				SwsNative.WaitForSingleObject(hEvent, NativeMethods.INFINITE);
			}
			catch (Exception ex)
			{
				loggerforWriteWarnings.LogWarning(ex, "Error in time of call WaitForSingleObject-method");
			}

			try
			{
				SwsNative.CloseHandle(hEvent, nameof(WaitSessionEndTaskMethod));
			}
			catch (Exception ex)
			{
				loggerforWriteWarnings.LogWarning(ex, $"Error in time of close event-handler (afrer call WaitForSingleObject)-method");
			}

			var trackId = 0L;
			lock (SwsSessionsDriverLayerCollectionLocker)
			{
				var currentDateTimeUtc = DateTimeOffset.UtcNow;
				
				//Set state and DateTime
				var currentSession = SwsSessionsDriverLayerCollection[sessionId];
				// Stopped removes the session from event analysis and from GetBusyContainerIds.
				currentSession.SwsSession.State = SwsSessionsStates.Stopped;
				currentSession.SwsSession.DateTimeEndUTC = currentDateTimeUtc;
				// With the handles cleared, TerminateSession rejects this id and
				// TerminateAllSessions skips it.
				currentSession.SessionHandles = null;
				
				
				trackId = currentSession.SwsSession.TrackId;
				// The database stores the end time as Unix milliseconds.
				_swsDbLogs.SetDbSessionAsStopped(sessionId, currentSession.SwsSession.DateTimeEndUTC.Value.ToUnixTimeMilliseconds());

				//добавляем событие в лог бд
				currentDateTimeUtc = DateTimeOffset.UtcNow;
				// The event is built after the state and end time are set, and is logged under the
				// session's track.
				var swsEvent = new SwsEvent
				{
					TrackId = trackId,
					DateTimeUTC = currentDateTimeUtc,
					EventType = SwsEventTypes.EvSessionStopped,
					MessageParameters = JsonConvert.SerializeObject(new MessageTable().GetTable(currentSession.SwsSession), Formatting.Indented)
				};

				var dbModelEvent = Mappers.WcfToDbModelMapper.Map<DbEvent>(swsEvent);
				_swsDbLogs.AddDbEvent(dbModelEvent);

				//save session
				_containerManager.SaveContainer(loggerforWriteWarnings, currentSession.SwsSession);

				//delete session from gray list
				_swsAccessListsManager.DeleteProgramFromAccessList(currentSession.SwsSession.ExecutableHash.HashValue, SwsAccessListTypes.GrayList);

				// Only sessions that stayed below the limit are considered here; the ones that
				// reached it were handled by the background task.
				if (currentSession.SwsSession.BehaviourState.CurrentWeight < currentSession.SwsSession.BehaviourState.MaxWeight)
				{
					// The access lists are changed only when this lookup returns null and soft
					// mode is off.
					var isExistInAccessList = _swsAccessListsManager.CheckExistProgramInAccessList(currentSession.SwsSession.ExecutableHash.HashValue);
					if (!IsActiveSoftMode && !isExistInAccessList.HasValue)
					{
						//в белый список
						if (currentSession.SwsSession.DateTimeEndUTC - currentSession.SwsSession.DateTimeStartUTC > _analysisPeriod)
							_swsAccessListsManager.AddProgramInWhiteAccessList(currentSession.SwsSession.ExecutablePath,
																				currentSession.SwsSession.ExecutableHash.HashValue,
																				currentSession.SwsSession.ExecutableHash.Type);
						//в серый список для обучения
						else
			                _swsAccessListsManager.AddProgramInGrayAccessList(currentSession.SwsSession.ExecutablePath,
							                                                    currentSession.SwsSession.ExecutableHash.HashValue,
							                                                    currentSession.SwsSession.ExecutableHash.Type,
							                                                    currentSession.SwsSession.ContainerID ?? currentSession.SwsSession.Id);
					}
				}

				// The stopped message is localized with the culture of the logon's callback;
				// failures are logged without ending the method.
				if (!_registryManager.IsUseSns())
				{
					try
					{
						var callback = _logonCallback.GetCallbackFromLogon(currentSession.SwsSession.LogonId);
						var strResSessionStoppedMessageFormat = Resource.ResourceManager.GetString("SessionsServiceSessionStoppedMessageFormat", callback.CultureInfo);
						callback.NotificationCallback.ShowTextNotification(string.Format(strResSessionStoppedMessageFormat, currentSession.SwsSession.Id, currentSession.SwsSession.ExecutablePath));
					}
					catch (Exception ex)
					{
						loggerforWriteWarnings.LogWarning(ex, string.Empty);
					}
				}
			}
			// Always 0, whatever failed above.
			return 0;
		}

		/// <summary>
		/// Hashes the executable, builds an Initial session, inserts it into the database to obtain
		/// its id, then stamps that id on the session, its behaviour state and every custom rule.
		/// The caller must have set TrackId, whose .Value throws when it is null, and must have
		/// made CustomRules non-null before the loop below runs.
		/// </summary>
		private SwsSession PrepareSwsSession(RunExecutableInNewSessionRequest runExecutableInNewSessionRequest, int creationReason)
		{
			// Uses a SHA-256 hasher created here, not the injected _swsFileHasher used for event
			// records.
			var swsHash = new SwsFileHasherSHA256().CalculateHashForFile(runExecutableInNewSessionRequest.ExecutablePath);
			var swsSession = new SwsSession
			{
				ContainerID = runExecutableInNewSessionRequest.ContainerId,
				TrackId = runExecutableInNewSessionRequest.TrackId.Value,
				ExecutablePath = runExecutableInNewSessionRequest.ExecutablePath,
				ExecutableHash = swsHash,
				CmdParameters = runExecutableInNewSessionRequest.CmdParameters,
				State = SwsSessionsStates.Initial,
				CreationReason = creationReason,
				DateTimeBeginUTC = DateTimeOffset.UtcNow,
				ExtendedProperties = new SwsSessionExtendedProperties
				{
					CustomRules = runExecutableInNewSessionRequest.CustomRules
				},
				BehaviourState = new BehaviourStateBase
				{
					MaxWeight = runExecutableInNewSessionRequest.MaxWeight
				}
			};
			var swsDbSession = Mappers.WcfToDbModelMapper.Map<DbSession>(swsSession);

			// The database assigns the session id, which is then cast to uint.
			var returnedSessionId = (uint)_swsDbLogs.AddDbSession(swsDbSession);
			for (var i = 0; i < runExecutableInNewSessionRequest.CustomRules.Length; i++)
			{
				swsSession.ExtendedProperties.CustomRules[i].dwSessionId = returnedSessionId;
			}
			swsSession.Id = returnedSessionId;
			swsSession.BehaviourState.SessionId = returnedSessionId;

			return swsSession;
		}

		/// <summary>
		/// Implemented by subclasses to start the prepared session under the given logon, with or
		/// without elevation.
		/// </summary>
		protected abstract RunExecutableInNewSessionResponse RunExecutableInNewSessionDriverLayer(SwsSession preparedSwsSession, uint logonSessionId, bool elevated, ILogger loggerforWriteWarnings);

		/// <summary>
		/// Runs in a fixed order: SNS configuration check, container lookup, argument checks,
		/// container settings, track registration, start event, database session and finally the
		/// driver start. The returned response always gets the request's executable path.
		/// </summary>
		public RunExecutableInNewSessionResponse RunExecutableInNewSession(RunExecutableInNewSessionRequest runExecutableInNewSessionRequest, ILogger loggerforWriteWarnings)
		{
			// With SNS in use, an invalid SNS configuration stops the start before anything is
			// written.
			if (_registryManager.IsUseSns() && !SnsConfigChecker.CheckSnsConfiguration())
			{
				throw new SwsInvalidSnsConfiguration();
			}

			// The container list is read before the null check, which is why the next line uses ?.
			// to read the id.
			var colContainers = _containerManager.GetAllContainers(loggerforWriteWarnings).Item1;
			var containerId = runExecutableInNewSessionRequest?.ContainerId;

			//Check arguments are not null
			if (runExecutableInNewSessionRequest == null)
				throw new SwsInvalidArgumentException(nameof(runExecutableInNewSessionRequest));
			if (string.IsNullOrEmpty(runExecutableInNewSessionRequest.ExecutablePath))
				throw new SwsInvalidArgumentException("runExecutableInNewSessionRequest.ExecutablePath");

			//Check "containerId" and search associated container
			if (containerId != null && colContainers.Contains(containerId.Value))
			{
				var correctSwsContainer = _containerManager.ReadContainer(loggerforWriteWarnings, containerId.Value);
				runExecutableInNewSessionRequest.CustomRules = correctSwsContainer.ExtendedProperties.CustomRules;
				runExecutableInNewSessionRequest.MaxWeight = correctSwsContainer.BehaviourState.MaxWeight;
			}

			//Strange case
			if (runExecutableInNewSessionRequest.CustomRules == null)
				runExecutableInNewSessionRequest.CustomRules = new SwsRule[0];


			//Check track - exist or not and register anew new bd track or exist track
			var currentTimeDateTime = DateTimeOffset.UtcNow;
			// Set to 1 when an existing track is reused; it selects the event type below and
			// becomes the session's CreationReason.
			var disabledAnalysis = 0;
			if(runExecutableInNewSessionRequest.TrackId.HasValue)
			{
				// Only the count matters here; the range 0,1 asks for at most one track matching
				// the id.
				_swsDbLogs.GetDbTracksRange(out var tracksCount, new DbTrackFIlter{FilterId = runExecutableInNewSessionRequest.TrackId.Value},0,1);
				if(tracksCount<1)
					throw new SwsInvalidArgumentException("TrackId");

				disabledAnalysis = 1;

			}
			else
			{
				// Storing the new track id in the request also gives PrepareSwsSession the
				// non-null TrackId it needs.
				runExecutableInNewSessionRequest.TrackId = _swsDbLogs.AddDbTrack(new DbTrack{DateTimeBeginUTC = currentTimeDateTime.ToUnixTimeMilliseconds() });
			}

			var swsEvent = new SwsEvent
			{
				TrackId = runExecutableInNewSessionRequest.TrackId,
				DateTimeUTC = currentTimeDateTime,
				EventType = disabledAnalysis < 1 ? SwsEventTypes.SessionStartingMessageFormat : SwsEventTypes.InSessionIsAlreadyRunningMessageFormat,
				MessageParameters = JsonConvert.SerializeObject(new MessageTable().GetTable(runExecutableInNewSessionRequest), Formatting.Indented)
			};

			var dbModelEvent = Mappers.WcfToDbModelMapper.Map<DbEvent>(swsEvent);
			_swsDbLogs.AddDbEvent(dbModelEvent);


			var preparedSws = PrepareSwsSession(runExecutableInNewSessionRequest, disabledAnalysis);

			// The subclass receives the session with its database id already set.
			var response = RunExecutableInNewSessionDriverLayer(preparedSws, runExecutableInNewSessionRequest.LogonSessionId, runExecutableInNewSessionRequest.Elevated, loggerforWriteWarnings);

			response.ExecutablePath = runExecutableInNewSessionRequest.ExecutablePath;
			return response;
		}

		protected abstract RunExecutableInExistingSessionResponse RunExecutableInExistingSessionDriverLayer(RunExecutableInExistingSessionRequest runExecutableInExistingSessionRequest, ILogger loggerforWriteWarnings);

		/// <summary>
		/// Checks that the request and its executable path are present, then delegates to the
		/// subclass and stamps the path on the response.
		/// </summary>
		public RunExecutableInExistingSessionResponse RunExecutableInExistingSession(RunExecutableInExistingSessionRequest runExecutableInExistingSessionRequest, ILogger loggerforWriteWarnings)
		{
			if (runExecutableInExistingSessionRequest == null)
				throw new SwsInvalidArgumentException(nameof(runExecutableInExistingSessionRequest));
			if (string.IsNullOrEmpty(runExecutableInExistingSessionRequest.ExecutablePath))
				throw new SwsInvalidArgumentException("runExecutableInExistingSessionRequest.ExecutablePath");

			var response = RunExecutableInExistingSessionDriverLayer(runExecutableInExistingSessionRequest, loggerforWriteWarnings);
			response.ExecutablePath = runExecutableInExistingSessionRequest.ExecutablePath;

			return response;
		}

		protected abstract TerminateSessionResponse TerminateSessionDriverLayer(uint sessionId);

		/// <summary>
		/// Only the logon that owns a live session may terminate it. The termination event is
		/// logged first; after a successful driver call the method waits for the session's end task
		/// and takes its result as the error code. A nonzero code, or any exception, adds a
		/// not-terminated event, and exceptions are rethrown.
		/// </summary>
		public TerminateSessionResponse TerminateSession(TerminateSessionRequest terminateSessionRequest)
		{
			if (terminateSessionRequest == null)
				throw new SwsInvalidArgumentException(nameof(terminateSessionRequest));
			var argList = new MessageTable();
			argList.Parameters.Add(ParameterType.SessionId, terminateSessionRequest.SessionId);
			
			SessionHandles sessionHandles = null;
			var trackId = 0L;
			SwsSession session = null;
			lock (SwsSessionsDriverLayerCollectionLocker)
			{
				if (SwsSessionsDriverLayerCollection.TryGetValue(terminateSessionRequest.SessionId, out var swsSessionDriverLayer))
				{
					sessionHandles = swsSessionDriverLayer.SessionHandles;
					// Terminating is set only for a live session owned by the caller; other cases
					// are rejected just below.
					if (sessionHandles != null && swsSessionDriverLayer.SwsSession.LogonId == terminateSessionRequest.LogonId)
						swsSessionDriverLayer.SwsSession.State = SwsSessionsStates.Terminating;

					trackId = swsSessionDriverLayer.SwsSession.TrackId;
					session = swsSessionDriverLayer.SwsSession;
				}
			}

			// Unknown sessions and sessions of another logon raise the same exception, so a caller
			// cannot tell them apart.
			if (session == null || session.LogonId != terminateSessionRequest.LogonId)
				throw new SwsInvalidArgumentException("SessionId");

			// A null SessionHandles means the session already ended.
			if (sessionHandles == null) 
				throw new SwsInvalidArgumentException("SessionId");

			var currentDateTimeUtc = DateTimeOffset.UtcNow;
			var swsEvent = new SwsEvent
			{
				TrackId = trackId,
				DateTimeUTC = currentDateTimeUtc,
				EventType = SwsEventTypes.TerminationMessageFormat,
				MessageParameters = JsonConvert.SerializeObject(argList, Formatting.Indented)
			};

			var dbModelEvent = Mappers.WcfToDbModelMapper.Map<DbEvent>(swsEvent);
			_swsDbLogs.AddDbEvent(dbModelEvent);
			
			try
			{
				var result = TerminateSessionDriverLayer(terminateSessionRequest.SessionId);
				if (result.ErrorCode == 0)
				{
					// Blocks until the session's end handling finishes; its result replaces the
					// driver's zero code.
					sessionHandles.WaitTerminateSessionTask.Wait();
					result.ErrorCode = sessionHandles.WaitTerminateSessionTask.Result;
				}

				result.SessionId = terminateSessionRequest.SessionId;

				if (result.ErrorCode != 0)
				{
			        currentDateTimeUtc = DateTimeOffset.UtcNow;
					swsEvent = new SwsEvent
						{
							TrackId = trackId,
							DateTimeUTC = currentDateTimeUtc,
							EventType = SwsEventTypes.SessionNotTerminatedMessageFormat,
							MessageParameters = JsonConvert.SerializeObject(argList, Formatting.Indented)
						};

					dbModelEvent = Mappers.WcfToDbModelMapper.Map<DbEvent>(swsEvent);
					_swsDbLogs.AddDbEvent(dbModelEvent);
				}

				return result;
			}
			catch (Exception)
			{
				// The not-terminated event is written before the exception is rethrown to the
				// caller.
				currentDateTimeUtc = DateTimeOffset.UtcNow;
				swsEvent = new SwsEvent
					{
						TrackId = trackId,
						DateTimeUTC = currentDateTimeUtc,
						EventType = SwsEventTypes.SessionNotTerminatedMessageFormat,
						MessageParameters = JsonConvert.SerializeObject(argList, Formatting.Indented)
					};

				dbModelEvent = Mappers.WcfToDbModelMapper.Map<DbEvent>(swsEvent);
				_swsDbLogs.AddDbEvent(dbModelEvent);

				throw;
			}
		}

		/// <summary>
		/// Works on a snapshot of the keys and checks each entry again under the lock, since
		/// sessions can end in between. The count includes every driver call that did not throw,
		/// whatever error code it returned; failures are logged and recorded as events without
		/// being rethrown.
		/// </summary>
		public int TerminateAllSessions(ILogger loggerforWriteWarnings)
		{
			var terminated = 0;
			uint[] sessionIds;

			lock (SwsSessionsDriverLayerCollectionLocker)
			{
				sessionIds = SwsSessionsDriverLayerCollection.Keys.ToArray();
			}

			foreach (var sessionId in sessionIds)
			{
				lock (SwsSessionsDriverLayerCollectionLocker)
				{
					if (!SwsSessionsDriverLayerCollection.TryGetValue(sessionId, out var swsSessionDriverLayer))
						continue;
					// Sessions whose handles were cleared have already ended and are neither
					// terminated nor counted.
					if (swsSessionDriverLayer?.SessionHandles == null)
					continue;

				try
				{
					TerminateSessionDriverLayer(sessionId);
					terminated++;
					continue;
				}
				catch (Exception ex)
				{
					loggerforWriteWarnings.LogWarning(ex, "Error in time of session termination (in service disposer)");

					var currentDateTimeUtc = DateTimeOffset.UtcNow;
					var swsEvent = new SwsEvent
					{
						TrackId = swsSessionDriverLayer.SwsSession.TrackId,
						DateTimeUTC = currentDateTimeUtc,
						EventType = SwsEventTypes.ErrorCheckSessionExistenceMessageFormat,
						MessageParameters = JsonConvert.SerializeObject(new MessageTable().GetTable(swsSessionDriverLayer.SwsSession), Formatting.Indented)
					};

					var dbModelEvent = Mappers.WcfToDbModelMapper.Map<DbEvent>(swsEvent);
					_swsDbLogs.AddDbEvent(dbModelEvent);
				}
				}
			}

			return terminated;
		}

		/// <summary>
		/// Returns one flag per requested id, in request order and keeping duplicates. Ids of
		/// sessions owned by another logon report false, while entries still in the dictionary
		/// report true even when they are stopped.
		/// </summary>
		public CheckSessionsExistenceResponse CheckSessionsExistence(CheckSessionsExistenceRequest checkSessionsExistenceRequest)
		{
			if (checkSessionsExistenceRequest?.SessionIds == null)
				throw new SwsInvalidArgumentException("checkSessionsExistenceRequest.SessionIds");

			var checkExistenceResponse = new CheckSessionsExistenceResponse
			{
				SessionIds = new uint[checkSessionsExistenceRequest.SessionIds.Length],
				IsExist = new bool[checkSessionsExistenceRequest.SessionIds.Length]
			};

			uint[] sessionsIds;
			lock (SwsSessionsDriverLayerCollectionLocker)
			{
				// Only the caller's own session ids are collected, so the checks below never
				// expose sessions of other logons.
				sessionsIds = SwsSessionsDriverLayerCollection.Values.Select(x => x.SwsSession).Where(u => u.LogonId == checkSessionsExistenceRequest.LogonId).Select(p => p.Id).ToArray();
			}

			for (var i = 0; i < checkSessionsExistenceRequest.SessionIds.Length; i++)
			{
				checkExistenceResponse.SessionIds[i] = checkSessionsExistenceRequest.SessionIds[i];
				var isExist = sessionsIds.Contains(checkSessionsExistenceRequest.SessionIds[i]);
				checkExistenceResponse.IsExist[i] = isExist;
			}
			
			return checkExistenceResponse;
		}

		
		/// <summary>
		/// Lists the caller's sessions sorted by id, filtered only by logon id, so stopped entries
		/// still in the dictionary are included.
		/// </summary>
		public GetActiveSessionsListResponse GetActiveSessionsList(GetActiveSessionsListRequest getActiveSessionsListRequest)
		{

			var response = new GetActiveSessionsListResponse();

			List<SwsSession> sessions;

			lock (SwsSessionsDriverLayerCollectionLocker)
			{
				sessions = SwsSessionsDriverLayerCollection.Values.Select(x => x.SwsSession).Where(u => u.LogonId == getActiveSessionsListRequest.LogonId).OrderBy(t => t.Id).ToList();
			}

			response.Sessions = sessions;

			return response;
		}

		/// <summary>
		/// A session without a container counts under its own id; sessions with containers 7 and 7,
		/// plus one with no container and id 12, give [7, 12].
		/// </summary>
		public uint[] GetBusyContainerIds()
		{
			lock (SwsSessionsDriverLayerCollectionLocker)
			{
				return SwsSessionsDriverLayerCollection.Values.Select(x => x.SwsSession).Where(s => s.State != SwsSessionsStates.Stopped)
					.Select(s => s.ContainerID ?? s.Id).Distinct().ToArray();
			}
		}

		/// <summary>
		/// Re-read from the registry manager on every access, so a change applies from the next
		/// check onward.
		/// </summary>
		protected bool IsActiveSoftMode => _registryManager.GetAnalyzeSoftModeState();

		public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Cancelling before Set makes the woken consumer see the cancellation and exit, Wait joins
		/// it, and only then is the event closed, so the consumer is never left waiting on a closed
		/// handle.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!_disposedValue)
			{
				if (disposing)
				{
					_tokenSource.Cancel();
					_eventAddNewSwsEventsCheck.Set();
					
					_taskProcessSwsEvents?.Wait();
					_taskProcessSwsEvents?.Dispose();
					_eventAddNewSwsEventsCheck.Close();
				}

				_disposedValue = true;
			}
		}
    }
}
