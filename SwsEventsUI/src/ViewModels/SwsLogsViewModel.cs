using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SwsCommon.Models;
using SwsCommonUI.Tools;
using SwsCommonUI.ViewModels;
using SwsEventsUI.Properties;
using SwsEventsUI.Tools;
using SwsModelsUI.Abstractions;
using SwsWcfClients;
using SwsWcfClients.SwsLogsServiceReference;
using SwsEvent = SwsCommon.DataContracts.SwsEvent;

namespace SwsEventsUI.ViewModels
{
    /// <summary>
    /// The logs page. It shows the service's events a page at a time, or, switched by
    /// SwsLogsSwitcher, the events of one session, whose back command switches back here.
    /// </summary>
    public class SwsLogsViewModel : ViewModelBase, IRefreshableBySelectionMenuItemOrTabPageVM
    {
        private readonly ObservableCollection<SwsEvent> _swsEventList = new ObservableCollection<SwsEvent>();
        private SwsEvent _selectedSwsEvent;
        private SwsLogsSwitcherUi _swsLogsSwitcher = SwsLogsSwitcherUi.SwsEvents;

        public string Title => Resources.SwsLogsTitle;

        public SwsHeaderType HeaderType => SwsHeaderType.Journals;

        public string TimeHeader => Resources.SwsEventsTimeHeader;
        public string EventTypeHeader => Resources.SwsEventsEventTypeHeader;
        public string DescriptionHeader => Resources.SwsEventsDescriptionHeader;
        public string ParametersHeader => Resources.SwsEventsParametersHeader;
        public string UpdateButtonLabel => Resources.SwsEventsOfSessionUpdateButtonLabel;
        public string ShowEventsOfSessionButtonLabel => Resources.SwsEventsShowEventsOfSessionButtonLabel;

        public ReadOnlyObservableCollection<SwsEvent> ReadOnlySwsEventList { get; }

        public SwsEvent SelectedSwsEvent
        {
            get => _selectedSwsEvent;
            set
            {
                _selectedSwsEvent = value;
                OnPropertyChanged(nameof(SelectedSwsEvent));
            }
        }

        public PaginationViewModel PaginationVm { get; }

        public SwsEventsOfSessionViewModel SwsEventsOfSessionVm { get; }

        public SwsLogsSwitcherUi SwsLogsSwitcher
        {
            get => _swsLogsSwitcher;
            private set
            {
                _swsLogsSwitcher = value;
                OnPropertyChanged(nameof(SwsLogsSwitcher));
                OnPropertyChanged(nameof(IsSwsEventsOfSessionShown));
            }
        }

        public bool IsSwsEventsOfSessionShown => SwsLogsSwitcher == SwsLogsSwitcherUi.SwsEventsOfSession;

        public ICommand ReadSwsEvents { get; }

        /// <summary>
        /// Opens the events of the session that the selected event names.
        /// </summary>
        public ICommand ShowEventsOfSessionCommand { get; }

        public SwsLogsViewModel(ISwsNotifierVM swsNotifier)
        {
            ReadOnlySwsEventList = new ReadOnlyObservableCollection<SwsEvent>(_swsEventList);
            PaginationVm = new PaginationViewModel(newPageIndex => OnReadSwsEventsMethod());
            SwsEventsOfSessionVm = new SwsEventsOfSessionViewModel(swsNotifier, switcher => SwsLogsSwitcher = switcher);
            ReadSwsEvents = new RelayCommand(p => true, p => OnReadSwsEventsMethod());
            ShowEventsOfSessionCommand = new RelayCommand(p => SessionIdOf(SelectedSwsEvent) != null, p => OnShowEventsOfSessionMethod());

            OnReadSwsEventsMethod();
        }

        /// <summary>
        /// The part on screen is read again each time the page is selected.
        /// </summary>
        public void DoAfterItemSelected()
        {
            if (IsSwsEventsOfSessionShown)
                SwsEventsOfSessionVm.ReadLog.Execute(null);
            else
                OnReadSwsEventsMethod();
        }

        /// <summary>
        /// Reads the current page; a failure is only written to the console and leaves the list
        /// as it was.
        /// </summary>
        public void OnReadSwsEventsMethod()
        {
            var client = new SwsWcfLogsClient();
            try
            {
                var response = client.GetSwsEventsPart(new GetSwsEventsPartRequest
                {
                    StartIndex = PaginationVm.StartIndex,
                    Count = PaginationVm.MaxCountPerPage
                });
                if (response.TotalCount != PaginationVm.TotalCount)
                    PaginationVm.UpdatePaginationButtons(response.TotalCount);

                _swsEventList.Clear();
                foreach (var swsEvent in Mappers.WcfToModelMapper.Map<SwsEvent[]>(response.SwsEvents))
                {
                    _swsEventList.Add(swsEvent);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private void OnShowEventsOfSessionMethod()
        {
            var sessionId = SessionIdOf(SelectedSwsEvent);
            if (sessionId == null)
                return;

            SwsLogsSwitcher = SwsLogsSwitcherUi.SwsEventsOfSession;
            SwsEventsOfSessionVm.UpdateSessionId(sessionId.Value, SwsLogsSwitcherUi.SwsEvents);
        }

        /// <summary>
        /// The session id among the event's parameters (a serialized MessageTable), or null when
        /// the event names no session.
        /// </summary>
        private static uint? SessionIdOf(SwsEvent swsEvent)
        {
            if (swsEvent?.MessageParameters == null)
                return null;

            try
            {
                return (uint?)JObject.Parse(swsEvent.MessageParameters)[nameof(MessageTable.Parameters)]?[nameof(ParameterType.SessionId)];
            }
            catch (JsonReaderException)
            {
                return null;
            }
        }
    }
}
