/*
 * Drives the tray icon and its context menu. It keeps a service state, swaps the icon image
 * whenever that state is set, and exposes commands that bring the main window forward on a chosen
 * section, toggle the autoanalyzer and exit. The state comes from one of two sources, chosen once
 * in the constructor. When the registry says to use the service, a background task polls the
 * Windows service status every second and marshals each result onto the UI dispatcher; otherwise
 * the analyzer's state-change event feeds it. Exit cancels that polling loop before shutting the
 * application down.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Extensions.Logging;
using Prism.Commands;
using SandboxUI.Properties;
using SandboxUI.Tools;
using SandboxUI.Views;
using SwsCommon.Interfaces;
using SwsCommonUI.Abstractions;
using SwsModelsUI.Abstractions;
using SwsModelsUI.Models;

namespace SandboxUI.ViewModels
{
    /// <summary>
    /// ViewModel для контекстного меню трея и самого трея.
    /// </summary>
    public class TrayAndContextMenuViewModel : BaseTrayViewModel
    {
        private readonly IAnalyzeManager _analyzeManager;
        /// <summary>
        /// Created only on the polling path and left null when the event path is taken, so every
        /// use of it has to tolerate null.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly ILogger _logger;

        /// <summary>
        /// Holds the enum's default value until the first poll or event assigns it; the icon field
        /// below is initialised to the stopped image on its own, so the tray shows an icon before
        /// any state arrives.
        /// </summary>
        private SwsSettingsItemState _serviceState;
        /// <summary>
        /// Looks up the resource key, converts the found value to a string and loads it as an image
        /// URI; ServiceState repeats the same pattern for both icons.
        /// </summary>
        private ImageSource _taskbarIconImageSource = new BitmapImage(new Uri(Convert.ToString(Application.Current.FindResource("TrackbarStoppedIconImageSource"))));

        /// <summary>
        /// Изображение иконки трэя
        /// </summary>
        public ImageSource TaskbarIconImageSource
        {
            get => _taskbarIconImageSource;
            private set
            {
                _taskbarIconImageSource = value;
                OnPropertyChanged(nameof(TaskbarIconImageSource));
            }
        }

        /// <summary>
        /// Текст для действия
        /// </summary>
        public string SandboxText => Resources.TrayContextMenuSandboxText;

        /// <summary>
        /// Текст для действия
        /// </summary>
        public string SettingsText => Resources.TrayContextMenuSettingsText;

        /// <summary>
        /// Текст для действия
        /// </summary>
        public string LogsText => Resources.TrayContextMenuLogsText;

        /// <summary>
        /// Текст для действия
        /// </summary>
        public string AboutText => Resources.TrayContextMenuAboutText;

        /// <summary>
        /// Текст для действия
        /// </summary>
        public string StartAutoanalyzeText => Resources.TrayContextMenuStartAutoanalyzeText;

        /// <summary>
        /// Текст для действия
        /// </summary>
        public string StopAutoanalyzeText => Resources.TrayContextMenuStopAutoanalyzeText;

        /// <summary>
        /// Текст для действия
        /// </summary>
        public string ExitText => Resources.TrayContextMenuExitText;

        /// <summary>
        /// Текст для подсказки
        /// </summary>
        public string TrayTooltipText => Resources.TrayTooltipText;

        /// <summary>
        /// Конструктор
        /// </summary>
        public TrayAndContextMenuViewModel(ILogger logger, IDependencyWrapper wrapper, IAnalyzeManager analyzeManager, ServiceManager serviceManager, IUiRegistryManager registryManager)
            : base(wrapper)
        {
            _logger = logger;
            _analyzeManager = analyzeManager;

            // Если используем сервис, необходимо регулярно следить за его статусом для правильного отображения иконки
            if (registryManager.IsUseSns())
            {
                _cancellationTokenSource = new CancellationTokenSource();
                // The loop runs on a thread-pool thread, so the bound ServiceState property is set
                // through the dispatcher rather than directly from this thread.
                Task.Run(() =>
                {
                    // Cancellation is the only way out of this loop, and the exit command is what
                    // requests it; without that request the task keeps polling.
                    while (!_cancellationTokenSource.Token.IsCancellationRequested)
                    {
                        // Мониторинг статуса SwsService
                        Application.Current.Dispatcher.Invoke(() => { ServiceState = serviceManager.GetStatus("SwsService") == ServiceControllerStatus.Running ? SwsSettingsItemState.Active : SwsSettingsItemState.Inactive; });

                        // Blocks the pool thread for about a second between polls, so the icon can
                        // trail a real status change by up to that long.
                        Task.Delay(1000).Wait();
                    }
                });
            }
            // Иначе подписываемся на событие и следим за статусом анализатора
            else
            {
                // The handler ignores the event argument and reads the current state back from the
                // manager instead.
                _analyzeManager.AutoanalyzeComponentStateChanged += _ => { ServiceState = _analyzeManager.AutoanalyzeComponentState; };
            }
        }

        /// <summary>
        /// Показать окно MainWindow
        /// </summary>
        /// <returns>MainWindow</returns>
        private MainWindow ShowMainWindow()
        {
            // The window is shown if hidden and restored if minimized before it is activated, so
            // each command works whether the window was hidden, minimized or behind other windows.
            var window = DependencyWrapper.GetWindow<MainWindow>();

            if (!window.IsVisible)
            {
                window.Show();
            }
            if (window.WindowState == WindowState.Minimized)
            {
                window.WindowState = WindowState.Normal;
            }

            window.Activate();
            // Turning Topmost on and straight back off lifts the window above others without
            // leaving it pinned on top.
            window.Topmost = true;
            window.Topmost = false;
            window.Focus();

            return window;
        }

        /// <summary>
        /// Показать первое окно
        /// </summary>
        public DelegateCommand ShowFirstWindowCommand => new DelegateCommand(() => { (ShowMainWindow().DataContext as ISwsAppViewModel)?.SetSelectedMenuItem(null); });

        /// <summary>
        /// Показать окно настроек
        /// </summary>
        public DelegateCommand ShowSettingsWindowCommand => new DelegateCommand(() => { (ShowMainWindow().DataContext as ISwsAppViewModel)?.SetSelectedMenuItem(SwsHeaderType.Settings); });

        /// <summary>
        /// Показать окно логов
        /// </summary>
        public DelegateCommand ShowLogsWindowCommand => new DelegateCommand(() => { (ShowMainWindow().DataContext as ISwsAppViewModel)?.SetSelectedMenuItem(SwsHeaderType.Journals); });

        /// <summary>
        /// Показать окно информации
        /// </summary>
        public DelegateCommand ShowAboutWindowCommand => new DelegateCommand(() => { (ShowMainWindow().DataContext as ISwsAppViewModel)?.SetSelectedMenuItem(SwsHeaderType.About); });

        /// <summary>
        /// Состояние сервиса
        /// </summary>
        public SwsSettingsItemState ServiceState
        {
            get => _serviceState;
            private set
            {
                _serviceState = value;
                // Only Inactive and Active change the image; any other state value keeps the
                // previous icon but still raises the ServiceState change notification.
                switch (ServiceState)
                {
                    case SwsSettingsItemState.Inactive:
                        TaskbarIconImageSource = new BitmapImage(new Uri(Convert.ToString(Application.Current.FindResource("TrackbarStoppedIconImageSource"))));
                        break;
                    case SwsSettingsItemState.Active:
                        TaskbarIconImageSource = new BitmapImage(new Uri(Convert.ToString(Application.Current.FindResource("TrackbarStartedIconImageSource"))));
                        break;
                }

                OnPropertyChanged(nameof(ServiceState));
            }
        }

        /// <summary>
        /// Запустить/остановить автоанализатор
        /// </summary>
        public DelegateCommand StartStopAutoanalyzeCommand => new DelegateCommand(async () => { await OnStartStopAutoanalyzeAsync(); });

        /// <summary>
        /// Запустить/остановить автоанализатор
        /// </summary>
        private async Task OnStartStopAutoanalyzeAsync()
        {
            try
            {
                var result = await _analyzeManager.StartStopAutoanalyzeAsync();
                // A non-zero return code is treated as a failure and only logged; nothing is shown
                // to the user, and the icon is left for the poll or the event to update.
                if (result != 0)
                {
                    _logger.LogError($"Error in time of call: {nameof(OnStartStopAutoanalyzeAsync)}; Return code: {result}; Component: {Resources.SwsSettingsAutoanalyzeMainText}");
                }
            }
            catch (Exception e)
            {
                // Catching here keeps an exception from the analyzer call from escaping the async
                // command lambda, where no caller could observe it.
                _logger.LogError(e, "Error in time of call: OnStartStopAutoanalyzeAsync; Component: " + Resources.SwsSettingsAutoanalyzeMainText);
            }
        }

        /// <summary>
        /// Выйти из приложения
        /// </summary>
        public DelegateCommand ExitApplicationCommand => new DelegateCommand(() =>
        {
            // Null-conditional because the token source exists only on the polling path;
            // cancelling before Shutdown lets the loop stop at its next check.
            _cancellationTokenSource?.Cancel();
            Application.Current.Shutdown();
        });
    }
}
