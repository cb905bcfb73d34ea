/*
 * Checks executables that the driver asks about and acts on the result. A polling task takes each
 * driver request, opens a track, logs the request, then queues the item and signals a wake-up
 * event. A second task wakes on that event, drains the queue and starts one task per file. Each
 * task hashes the file, looks it up in the access lists and, when automatic checking is on, in the
 * OS signature check, then sets its trust level. ProcessExecutableWithTrustLevel turns that level
 * into a driver reply, user notifications, log events and, for gray-listed files, a launch in a
 * new session. WCF calls expose registry settings and manual launches, and Dispose cancels the
 * token, wakes the consumer and waits for both tasks.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using SwsCommon;
using SwsCommon.DataContracts;
using SwsCommon.Extensions;
using SwsCommon.Interfaces;
using SwsCommon.Models;
using SwsConstantsCLI;
using SwsWcfServices.Converters;
using SwsWcfServices.DataContracts;
using SwsWcfServices.Models;
using SwsWcfServices.Contracts;
using SwsWcfServices.DBModels;
using SwsWcfServices.InternalInterfaces;

namespace SwsWcfServices.Services
{
    /// <summary>
    /// One instance serves every client and its calls may run at the same time, so state shared
    /// between calls and the background tasks is held in concurrent collections or assigned once in
    /// the constructor.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SwsAnalyzeService : SwsServiceBase, ISwsAnalyzeService, IDisposable
    {
        /// <summary>
        /// Number of removal attempts made by RemoveKeyWithRepeat.
        /// </summary>
        private const int COUNT_REPEAT_REMOVE = 3;

        #region Fields
        private readonly IDriverAnalyzeManager _driverAnalyzeManager;
        private readonly ISwsDbLogs _swsDbLogs;
        private readonly IDriverSessionManager _driverSessionManager;
        private readonly ISwsDbRules _swsDbRules;
        /// <summary>
        /// Entries are taken out through RemoveKeyWithRepeat, which discards the stored values.
        /// </summary>
        private readonly ConcurrentDictionary<string, object> _dictionaryAnalyzedFiles;
        private readonly ISwsAccessListsManager _swsAccessListsManager;
        /// <summary>
        /// Hand-off between the driver polling task, which adds items, and DoVerifyTrustForFile,
        /// which takes them.
        /// </summary>
        private readonly ConcurrentQueue<SwsExeTrustLevelItem> _queueSwsExeTrustLevelItems;
        /// <summary>
        /// Auto-reset, so several Set calls made before the consumer waits collapse into one
        /// wake-up. For this reason the consumer drains the whole queue each time it wakes. Dispose
        /// also sets it so that the consumer can see cancellation.
        /// </summary>
        private readonly AutoResetEvent _eventAddNewFilesCheck;
        private const int INTERVAL_TIME_QUERY_DRIVER = 200;
        private ISwsFileHasher _swsFileHasher;
        #region Add
        private readonly ILogonCallback _logonCallback;
        private readonly IServiceRegistryManager _registryManager;
        /// <summary>
        /// Cancelled in Dispose. Both background loops poll its token and have no other stop
        /// signal.
        /// </summary>
        private readonly CancellationTokenSource _tokenSource;
        private CancellationToken _token;
        private readonly Task _taskQueryDriver;
        private readonly Task _taskVerifyTrustForFile;
        private static volatile bool _isStopAllInnerThreadsCommand;
        /// <summary>
        /// Longest time the consumer waits for a batch's tasks when cancellation cuts the drain
        /// loop short.
        /// </summary>
        private const int TASKS_WAIT_TIMEOUT_MS = 300;
        #endregion  
        #endregion

        #region SwsWcfServices.Services.SwsAnalyzeService Class Constructors
        public SwsAnalyzeService(IDriverAnalyzeManager driverAnalyzeManager,
                                 ISwsAccessListsManager swsAccessListsManager, 
                                 IDriverSessionManager driverSessionManager, 
                                 ISwsDbRules swsDbRules, 
                                 ISwsDbLogs swsDbLogs, 
                                 ILoggerFactory loggerFactory,
                                 ISwsFileHasher swsFileHasher,
                                 ILogonCallback logonCallback,
                                 IServiceRegistryManager registryManager) : base(loggerFactory)
        {
            _tokenSource = new CancellationTokenSource();
            _token = _tokenSource.Token;

            _driverAnalyzeManager = driverAnalyzeManager;
            _dictionaryAnalyzedFiles = new ConcurrentDictionary<string, object>();
            _driverSessionManager = driverSessionManager;
            _swsDbRules = swsDbRules;
            _swsDbLogs = swsDbLogs;

            _swsAccessListsManager = swsAccessListsManager;

            _swsFileHasher = swsFileHasher;
           
            #region Add
            _logonCallback = logonCallback;
            _registryManager = registryManager;
            #endregion

            // Created before the tasks start, because the polling task writes to the queue and the
            // event as soon as the driver returns a request.
            _queueSwsExeTrustLevelItems = new ConcurrentQueue<SwsExeTrustLevelItem>();
            _eventAddNewFilesCheck = new AutoResetEvent(false);

            //получение доверенности файла и создание сеанса
            _taskVerifyTrustForFile = Task.Run(DoVerifyTrustForFile, _token);
            // Both tasks start after every field they use has been assigned. Passing the token to
            // Task.Run only keeps a task from starting if cancellation came first; once running,
            // the loops check the token themselves.
            _taskQueryDriver = Task.Run(DoCheckFileFromDriverForTrustedAsync, _token);

            // The context menu entry is written only when a launcher path is configured. It runs
            // the launcher with the clicked file passed quoted as "%1". Dispose removes the Sws
            // entry under exefile\shell.
            var appServicePath = _registryManager.GetAppLauncherPath();
            if (appServicePath != null)
            {
                _registryManager.WriteContextOption(Properties.Resource.ContextMenuNameOption, @"exefile\shell\Sws", $"{appServicePath} \"%1\"", appServicePath);
            }

            Logger.LogInformation("SwsAnalyzeService is successfully created");
        }  
        #endregion

        /// <summary>
        /// Producer loop. Each driver request gets a new track whose start time is the current UTC
        /// time in Unix milliseconds, then a logged request event, then a place in the queue. The
        /// track id travels on the item, so every later event for that file shares it.
        /// </summary>
        private async Task DoCheckFileFromDriverForTrustedAsync()
        {
            while (!_token.IsCancellationRequested)
            {
                var fileData =
                    await _driverAnalyzeManager.GetRequestForCheckFileFromDriverAsync(Logger);
                // A null result means no request was returned. The thread then blocks for one
                // second before polling again, so an idle driver is queried about once per second
                // plus the time of the call itself.
                if (fileData == null)
                {
                    Task.Delay(1000).Wait();
                }
                else
                {
                    // Any failure while opening the track or logging the request is logged and the
                    // item is dropped. It is never queued, so no trust check or driver reply
                    // follows for it.
                    try
                    {
                        var dateTimeBegin = DateTimeOffset.UtcNow;
                        var dateTimeBeginUnixTimeMilliseconds = dateTimeBegin.ToUnixTimeMilliseconds();
                        var newTrackId = _swsDbLogs.AddDbTrack(
                            new DbTrack
                            {
                                DateTimeBeginUTC = dateTimeBeginUnixTimeMilliseconds
                            });
                        fileData.TrackId = newTrackId;

                        var messageTable = new MessageTable().GetTable(fileData);
                        // The program hash is added to every message table built in this class, so
                        // request, result and launch events all carry it.
                        messageTable.Parameters.Add(ParameterType.ProgramHash, _swsFileHasher.GetStringHash(fileData.wszExecutablePath));
                    
                        var requestInfoEvent = new SwsEvent
                        {
                            DateTimeUTC = dateTimeBegin,
                            TrackId = newTrackId,
                            EventType = SwsEventTypes.GetVerificationRequestFromDriver,
                            MessageParameters = JsonConvert.SerializeObject(messageTable, Formatting.Indented)
                        };
                        var requestInfoEventDb = Mappers.WcfToDbModelMapper.Map<DbEvent>(requestInfoEvent);
                        _swsDbLogs.AddDbEvent(requestInfoEventDb);

                        // Enqueue comes before Set, so the consumer finds this item once it wakes.
                        _queueSwsExeTrustLevelItems.Enqueue(fileData);
                        _eventAddNewFilesCheck.Set();
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex, string.Empty);
                    }
                }

                // Checked again after the work, so a cancellation that arrives during a request is
                // seen before the next driver call.
                if (_token.IsCancellationRequested)
                {
                    Logger.LogInformation("Получен признак выхода в функции DoCheckFileFromDriverForTrustedAsync");
                    break;
                }
            }
        }

        /// <summary>
        /// Consumer loop. It waits for the event, then dequeues until the queue is empty, starting
        /// one task per item. Checks within a batch therefore run in parallel, and the loop goes
        /// back to waiting without awaiting them. The loop ends only through the cancellation
        /// return.
        /// </summary>
        private void DoVerifyTrustForFile()
        {
            #region Add
            // WaitOne with no timeout blocks until Set is called. Dispose calls Set after
            // cancelling, which lets this thread reach the check below and return.
            while (_eventAddNewFilesCheck.WaitOne())
            {
                List<Task> tasks = new List<Task>();
                if (_token.IsCancellationRequested)
                {
                    Logger.LogInformation("Получен признак выхода в функции DoVerifyTrustForFile");
                    return;
                }

                // Remains false only when the drain loop stopped because of cancellation rather
                // than because the queue ran out.
                var isQueueEmpty = false;
                do
                {
                    // exeItem is declared inside the loop body, so each task's lambda captures its
                    // own item and not the last one dequeued.
                    SwsExeTrustLevelItem exeItem;
                    var result = _queueSwsExeTrustLevelItems.TryDequeue(out exeItem);
                    if (!result)
                    {
                        isQueueEmpty = true;
                        break;
                    }
                    Logger.LogInformation("Пришел запрос от драйвера на проверку доверенности файла " + exeItem.wszExecutablePath);

                    // The task is started but not awaited here. Exceptions inside it are caught
                    // and logged within the task, so one failing file does not stop the rest of
                    // the batch.
                    Task t = Task.Run(() =>
                    {
                        // Each program has its own container id: the tasks of one batch run side by side.
                        uint? containerId = null;
                        try
                        {
                            // With automatic checking off, only the access list decides. An
                            // Isolate entry blocks the file; anything else, including no entry at
                            // all, passes with NotUntrustedByAutoTrustCheck and no container id.
                            if (!_registryManager.GetAutoTrustCheckState())
                            {
                                var fileHash = _swsFileHasher.CalculateHashForFile(exeItem.wszExecutablePath);
                                var accessListType = _swsAccessListsManager.CheckExistProgramInAccessList(fileHash.HashValue);
                                if (accessListType == SwsAccessListTypes.Isolate)
                                {
                                    exeItem.TrustLevel = SwsTrustLevels.UntrustedInIsolateList;
                                }
                                else
                                {
                                    exeItem.TrustLevel = SwsTrustLevels.NotUntrustedByAutoTrustCheck;
                                }
                                ProcessExecutableWithTrustLevel(exeItem, containerId);
                            }
                            else
                            {
                                // With automatic checking on, the access list lookup is combined
                                // with the OS signature check. The wrapper writes its verdict into
                                // exeItem.TrustLevel, which is read back just below.
                                var fileHash = _swsFileHasher.CalculateHashForFile(exeItem.wszExecutablePath);
                                var accessListType = _swsAccessListsManager.CheckExistProgramInAccessList(fileHash.HashValue);

                                SwsNative.WinVerifyTrustWrapper(exeItem);

                                var isTrustedByOs = exeItem.TrustLevel == SwsTrustLevels.Trusted;
                                // White-list and isolate-list entries override the OS verdict. A
                                // gray-list entry only counts when the OS did not report Trusted;
                                // the file then gets GrayList plus the container id stored for its
                                // hash. Example: a gray-listed file the OS reports as Trusted
                                // keeps Trusted and is not relaunched. A file in no list keeps
                                // whatever level the wrapper set.
                                switch (accessListType)
                                {
                                    case SwsAccessListTypes.WhiteList:
                                        exeItem.TrustLevel = SwsTrustLevels.NotUntrustedByAutoTrustCheck;
                                        break;
                                    case SwsAccessListTypes.Isolate:
                                        exeItem.TrustLevel = SwsTrustLevels.UntrustedInIsolateList;
                                        break;
                                    default:
                                        if (accessListType == SwsAccessListTypes.GrayList && !isTrustedByOs)
                                        {
                                            exeItem.TrustLevel = SwsTrustLevels.GrayList;
                                            containerId = _swsAccessListsManager.GetRecordContainerIdFromGrayList(fileHash.HashValue);
                                        }

                                        break;
                                }

                                ProcessExecutableWithTrustLevel(exeItem, containerId);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError(ex, string.Empty);
                        }
                    });
                    tasks.Add(t);
                } while (!_token.IsCancellationRequested);
                if (isQueueEmpty)
                {
                    continue;
                }
                // Reached only when cancellation cut the drain short. The batch's tasks get up to
                // TASKS_WAIT_TIMEOUT_MS, and any still running after that are left running. The
                // loop then returns to WaitOne, where the Set from Dispose lets it reach the
                // return.
                Task.WaitAll(tasks.ToArray(), TASKS_WAIT_TIMEOUT_MS);
                Logger.LogInformation("Получен признак выхода в функции DoVerifyTrustForFile");
            } 
            #endregion
        }

        /// <summary>
        /// Turns a decided trust level into actions. Each handled level writes at least one event
        /// under the item's track id and may answer the driver. Users in the file's logon session
        /// may be notified unless IsUseSns is true, and gray-listed files are started again in a
        /// new session. A level with no case here produces no reply and no event.
        /// </summary>
        private void ProcessExecutableWithTrustLevel(SwsExeTrustLevelItem swsExeTrustLevelItem, uint? containerId)
        {
            try
            {
                var messageTable = new MessageTable().GetTable(swsExeTrustLevelItem);
                messageTable.Parameters.Add(ParameterType.ProgramHash,
                    _swsFileHasher.GetStringHash(swsExeTrustLevelItem.wszExecutablePath));
                // The same event object is reused within a case. Each AddDbEvent maps it as it
                // stands at that moment, and the type and time are overwritten before the next
                // write.
                var analyzeResultEvent = new SwsEvent
                {
                    TrackId = swsExeTrustLevelItem.TrackId,
                    MessageParameters = JsonConvert.SerializeObject(messageTable, Formatting.Indented)
                };
                switch (swsExeTrustLevelItem.TrustLevel)
                {
                    #region Trusted
                    case SwsTrustLevels.Trusted:
                        // The driver is answered only when dwMessageId is nonzero. The closing
                        // event after this block is written either way.
                        if (swsExeTrustLevelItem.dwMessageId != 0)
                        {
                            try
                            {
                                _driverAnalyzeManager.SendInfoAboutExeFile(swsExeTrustLevelItem);
                                Logger.LogInformation($"В драйвер отправлена инфа: RequestId: {swsExeTrustLevelItem.dwMessageId}, доверенность: {swsExeTrustLevelItem.TrustLevel} [файл: {swsExeTrustLevelItem.wszExecutablePath}]");
                            }
                            catch (Exception ex)
                            {
                                // When the send fails, two events end up in the log for this
                                // track: this one and the one written after the if.
                                analyzeResultEvent.EventType = SwsEventTypes.FinishVerificationRequestFromDriver;
                                analyzeResultEvent.DateTimeUTC = DateTimeOffset.UtcNow;
                                _swsDbLogs.AddDbEvent(Mappers.WcfToDbModelMapper.Map<DbEvent>(analyzeResultEvent));
                                Logger.LogError(ex, string.Empty);
                            }
                        }
                        analyzeResultEvent.EventType = SwsEventTypes.FinishVerificationUnknownToLogon;
                        analyzeResultEvent.DateTimeUTC = DateTimeOffset.UtcNow;
                        _swsDbLogs.AddDbEvent(Mappers.WcfToDbModelMapper.Map<DbEvent>(analyzeResultEvent));
                        break;
                    #endregion
                    #region NotUntrustedByAutoTrustCheck
                    // Handled like Trusted: a reply only for a nonzero message id, an extra event
                    // when the send fails, then the closing event.
                    case SwsTrustLevels.NotUntrustedByAutoTrustCheck:
                        if (swsExeTrustLevelItem.dwMessageId != 0)
                        {
                            try
                            {
                                _driverAnalyzeManager.SendInfoAboutExeFile(swsExeTrustLevelItem);
                                Logger.LogInformation($"В драйвер отправлена инфа: RequestId: {swsExeTrustLevelItem.dwMessageId}, доверенность: {swsExeTrustLevelItem.TrustLevel} [файл: {swsExeTrustLevelItem.wszExecutablePath}]");
                            }
                            catch (Exception ex)
                            {
                                analyzeResultEvent.EventType = SwsEventTypes.FinishVerificationRequestFromDriver;
                                analyzeResultEvent.DateTimeUTC = DateTimeOffset.UtcNow;
                                _swsDbLogs.AddDbEvent(Mappers.WcfToDbModelMapper.Map<DbEvent>(analyzeResultEvent));
                                Logger.LogError(ex, string.Empty);
                            }
                        }
                        analyzeResultEvent.EventType = SwsEventTypes.FinishVerificationTrustByAutoTrustCheck;
                        analyzeResultEvent.DateTimeUTC = DateTimeOffset.UtcNow;
                        _swsDbLogs.AddDbEvent(Mappers.WcfToDbModelMapper.Map<DbEvent>(analyzeResultEvent));
                        break;
                    #endregion
                    #region UntrustedInIsolateList
                    // For blocked files the driver is answered whatever dwMessageId holds, unlike
                    // the two passing levels above.
                    case SwsTrustLevels.UntrustedInIsolateList:
                        // The notification is shown only when IsUseSns is false. Any failure while
                        // getting the callback or showing the text is logged and does not stop the
                        // driver reply below.
                        if (!_registryManager.IsUseSns())
                        {
                            try
                            {
                                var callbackForLogon = _logonCallback.GetCallbackFromLogon(swsExeTrustLevelItem.LogonSessionId);
                                // The text is looked up in the session's culture, and the file
                                // path fills its first placeholder.
                                var notificationFormatString = Properties.Resource.ResourceManager
                                    .GetString("AnalyzeServiceProcessBlockedMessageFormat", callbackForLogon.CultureInfo);
                                callbackForLogon.NotificationCallback.ShowTextNotification(string.Format(notificationFormatString, swsExeTrustLevelItem.wszExecutablePath));
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError(ex, string.Empty);
                            }
                        }
                        try
                        {
                            _driverAnalyzeManager.SendInfoAboutExeFile(swsExeTrustLevelItem);
                            Logger.LogInformation($"В драйвер отправлена инфа: RequestId: {swsExeTrustLevelItem.dwMessageId}, доверенность: {swsExeTrustLevelItem.TrustLevel} [файл: {swsExeTrustLevelItem.wszExecutablePath}]");
                            // The event type records whether the reply reached the driver: this
                            // type on success, FinishVerificationErrorSendToDriver when
                            // SendInfoAboutExeFile threw.
                            analyzeResultEvent.EventType = SwsEventTypes.FinishVerificationUntrustedInIsolateProcessDetection;
                        }
                        catch (Exception ex)
                        {
                            analyzeResultEvent.EventType = SwsEventTypes.FinishVerificationErrorSendToDriver;
                            Logger.LogError(ex, string.Empty);
                        }
                        analyzeResultEvent.DateTimeUTC = DateTimeOffset.UtcNow;

                        _swsDbLogs.AddDbEvent(Mappers.WcfToDbModelMapper.Map<DbEvent>(analyzeResultEvent));
                        break;
                    #endregion
                    // Gray-listed files are first handled like isolated ones, with the same
                    // blocked message and driver reply. They are then started again in a new
                    // session built from the Default rule group.
                    case SwsTrustLevels.GrayList:
                        if (!_registryManager.IsUseSns())
                        {
                            try
                            {
                                var callbackForLogon = _logonCallback.GetCallbackFromLogon(swsExeTrustLevelItem.LogonSessionId);
                                var notificationFormatString = Properties.Resource.ResourceManager
                                    .GetString("AnalyzeServiceProcessBlockedMessageFormat", callbackForLogon.CultureInfo);
                                callbackForLogon.NotificationCallback.ShowTextNotification(string.Format(notificationFormatString, swsExeTrustLevelItem.wszExecutablePath));
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError(ex, string.Empty);
                            }
                        }
                        try
                        {
                            _driverAnalyzeManager.SendInfoAboutExeFile(swsExeTrustLevelItem);
                            Logger.LogInformation($"В драйвер отправлена инфа: RequestId: {swsExeTrustLevelItem.dwMessageId}, доверенность: {swsExeTrustLevelItem.TrustLevel} [файл: {swsExeTrustLevelItem.wszExecutablePath}]");
                            analyzeResultEvent.EventType = SwsEventTypes.FinishVerificationTrustByAccessList;
                        }
                        catch (Exception ex)
                        {
                            analyzeResultEvent.EventType = SwsEventTypes.FinishVerificationErrorSendToDriver;
                            Logger.LogError(ex, string.Empty);
                        }
                        analyzeResultEvent.DateTimeUTC = DateTimeOffset.UtcNow;

                        _swsDbLogs.AddDbEvent(Mappers.WcfToDbModelMapper.Map<DbEvent>(analyzeResultEvent));

                        // Rules and maximum weight for the Default group are read on every launch,
                        // so changes to them apply to the next file handled.
                        var customRules = _swsDbRules.GetRulesByFilter(new RuleDbFilter { DbRuleGroupName = "Default"}).Select(x => x.ToDataContract()).ToArray();
                        var maxWeight = _swsDbRules.GetMaxWeightByGroupName("Default");
                        var runExecutableInNewSessionRequest =
                            new RunExecutableInNewSessionRequest
                            {
                                ExecutablePath = swsExeTrustLevelItem.wszExecutablePath,
                                CmdParameters = swsExeTrustLevelItem.wszCmdParameters,
                                CustomRules = customRules,
                                TrackId = swsExeTrustLevelItem.TrackId,
                                LogonSessionId = swsExeTrustLevelItem.LogonSessionId,
                                ContainerId = containerId,
                                MaxWeight = maxWeight
                            };

                        // containerId is the value the caller found for the hash in the gray list.
                        var runExecutableInNewSessionResponse = _driverSessionManager.RunExecutableInNewSession(runExecutableInNewSessionRequest, Logger);

                        // A nonzero ErrorCode means the launch failed. A RunExeInSandbox event and
                        // the error description are then logged and no notification is shown. On
                        // success the user sees the sandbox message with the new session id, again
                        // only when IsUseSns is false.
                        if (runExecutableInNewSessionResponse.ErrorCode != 0)
                        {
                            analyzeResultEvent.EventType = SwsEventTypes.RunExeInSandbox;
                            analyzeResultEvent.DateTimeUTC = DateTimeOffset.UtcNow;
                            _swsDbLogs.AddDbEvent(Mappers.WcfToDbModelMapper.Map<DbEvent>(analyzeResultEvent));
                            Logger.LogError(runExecutableInNewSessionResponse.ErrorDescription, string.Empty);
                        }
                        else if (!_registryManager.IsUseSns())
                        {
                            try
                            {
                                var callbackForLogon = _logonCallback.GetCallbackFromLogon(swsExeTrustLevelItem.LogonSessionId);
                                var notificationFormatString = Properties.Resource.ResourceManager
                                    .GetString("AnalyzeServiceProcessStartedInSandboxMessageFormat", callbackForLogon.CultureInfo);
                                callbackForLogon.NotificationCallback.ShowTextNotification(string.Format(notificationFormatString, swsExeTrustLevelItem.wszExecutablePath,
                                    runExecutableInNewSessionResponse.SessionId));
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError(ex, string.Empty);
                            }
                        }
                        break;
                }
    }
            catch (Exception ex)
    {
        Logger.LogError(ex, string.Empty);
    }
}

        /// <summary>
        /// Passes the requested value to the registry manager and returns the value it reports
        /// back. Exceptions are handled and logged by WcfHandleExceptionsAndLogError under this
        /// operation name.
        /// </summary>
        public SetAnalyzeServiceRegistryKeyResponse SetAnalyzeServiceRegistryKey(SetAnalyzeServiceRegistryKeyRequest setAnalyzeServiceRegistryKeyRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                var analyzeServiceRegistryKeyNewValue = _registryManager.SetAnalyzeServiceRegistryKeyInner(
                    setAnalyzeServiceRegistryKeyRequest.AnalyzeServiceRegistryKeyNewValue);
                return new SetAnalyzeServiceRegistryKeyResponse
                {
                    AnalyzeServiceRegistryKeyNewValue = analyzeServiceRegistryKeyNewValue
                };
            }, Logger, "SetAnalyzeServiceRegistryKey");
        }

        /// <summary>
        /// Tries to remove the key up to COUNT_REPEAT_REMOVE times and stops at the first success,
        /// which is logged. TryRemove returns false for an absent key, so such a key costs three
        /// attempts and leaves no log line.
        /// </summary>
        private void RemoveKeyWithRepeat(string key)
        {
            for (int i = 0; i < COUNT_REPEAT_REMOVE; i++)
            {
                var result = _dictionaryAnalyzedFiles.TryRemove(key, out _);
                if (result)
                {
                    Logger.LogInformation("Ключ " + key + " найден и удален из коллекции _dictionaryAnalyzedFiles");
                    return;
                }
            }
        }

        /// <summary>
        /// Reads the current value through the registry manager; errors go through the same WCF
        /// handler as the setter.
        /// </summary>
        public GetAnalyzeServiceRegistryKeyResponse GetAnalyzeServiceRegistryKey(GetAnalyzeServiceRegistryKeyRequest getAnalyzeServiceRegistryKeyRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                var analyzeServiceRegistryKey = _registryManager.GetAnalyzeServiceRegistryKey();
                return new GetAnalyzeServiceRegistryKeyResponse
                {
                    AnalyzeServiceRegistryKey = analyzeServiceRegistryKey
                };
            }, Logger, "GetAnalyzeServiceRegistryKey");
        }

        /// <summary>
        /// Starts a file in a new session on request, without the trust check. The hash selects a
        /// gray-list container id, a new track is opened, the Default rules and weight are loaded,
        /// and the launch is requested. An event is written only when the launch fails; a
        /// successful launch leaves the track and, optionally, a user notification.
        /// </summary>
        public OpenFileForAnalyzeResponse OpenFileForAnalyze(OpenFileForAnalyzeRequest openFileForAnalyzeRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                var executablePath = openFileForAnalyzeRequest.FilePath;
                var logonSessionId = openFileForAnalyzeRequest.LogonSessionId;
                _ = executablePath.Remove(0, executablePath.LastIndexOf(@"\") + 1);

                var fileHash = _swsFileHasher.CalculateHashForFile(executablePath);
                // The container id is looked up for any file, gray-listed or not, and passed on as
                // returned.
                var containerId = _swsAccessListsManager.GetRecordContainerIdFromGrayList(fileHash.HashValue);

                var newTrackId = _swsDbLogs.AddDbTrack(new DbTrack
                {
                    DateTimeBeginUTC = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
                });

                var customRules = _swsDbRules.GetRulesByFilter(new RuleDbFilter { DbRuleGroupName = "Default" }).Select(x => x.ToDataContract()).ToArray();
                var maxWeight = _swsDbRules.GetMaxWeightByGroupName("Default");
                // Unlike the driver path, CmdParameters is not set, so the request carries no
                // command-line parameters.
                var runExecutableInNewSessionRequest =
                    new RunExecutableInNewSessionRequest
                    {
                        ExecutablePath = executablePath,
                        CustomRules = customRules,
                        TrackId = newTrackId,
                        LogonSessionId = logonSessionId,
                        ContainerId = containerId,
                        MaxWeight = maxWeight
                    };
                var messageTable = new MessageTable().GetTable(runExecutableInNewSessionRequest);
                messageTable.Parameters.Add(ParameterType.ProgramHash, _swsFileHasher.GetStringHash(executablePath));

                var runInSandboxEvent = new SwsEvent
                {
                    TrackId = newTrackId,
                    MessageParameters = JsonConvert.SerializeObject(messageTable, Formatting.Indented)
                };

                var runExecutableInNewSessionResponse = _driverSessionManager.RunExecutableInNewSession(runExecutableInNewSessionRequest, Logger);

                if (runExecutableInNewSessionResponse.ErrorCode != 0)
                {
                    runInSandboxEvent.EventType = SwsEventTypes.RunExeInSandbox;
                    runInSandboxEvent.DateTimeUTC = DateTimeOffset.UtcNow;
                    _swsDbLogs.AddDbEvent(Mappers.WcfToDbModelMapper.Map<DbEvent>(runInSandboxEvent));
                    Logger.LogError(runExecutableInNewSessionResponse.ErrorDescription, string.Empty);
                }
                else if (!_registryManager.IsUseSns())
                {
                    try
                    {
                        var callbackForLogon = _logonCallback.GetCallbackFromLogon(logonSessionId);
                        var notificationFormatString = Properties.Resource.ResourceManager
                            .GetString("AnalyzeServiceProcessStartedInSandboxMessageFormat", callbackForLogon.CultureInfo);
                        callbackForLogon.NotificationCallback.ShowTextNotification(string.Format(notificationFormatString, 
                            executablePath,
                            runExecutableInNewSessionResponse.SessionId));
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex, string.Empty);
                    }
                }
                
                // The response is empty, so launch failures reach the log and the event but not
                // the caller.
                return new OpenFileForAnalyzeResponse();
            }, Logger, "OpenFileForAnalyze");
        }

        /// <summary>
        /// Returns the requested state when the registry write reports success; otherwise it reads
        /// back the stored state. Example: asking for true when the write fails returns whatever
        /// the registry already held, which may be false.
        /// </summary>
        public bool SwitchAnalyzeMode(bool softModeState)
        {
            var analyzeStateSetting = _registryManager.SetAnalyzeSoftModeState(softModeState);
            if (analyzeStateSetting)
            {
                return softModeState;
            }
            var currentCommandState = _registryManager.GetAnalyzeSoftModeState();
            return currentCommandState;
        }

        #region Dispose

        /// <summary>
        /// Set once cleanup has run, so a later call to Dispose does nothing.
        /// </summary>
        private bool _disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    _isStopAllInnerThreadsCommand = true;
                    // Writing false to the analyze-service key comes first. A failure is only
                    // logged, so shutdown continues even when the registry cannot be written.
                    try
                    {
                        _registryManager.SetAnalyzeServiceRegistryKeyInner(false);
                        Logger.LogInformation("Autoanalyze disabled in time of call 'Dispose'");
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex, "Cannot disabled Autoanalyze in time of call 'Dispose'");
                    }
                    // The token is cancelled before the event is set, so the woken consumer sees
                    // cancellation and returns instead of draining again. SetCloseEventState(true)
                    // is called on the driver manager in the same step.
                    _tokenSource.Cancel();
                    _driverAnalyzeManager.SetCloseEventState(true);
                    _eventAddNewFilesCheck.Set();

                    Logger.LogInformation("Timer для периодической проверки файлов от драйвера остановлен");
                    // Both tasks are waited without a timeout, so Dispose blocks until the
                    // consumer returns and the polling loop finishes its current driver call or
                    // one-second pause. The per-file tasks started by the consumer are not waited
                    // here.
                    _taskVerifyTrustForFile?.Wait();
                    _taskVerifyTrustForFile?.Dispose();
                    // The polling task sets the event below, so it ends before the event is closed.
                    _taskQueryDriver?.Wait();

                    // Removes the context menu entry that the constructor wrote.
                    _registryManager.DeleteContextOption(@"exefile\shell", "Sws");

                    // After Close, any further Set or WaitOne on this event throws
                    // ObjectDisposedException.
                    _eventAddNewFilesCheck.Close();

                    Logger.LogInformation("Функция DoVerifyTrustForFile завершилась");

                    Logger.LogInformation("SwsAnalyzeService is disposed");
                }
                _disposedValue = true;
            }
        }

        /// <summary>
        /// Public entry point. Calls after the first have no effect because of _disposedValue.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
