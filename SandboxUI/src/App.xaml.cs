using System;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using Autofac;
using DesktopNotifications;
using H.NotifyIcon;
using Microsoft.Extensions.Logging;
using SandboxUI.Tools;
using SandboxUI.ViewModels;
using SandboxUI.Views;
using SwsCommon;
using SwsCommon.Interfaces;
using SwsCommon.Utils;
using SwsCommonUI.Abstractions;
using SwsEventsUI.ViewModels;
using SwsModelsUI.Abstractions;
using SwsModelsUI.Models;
using SwsWcfClients;
using SwsWcfClients.SwsNotificationServiceReference;

namespace SandboxUI
{
    /// <summary>
    /// The tray application: the container of what the view models ask for, the main window
    /// (hidden until a tray command shows it, and hidden again instead of closed), the tray icon,
    /// and the notifications that the service sends to this logon.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The AppUserModelID that names the program on its toasts.
        /// </summary>
        private const string ToastAppUserModelId = "SandboxUI";

        private readonly DependencyWrapper _dependencyWrapper = new DependencyWrapper();
        private TaskbarIcon _taskbarIcon;
        private SwsNotificationServiceClient _notificationServiceClient;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            var loggerFactory = SwsLoggerFactory.SwsLoggerFactory.LoggerFactory;
            var logger = loggerFactory.CreateLogger(typeof(App));
            IUiRegistryManager registryManager = new RegistryManager();
            try
            {
                // The product's language, where it is set, is the language of the UI and of the
                // notifications that the service writes for it.
                Thread.CurrentThread.CurrentUICulture = registryManager.GetLanguage();
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, "The product's language is not set; the user's is kept");
            }

            // The icons of the tray (read by TrayAndContextMenuViewModel).
            Resources[nameof(TrayConstants.TrackbarStoppedIconImageSource)] = TrayConstants.TrackbarStoppedIconImageSource;
            Resources[nameof(TrayConstants.TrackbarStartedIconImageSource)] = TrayConstants.TrackbarStartedIconImageSource;

            var builder = new ContainerBuilder();
            builder.RegisterInstance(loggerFactory).As<ILoggerFactory>();
            builder.RegisterInstance(logger).As<ILogger>();
            builder.RegisterInstance(registryManager).As<IUiRegistryManager>();
            builder.RegisterInstance(_dependencyWrapper).As<IDependencyWrapper>();
            builder.RegisterType<SwsSystemNotificationsViewModel>().AsSelf().As<ISwsNotifierVM>().SingleInstance();
            builder.RegisterType<AnalyzeManager>().As<IAnalyzeManager>().SingleInstance();
            builder.RegisterType<LicenseChecker>().As<ILicenseChecker>().SingleInstance();
            builder.RegisterType<SwsFileHasherSHA256>().As<ISwsFileHasher>();
            builder.RegisterType<SessionsManager>().As<ISessionsManager>();
            builder.RegisterType<ServiceManager>();
            builder.RegisterType<ServiceManagerOverWcf>();
            // The client wrappers SwsWcf*Client
            builder.RegisterAssemblyTypes(typeof(SwsWcfSessionsClient).Assembly).Where(type => type.Namespace == nameof(SwsWcfClients) && type.Name.EndsWith("Client"));
            // Each list polls the service from its own thread, so there is one of each
            builder.RegisterType<SwsContainersListViewModel>().SingleInstance();
            builder.RegisterType<SwsSessionsListViewModel>().SingleInstance();
            builder.RegisterType<TrayAndContextMenuViewModel>();
            // The pages of the main window, in the order of its menu
            builder.RegisterType<SwsAllSessionsViewModel>().As<IMenuItemOrTabPageVM>();
            builder.RegisterType<SwsCacheManagementViewModel>().As<IMenuItemOrTabPageVM>();
            builder.RegisterType<SwsRulesViewModel>().As<IMenuItemOrTabPageVM>();
            builder.RegisterType<SwsLogsViewModel>().As<IMenuItemOrTabPageVM>();
            builder.RegisterType<SwsAccessListsViewModel>().As<IMenuItemOrTabPageVM>();
            builder.RegisterType<SwsSettingsViewModel>().As<IMenuItemOrTabPageVM>();
            builder.RegisterType<SwsAboutViewModel>().As<IMenuItemOrTabPageVM>();
            var container = builder.Build();
            _dependencyWrapper.SetContainer(container);
            _dependencyWrapper.RegisterWindow<MainWindow, SwsAppViewModel>(true);

            _taskbarIcon = (TaskbarIcon)FindResource(TrayConstants.TaskbarEntityKey);
            _taskbarIcon.DataContext = container.Resolve<TrayAndContextMenuViewModel>();
            // Not in efficiency mode: the main window is shown from the same process.
            _taskbarIcon.ForceCreate(false);

            DesktopNotificationManagerCompat.RegisterAumidAndComServer<SwsNotificationActivator>(ToastAppUserModelId);
            var notificationServiceCallback = new NotificationServiceCallback
            {
                ServiceDisconnectedAction = () => container.Resolve<ISwsNotifierVM>().ShowNotify(new SwsSystemNotificationModel
                {
                    NotificationMessage = SandboxUI.Properties.Resources.InternalServiceErrorText,
                    NotificationType = SwsNotificationTypes.Error,
                    TimeoutMs = 10000
                })
            };
            try
            {
                _notificationServiceClient = new SwsNotificationServiceClient(new InstanceContext(notificationServiceCallback));
                _notificationServiceClient.RegistrationLogonId((uint)UserSessionManagement.LogonSessionId, Thread.CurrentThread.CurrentUICulture);
            }
            catch (Exception ex)
            {
                // Without the service the application runs on, with no notifications of its own.
                logger.LogError(ex, "The notifications of the service are not received");
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            _notificationServiceClient?.Abort();
            _taskbarIcon?.Dispose();
            _dependencyWrapper.Dispose();
            base.OnExit(e);
        }
    }
}
