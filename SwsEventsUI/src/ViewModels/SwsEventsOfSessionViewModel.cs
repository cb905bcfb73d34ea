/*
 * Backs the screen that lists the events of one session one page at a time, reading each page
 * through the WCF logs client with a filter built from _filterSessionId. The parent calls
 * UpdateSessionId to set the session and to record which screen to return to, and
 * BackToSwsEventsCommand later passes that value back through the parent callback. Page changes
 * reach OnClearListAfterReselectPage, which empties the list and reads again. The delete commands
 * remove events on the server, then reload and show a notification. Export pages through every
 * matching event and writes them to a CSV file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using SwsCommon.DataContracts;
using SwsCommonUI.ViewModels;
using SwsCommonUI.Tools;
using SwsEventsUI.Properties;
using SwsEventsUI.Tools;
using SwsModelsUI.Abstractions;
using SwsModelsUI.Models;
using SwsWcfClients;
using SwsWcfClients.SwsLogsServiceReference;
using SwsEventOfSession = SwsCommon.DataContracts.SwsEventOfSession;

namespace SwsEventsUI.ViewModels
{
    public class SwsEventsOfSessionViewModel : ViewModelBase
    {
        /// <summary>
        /// The only mutable copy of the rows; the view sees it through
        /// ReadOnlySwsEventOfSessionVmList, so every add and clear here reaches the grid.
        /// </summary>
        private readonly ObservableCollection<SwsEventOfSessionViewModel> _swsEventOfSessionVmList;
        private SwsEventOfSessionViewModel _selectedSwsEventOfSession;
        /// <summary>
        /// Null when the session box is empty. It is sent unchanged in the filter of every read,
        /// delete-all and export request.
        /// </summary>
        private uint? _filterSessionId;
        private string _filterObject;
        private string _filterTimeBeginStr;
        private string _filterTimeEndStr;
        /// <summary>
        /// Supplied by the parent screen; invoked with the screen that should be shown again.
        /// </summary>
        private readonly Action<SwsLogsSwitcherUi> _parentActionOnGoBack;
        /// <summary>
        /// Set by UpdateSessionId. It stays at SwsEvents, the enum default, until that method is
        /// first called.
        /// </summary>
        private SwsLogsSwitcherUi _lastSwsLogsSwitcherValue;
        private readonly ISwsNotifierVM _swsNotifier;


        /// <summary>
        /// string.Format prints a null id as empty text, so the title shows no number until a
        /// session id is set.
        /// </summary>
        public string Title => string.Format(Resources.SwsEventOfSessionsTitleTextFormat, _filterSessionId);

        public ReadOnlyObservableCollection<SwsEventOfSessionViewModel> ReadOnlySwsEventOfSessionVmList { get; }

        public SwsEventOfSessionViewModel SelectedSwsEventOfSession
        {
            get => _selectedSwsEventOfSession;
            set
            {
                // Reference comparison, so assigning the same row again raises no change
                // notification.
                if (value == _selectedSwsEventOfSession)
                    return;

                _selectedSwsEventOfSession = value;
                OnPropertyChanged(nameof(SelectedSwsEventOfSession));
            }
        }

        /// <summary>
        /// Text that does not parse as a uint, such as "abc" or "-5", keeps the previous id. An
        /// empty string clears it. "0" parses and is stored, and the validator then flags it.
        /// </summary>
        public string FilterSessionId
        {
            get => _filterSessionId?.ToString() ?? string.Empty;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _filterSessionId = null;
                }
                else
                {
                    if (uint.TryParse(value, out var valueAsUInt32))
                        _filterSessionId = valueAsUInt32;
                }
                OnPropertyChanged(nameof(FilterSessionId));

                // Validation reads the getter, so it checks the stored id and not the raw input.
                // Typing "abc" after "12" validates "12" and clears any error. The list is not
                // reread here.
                ValidatePreparingSid();
            }
        }

        public string FilterObject
        {
            get => _filterObject;
            set
            {
                if (value == _filterObject)
                    return;

                _filterObject = value;
                OnPropertyChanged(nameof(FilterObject));
            }
        }

        public string FilterTimeBeginStr
        {
            get => _filterTimeBeginStr;
            set
            {
                if (value == _filterTimeBeginStr)
                    return;

                _filterTimeBeginStr = value;
                OnPropertyChanged(nameof(FilterTimeBeginStr));
            }
        }

        public string FilterTimeEndStr
        {
            get => _filterTimeEndStr;
            set
            {
                if (value == _filterTimeEndStr)
                    return;

                _filterTimeEndStr = value;
                OnPropertyChanged(nameof(FilterTimeEndStr));
            }
        }

        /// <summary>
        /// Button and column texts come from the localized resources so that the view binds to them
        /// instead of holding literal strings.
        /// </summary>
        public string FilterButtonLabel => Resources.SwsEventsOfSessionFilterButtonLabel;

        public string ButtonBackToSwsEventsText => Resources.ButtonBackToSwsEventsText;
        public string UpdateButtonLabel => Resources.SwsEventsOfSessionUpdateButtonLabel;

        public string DeleteEventButtonLabel => Resources.SwsEventsOfSessionDeleteEventButtonLabel;

        public string DeleteAllEventsButtonLabel => Resources.SwsEventsOfSessionDeleteAllEventsButtonLabel;

        public string ExportEventsButtonLabel => Resources.SwsEventsOfSessionExportEventsButtonLabel;

        public string ActionHeader => Resources.SwsEventsOfSessionActionHeader;
        public string ObjectNameHeader => Resources.SwsEventsOfSessionObjectNameHeader;
        public string ProcessNameHeader => Resources.SwsEventsOfSessionProcessNameHeader;
        public string RuleIDHeader => Resources.SwsEventsOfSessionRuleIDHeader;
        public string SessionIDHeader => Resources.SwsEventsOfSessionSessionIDHeader;
        public string TimeHeader => Resources.SwsEventsOfSessionTimeHeader;

        /// <summary>
        /// Built when the view reads it, so that the view model itself needs no WPF imaging (nor
        /// the pack scheme, which only a running WPF application registers).
        /// </summary>
        public ImageSource BackToSwsEventsImageSource =>
            new BitmapImage(new Uri(EventsUiConstants.BackToImageSource));

        /// <summary>
        /// The read-only wrapper is built over the same collection, so later changes to
        /// _swsEventOfSessionVmList show through it.
        /// </summary>
        public SwsEventsOfSessionViewModel(ISwsNotifierVM swsNotifier, Action<SwsLogsSwitcherUi> parentActionOnGoBack)
        {
            _swsNotifier = swsNotifier;
            _swsEventOfSessionVmList = new ObservableCollection<SwsEventOfSessionViewModel>();
            ReadOnlySwsEventOfSessionVmList = new ReadOnlyObservableCollection<SwsEventOfSessionViewModel>(_swsEventOfSessionVmList);
            // PaginationVm must exist before OnReadLogMethod runs, because the read takes its
            // start index and page size from it. The first read below runs with no session id,
            // since only UpdateSessionId sets one.
            PaginationVm = new PaginationViewModel(OnClearListAfterReselectPage);
            PaginationVm.UpdatePaginationButtons(_swsEventOfSessionVmList.Count);

            _parentActionOnGoBack = parentActionOnGoBack;

            OnReadLogMethod();
        }

        /// <summary>
        /// Sets the field directly and so bypasses the setter's parsing and validation. It keeps
        /// the current page's start index and reloads through the ReadLog command.
        /// </summary>
        public void UpdateSessionId(uint id, SwsLogsSwitcherUi lastSwsLogsSwitcherValue)
        {
            _filterSessionId = id;
            _lastSwsLogsSwitcherValue = lastSwsLogsSwitcherValue;
            OnPropertyChanged(nameof(FilterSessionId));
            OnPropertyChanged(nameof(Title));

            ReadLog?.Execute(null);
        }


        private ICommand _backToSwsEventsCommand;

        /// <summary>
        /// Created on first access and cached; it always runs and hands the remembered screen back
        /// to the parent.
        /// </summary>
        public ICommand BackToSwsEventsCommand
            => _backToSwsEventsCommand ?? (_backToSwsEventsCommand = new RelayCommand(c => true,
                   p =>
                   {
                       _parentActionOnGoBack?.Invoke(_lastSwsLogsSwitcherValue);
                   }));

        /// <summary>
        /// Emptying the list first means any non-empty new page differs from the loaded ids, so the
        /// reload always rebuilds the rows. An empty page leaves the list empty.
        /// </summary>
        private void OnClearListAfterReselectPage(int newPageIndex)
        {
            _swsEventOfSessionVmList.Clear();

            ReadLog?.Execute(null);
        }


        private ICommand _readLog;

        /// <summary>
        /// Created on first access and cached; its execute action is the same read that the
        /// constructor performs.
        /// </summary>
        public ICommand ReadLog => _readLog ?? (
                                       _readLog = new RelayCommand(
                                           p => OnCheckReadLog(),
                                           p =>
                                           {
                                               OnReadLogMethod();
                                           }));

        public bool OnCheckReadLog()
        {
            return true;
        }


        /// <summary>
        /// Requests one page (StartIndex, MaxCountPerPage) for the current session filter,
        /// refreshes the pagination buttons when the server total changes, and rebuilds the rows
        /// only when the set of ids differs. A failure is only written to the console, and the list
        /// keeps its old rows.
        /// </summary>
        public void OnReadLogMethod()
        {
            var client = new SwsWcfLogsClient();
            try
            {
                var startIndex = PaginationVm.StartIndex;
                var count = PaginationVm.MaxCountPerPage;
                var filter = new EventsOfSessionsFilter {FilterSessionId = _filterSessionId};

                var swsEventsOfSessionPartOuterDataResponse =
                    client.GetEventsOfSessionsPart(
                        new GetEventsOfSessionsPartRequest
                        {
                            StartIndex = startIndex,
                            Count = count,
                            EventsOfSessionsFilter = filter
                        });

                var newTotalCount = swsEventsOfSessionPartOuterDataResponse.TotalCount;
                var swsEventsOfSessions = Mappers.WcfToModelMapper.Map<SwsEventOfSession[]>(swsEventsOfSessionPartOuterDataResponse.SwsEventsOfSessions);
                // Buttons are recalculated only when the server's total differs from the one
                // already known.
                if (newTotalCount != PaginationVm.TotalCount)
                    PaginationVm.UpdatePaginationButtons(newTotalCount); //обновление кнопок пагинации

                //Краткое сравнение уже загруженных событий с получаемыми новыми.
                //Если ни одно не изменилось, то обновлять интерфейс нет смысла.
                    var idsNow = _swsEventOfSessionVmList.Select(x => x.Id).ToArray();
                var idsNew = swsEventsOfSessions.Select(x => x.Id).ToArray();

                // Set difference in both directions: loaded {5,6,7} and new {6,7,8} give {5} and
                // {8}, so the rows are rebuilt. The same ids with changed fields or in a new order
                // count as no difference and are not redrawn.
                var idsExceptNew = idsNow.Except(idsNew);
                var idsExceptNow = idsNew.Except(idsNow);
                var isAnyDifferenceFound = idsExceptNew.Any() || idsExceptNow.Any();

                // ReSharper disable once InvertIf
                if (isAnyDifferenceFound)
                {
                    // The id is taken before Clear so that the same event can be selected again in
                    // the new rows.
                    var oldSelectedId = SelectedSwsEventOfSession?.Id;
                    _swsEventOfSessionVmList.Clear();

                    foreach (var swsEventOfSession in swsEventsOfSessions)
                    {
                        _swsEventOfSessionVmList.Add(new SwsEventOfSessionViewModel(swsEventOfSession));

                        // A null old id never equals an event id. If the old event is not in the
                        // new page, the selection property is not changed here.
                        if (swsEventOfSession.Id == oldSelectedId)
                            SelectedSwsEventOfSession = _swsEventOfSessionVmList[_swsEventOfSessionVmList.Count - 1];
                    }

                    // Raised as well as the collection's own change events, so bindings to the
                    // property itself also refresh.
                    OnPropertyChanged(nameof(ReadOnlySwsEventOfSessionVmList));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private ICommand _filterList;

        public PaginationViewModel PaginationVm { get; }

        /// <summary>
        /// Its can-execute predicate is the constant false, so a bound control stays disabled.
        /// </summary>
        public ICommand FilterList => _filterList ?? (
                                          _filterList = new RelayCommand(
                                              p => false,
                                              p => OnFilterListMethod()));

        public void OnFilterListMethod()
        {
        }

        public bool OnCheckFilterList()
        {
            return true;
        }

        private ICommand _deleteAllLogs;

        public ICommand DeleteAllLogs => _deleteAllLogs ?? (
                                             _deleteAllLogs = new RelayCommand(
                                                 p => OnCheckDeleteAllLogs(),
                                                 p => OnDeleteAllLogsMethod()));

        public void OnDeleteAllLogsMethod()
        {
            var client = new SwsWcfLogsClient();
            try
            {
                // The filter of the list is passed here, so the removal is limited to the session
                // shown on this screen.
                var response = client.RemoveEventsOfSessionsByFilterFromDataBase(new RemoveEventsOfSessionsByFilterFromDataBaseRequest { EventsOfSessionsFilterForDelete = new EventsOfSessionsFilter { FilterSessionId = _filterSessionId } });
                // The message is formatted with the row count that the server reports as deleted.
                var msgToShow = string.Format(Resources.SwsEventsOfSessionCountDeletedText, response.DeletedRowsCount);

                // The reload comes before the notification, so the list already reflects the
                // removal when the message appears.
                OnReadLogMethod();
                // TimeoutMs is 10 * 1000 = 10000 ms, so the notice shows for ten seconds.
                _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                {
                    NotificationType = SwsNotificationTypes.Information,
                    NotificationMessage = msgToShow,
                    TimeoutMs = 10 * 1000
                });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        public bool OnCheckDeleteAllLogs()
        {
            return true;
        }

        private ICommand _deleteLog;

        public ICommand DeleteLog => _deleteLog ?? (
                                          _deleteLog = new RelayCommand(
                                              p => OnCheckDeleteLog(),
                                              p => OnDeleteLogMethod()));
        public void OnDeleteLogMethod()
        {
            // With no row selected, nothing is sent to the server.
            if (_selectedSwsEventOfSession == null)
                return;

            var client = new SwsWcfLogsClient();
            try
            {
                // The server deletes by the record id of the selected row; the response is not
                // read.
                client.RemoveEventOfSessionFromDataBase(new RemoveEventOfSessionFromDataBaseRequest {RecordId = _selectedSwsEventOfSession.Id});
                
                OnReadLogMethod();
                _swsNotifier.ShowNotify(new SwsSystemNotificationModel
                {
                    NotificationType = SwsNotificationTypes.Information,
                    NotificationMessage = Resources.SwsEventsOfSessionEventDeletedText,
                    TimeoutMs = 10 * 1000
                });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        public bool OnCheckDeleteLog()
        {
            return true;
        }

        private ICommand _exportDb;

        public ICommand ExportDb => _exportDb ?? (
                                        _exportDb = new RelayCommand(
                                            p => OnCheckExportDb(),
                                            p => OnExportDbMethod()));

        public void OnExportDbMethod()
        {
            try
            {
                // Only an explicit false from the dialog cancels; a chosen file name goes on to
                // the export.
                var dlg = new SaveFileDialog { Filter = "Файлы(csv) |*.csv" };
                if (dlg.ShowDialog() == false)
                    return;

                var fileName = dlg.FileName;

                var sb = new StringBuilder();
                // The header's column order matches the fields written for each event below.
                var topLine = "ID,SID,PID,Rule,Access,Action,Status,Process,Object,Time";
                sb.AppendLine(topLine);

                // The total comes from the last page read and is not fetched again. With a total
                // of 0 the loop is skipped, and the file holds only the header.
                var totalCount = PaginationVm.TotalCount;
                var client = new SwsWcfLogsClient();
                var filterForExport = new EventsOfSessionsFilter { FilterSessionId = _filterSessionId };

                var foundEvents = new List<SwsEventOfSession>();
                var maxCountPerRequest = 100;
                // Fetches batches of 100 starting at the count collected so far. A total of 250
                // gives requests at 0, 100 and 200, and the third returns 50. If more events than
                // the known total are returned, the count passes the total and the loop goes on
                // until a batch comes back empty.
                while (totalCount != foundEvents.Count)
                {
                    var request = new GetEventsOfSessionsPartRequest
                    {
                        StartIndex = foundEvents.Count,
                        Count = maxCountPerRequest,
                        EventsOfSessionsFilter = filterForExport
                    };
                    var response = client.GetEventsOfSessionsPart(request);
                    var newPartOfEvents = Mappers.WcfToModelMapper.Map<SwsEventOfSession[]>(response.SwsEventsOfSessions);
                    // An empty or null batch stops the loop when the server has fewer events than
                    // the total.
                    if (newPartOfEvents == null || newPartOfEvents.Length == 0)
                        break;
                    foundEvents.AddRange(newPartOfEvents);
                }

                foreach (var swsEventOfSession in foundEvents)
                {
                    // The process and object names are quoted (inner quotes doubled), so a comma in
                    // them stays inside its column.
                    var line = $"{swsEventOfSession.Id},{swsEventOfSession.dwSessionId},{swsEventOfSession.qwPID}," +
                               $"{swsEventOfSession.dwRuleTypeId}," +
                               $"{swsEventOfSession.qwAccess},{swsEventOfSession.bAction},{swsEventOfSession.qwStatus}," +
                               $"\"{swsEventOfSession.wszProcessName?.Replace("\"", "\"\"")}\",\"{swsEventOfSession.wszObjectName?.Replace("\"", "\"\"")}\",{swsEventOfSession.qwSysTime}";
                    // Numeric fields, including the raw system time, are written as they are,
                    // without formatting.
                    sb.AppendLine(line);
                }
                // Overwrites any existing file; File.WriteAllText writes UTF-8 without a byte
                // order mark.
                File.WriteAllText(fileName, sb.ToString());

                var msgToShow = string.Format(Resources.SwsEventsOfSessionSavedText, fileName);
                _swsNotifier?.ShowNotify(new SwsSystemNotificationModel
                {
                    NotificationType = SwsNotificationTypes.Information,
                    NotificationMessage = msgToShow,
                    TimeoutMs = 10 * 1000
                });
            }
            catch (Exception ex)
            {
                // Unlike the other commands, which only write to the console, any failure here is
                // shown to the user as an error notice with the exception message.
                _swsNotifier?.ShowNotify(new SwsSystemNotificationModel
                {
                    NotificationType = SwsNotificationTypes.Error,
                    NotificationMessage = ex.Message,
                    TimeoutMs = 10 * 1000
                });
            }
        }

        public bool OnCheckExportDb()
        {
            return true;
        }


        /// <summary>
        /// An empty id clears the error and returns false; "0" sets the incorrect-id error; any
        /// other stored number clears the error and returns true. Because the getter yields only
        /// digits or empty text, "0" is the only value that gets flagged.
        /// </summary>
        private bool ValidatePreparingSid()
        {
            if (string.IsNullOrWhiteSpace(FilterSessionId))
            {
                SetErrorForProperty(nameof(FilterSessionId), null);
                return false;
            }

            if (uint.TryParse(FilterSessionId, out var possibleUint) && possibleUint == 0)
            {
                SetErrorForProperty(nameof(FilterSessionId), Resources.SwsLogsFilterIncorrectSessionId);
                return false;
            }

            SetErrorForProperty(nameof(FilterSessionId), null);
            return true;
        }

        /// <summary>
        /// Empty text clears the error but returns false. Text that DateTime.TryParse rejects under
        /// the current culture sets the incorrect-time error.
        /// </summary>
        private bool ValidatePreparingBeginTime()
        {
            if (string.IsNullOrWhiteSpace(FilterTimeBeginStr))
            {
                SetErrorForProperty(nameof(FilterTimeBeginStr), null);
                return false;
            }

            if (DateTime.TryParse(FilterTimeBeginStr, out var _) == false)
            {
                SetErrorForProperty(nameof(FilterTimeBeginStr), Resources.SwsLogsFilterIncorrectTime);
                return false;
            }

            SetErrorForProperty(nameof(FilterTimeBeginStr), null);
            return true;
        }

        /// <summary>
        /// Same rules as the begin-time check, applied to the end time.
        /// </summary>
        private bool ValidatePreparingEndTime()
        {
            if (string.IsNullOrWhiteSpace(FilterTimeEndStr))
            {
                SetErrorForProperty(nameof(FilterTimeEndStr), null);
                return false;
            }

            if (DateTime.TryParse(FilterTimeEndStr, out var _) == false)
            {
                SetErrorForProperty(nameof(FilterTimeEndStr), Resources.SwsLogsFilterIncorrectTime);
                return false;
            }

            SetErrorForProperty(nameof(FilterTimeEndStr), null);
            return true;
        }

        private ICommand _doubleClickCommand;


        /// <summary>
        /// A new command is built on every read of this property, unlike the cached commands above.
        /// </summary>
        public ICommand DoubleClickCommand
        {
            get
            {
                _doubleClickCommand = new RelayCommand(
                    p => true,
                    p => OnOpenRecordInfoMethod());
                return _doubleClickCommand;
            }
        }

        /// <summary>
        /// Wraps the currently selected row, which is null when nothing is selected, in a detail
        /// view model.
        /// </summary>
        private void OnOpenRecordInfoMethod()
        {
            var oneEventViewModel = new OneSwsEventOfSessionViewModel(SelectedSwsEventOfSession);
        }
    }
}
