using Microsoft.Extensions.DependencyInjection;
using SnsLicenseManager;
using SwsCommon.Interfaces;
using ElreRex;
using ElreRex.InternalInterfaces;
using SwsWcfServices;
using SwsWcfServices.Contracts;
using SwsWcfServices.DriverLayerClients;
using SwsWcfServices.InternalInterfaces;
using SwsWcfServices.Services;
using EventSnsWrapper;
using EventSnsWrapper.Abstractions;
using StateNotifierForSns;
using StateNotifierForSns.Abstractions;

namespace SwsService.Extensions
{
    /// <summary>
    /// Вспомогательный класс, предназначенный для регистрации (добавления в контейнер) зависимостей WCF-сервисов
    /// </summary>
    public static class ServicesDiCollectionExt
    {
        /// <summary>
        /// Создание отдельных зависимостей для WCF-сервисов, ассоциированных с менеджерами (основными бизнес-объектами)
        /// </summary>
        /// <param name="serviceCollection">Контененр зависимостей, созданный .NET-контейнером</param>
        public static void CreateManagersCollection(this IServiceCollection serviceCollection)
        {
            // Singletons: every service resolved from the container shares one container manager
            // and one access list manager.
            serviceCollection.AddSingleton<IContainerManager, SwsContainerManager>();
            serviceCollection.AddSingleton<ISwsAccessListsManager, SwsAccessListsManager>();
        }

        /// <summary>
        /// Создание отдельных зависимостей для WCF-сервисов, ассоциированных с "обертками" (классами для соединения
        /// различных сущностей, чаще всего включая бизнес-сущности для БД организации)
        /// </summary>
        /// <param name="serviceCollection">Контененр зависимостей, созданный .NET-контейнером</param>
        public static void CreateWrappersCollection(this IServiceCollection serviceCollection)
        {
            serviceCollection.AddSingleton<ISwsDbLogs, SwsDbLogsWrapper>();
            serviceCollection.AddSingleton<ISwsDbRules, SwsDbRulesWrapper>();
            serviceCollection.AddSingleton<ISwsDbAccessLists, SwsDbAccessListsWrapper>();
        }

        /// <summary>
        /// Создание отдельных зависимостей для WCF-сервисов, ассоциированных с СНС
        /// </summary>
        /// <param name="serviceCollection">Контененр зависимостей, созданный .NET-контейнером</param>
        public static void CreateSnsDependencyCollection(this IServiceCollection serviceCollection)
        {
            // Registered only when SNS is in use; this also supplies ILicenseManager, so OpenAll
            // does not add SimpleLicenseManager in that case.
            serviceCollection.AddSingleton<IEventAdapter, EventAdapter>();
            serviceCollection.AddSingleton<IStateNotifierForSns, StateNotifierForSns.StateNotifierForSns>();
            serviceCollection.AddSingleton<ILicenseManager, SnsLicenseManager.SnsLicenseManager>();
        }

        /// <summary>
        /// Создание отдельных зависимостей для WCF-сервисов, ассоциированных с основными сервисами
        /// </summary>
        /// <param name="serviceCollection">Контененр зависимостей, созданный .NET-контейнером</param>
        public static void CreateServicesCollection(this IServiceCollection serviceCollection)
        {
            // One concrete instance backs both ISwsNotificationService and ILogonCallback;
            // registering each interface with its own implementation type would create two
            // separate objects.
            serviceCollection.AddSingleton<SwsNotificationService>();
            serviceCollection.AddSingleton<ISwsNotificationService>(provider => provider.GetRequiredService<SwsNotificationService>());
            serviceCollection.AddSingleton<ILogonCallback>(provider => provider.GetRequiredService<SwsNotificationService>());
            
            // Each interface here is resolved once by OpenAll, and that singleton becomes the
            // instance hosted by WCF.
            serviceCollection.AddSingleton<ISwsSettingsService, SwsSettingsService>();
            serviceCollection.AddSingleton<ISwsLogsService, SwsLogsService>();
            serviceCollection.AddSingleton<ISwsRulesService, SwsRulesService>();
            serviceCollection.AddSingleton<ISwsActionByDriverDemandService, SwsActionByDriverDemandService>();
            serviceCollection.AddSingleton<ISwsSessionsService, SwsSessionsService>();
            serviceCollection.AddSingleton<ISwsAnalyzeService, SwsAnalyzeService>();
            serviceCollection.AddSingleton<ISwsContainerManagementService, SwsContainerManagementService>();
            serviceCollection.AddSingleton<ISwsAccessListsService, SwsAccessListsService>();
            serviceCollection.AddSingleton<ISwsUpdateService, SwsUpdateService>();
        }

        /// <summary>
        /// Создание отдельных зависимостей для WCF-сервисов, ассоциированных с драйвером
        /// (для кода на языке C#) либо со стабами вместо драйвера
        /// </summary>
        /// <param name="serviceCollection">Контененр зависимостей, созданный .NET-контейнером</param>
        /// <param name="isUseStubDrivers">Флаг использования стабов вместо драйвера</param>
        public static void CreateDriverCollection(this IServiceCollection serviceCollection, bool isUseStubDrivers)
        {
            // Both branches must register the same five interfaces with the same lifetimes, so
            // switching to stubs changes only the implementations.
            if (isUseStubDrivers)
            {
                // Transient managers give a new instance on every resolution; one injected into a
                // singleton lives as long as that singleton. The session and analyze managers are
                // shared singletons.
                serviceCollection.AddTransient<IDriverLogsManager, DriverLogsManagerStub>();
                serviceCollection.AddTransient<IDriverRulesManager, DriverRulesManagerStub>();
                serviceCollection.AddSingleton<IDriverSessionManager, DriverSessionsManagerStub>();
                serviceCollection.AddTransient<IDriverGetDemandManager, DriverGetDemandManagerStub>();
                serviceCollection.AddSingleton<IDriverAnalyzeManager, DriverAnalyzeManagerStub>();
            }
            else
            {
                serviceCollection.AddTransient<IDriverLogsManager, DriverLogsManager>();
                serviceCollection.AddTransient<IDriverRulesManager, DriverRulesManager>();
                serviceCollection.AddSingleton<IDriverSessionManager, DriverSessionsManager>();
                serviceCollection.AddTransient<IDriverGetDemandManager, DriverGetDemandManager>();
                serviceCollection.AddSingleton<IDriverAnalyzeManager, DriverAnalyzeManager>();
            }
        }
    }
}
