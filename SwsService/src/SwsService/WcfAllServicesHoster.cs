using EventSnsWrapper.Abstractions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using SnsLicenseManager;
using StateNotifierForSns.Abstractions;
using SwsCommon;
using SwsCommon.Extensions;
using SwsCommon.Interfaces;
using SwsService.Abstractions;
using SwsService.Extensions;
using SwsWcfServices.Contracts;
using SwsWcfServices.InternalInterfaces;
using SwsWcfServices.Services;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;

namespace SwsService
{
    /// <summary>
    /// Класс с реализуюющий интерфейс IWcfAllServicesHoster, отвечает за инициализацию всех 
    /// вспомогательных компонентов сервиса (WCF-хостов, их зависимостей), старт и остановку WCF-хостов
    /// </summary>
    internal class WcfAllServicesHoster : IWcfAllServicesHoster
    {
        /// <summary>
        /// Built once on the first OpenAll call and then kept, so every later OpenAll reuses the
        /// same container and the same singleton instances.
        /// </summary>
        private IServiceCollection _servicesDi;
        private IServiceProvider _serviceProviderDi;

        /// <summary>
        /// Флаг "используется заглушка драйвера". При выставленном флаге последующие декларированные 
        /// зависимости определяющие драйверы создаются как "заглушки драйвера"
        /// </summary>
        private readonly bool _isUseStubDriver;

        /// <summary>
        /// Экземпляр менеджера для взаимодействия с реестром, используемый также для определения, 
        /// используется ли СНС в текущий момент
        /// </summary>
        private readonly IServiceRegistryManager _registryManager;

        /// <summary>
        /// Перечень типов WCF-сервисов для создания их инстаций и последующего открытия для
        /// взаимодействия с SWS GUI. Можно использовать предопределенную композицию Visual Studio 
        /// для создания конфигурации для них, но ввиду невысокой сложности (методы без аргументов),
        /// все было реализовано программно
        /// </summary>
        private readonly Type[] _typesOfWcfServices =
        {
            typeof(ISwsRulesService),
            typeof(ISwsLogsService),
            typeof(ISwsActionByDriverDemandService),
            typeof(ISwsSessionsService),
            typeof(ISwsAnalyzeService),
            typeof(ISwsContainerManagementService),
            typeof(ISwsSettingsService),
            typeof(ISwsAccessListsService),
            typeof(ISwsUpdateService), 
            typeof(ISwsNotificationService)
        };

        /// <summary>
        /// Коллекция хостов-служб, предназанченных для взаимодействия с SWS GUI
        /// </summary>
        private readonly List<ServiceHost> _hostsForWcfServices = new List<ServiceHost>();

        /// <summary>
        /// Простой конструктор
        /// </summary>
        /// <param name="isUseStubDriver">Флаг "Использовать заглушку драйвера"</param>
        /// <param name="registryManager">Экземпляр менеджера реестра</param>
        public WcfAllServicesHoster(bool isUseStubDriver, IServiceRegistryManager registryManager)
        {
            _isUseStubDriver = isUseStubDriver;
            _registryManager = registryManager;
        }

        /// <summary>
        /// Закрыть все WCF-хосты и освободить все связанные с ними сетевые ресурсы
        /// </summary>
        /// <returns>Количество успешно закрытых WCF-хостов</returns>
        public int CloseAll()
        {
            // Precondition: OpenAll has already built _serviceProviderDi, because the logger
            // factory is taken from that container.
            var logger = (_serviceProviderDi.GetService(typeof(ILoggerFactory)) as ILoggerFactory)
                .CreateLogger(typeof(WcfAllServicesHoster));

            var closedServiceCounter = 0;
            var totalServices = _hostsForWcfServices.Count;

            // Each host has its own two try blocks, so a failure on one host never stops the
            // others from being closed.
            _hostsForWcfServices.ForEach(host =>
            {
                try
                {
                    host?.Close();
                }
                catch (Exception ex)
                {
                    logger.LogWarning(ex, "WCF-Service is closed with exception");
                }

                // The counter rises when this disposal step completes, whether or not Close above
                // threw; a host whose instance is not IDisposable also counts as closed.
                try
                {
                    (host?.SingletonInstance as IDisposable)?.Dispose();
                    closedServiceCounter++;
                }
                catch (Exception ex)
                {
                    logger.LogWarning(ex, "WCF-Service is disposed with exception");
                }
            });
            // The SNS state notifier that OpenAll started stops with the hosts.
            (_serviceProviderDi.GetService(typeof(IStateNotifierForSns)) as IStateNotifierForSns)?.Dispose();

            // The list is emptied even after failures, so a second CloseAll finds no hosts, logs
            // nothing and returns 0.
            _hostsForWcfServices.Clear();

            // Example: with 10 hosts and one Dispose throwing, this logs "only 9 in 10" and
            // returns 9.
            if (closedServiceCounter < totalServices)
            {
                logger.LogError($"Closed and disposed only {closedServiceCounter} in {totalServices} WCF-services");
            }
            else if (totalServices > 0)
            {
                logger.LogInformation($"Closed and disposed all {totalServices} WCF-services");
            }

            return closedServiceCounter;
        }

        /// <summary>
        /// Инициализировать все необходимые WCF-хосты и все используемые зависимости для них
        /// и начать прослушивание сетевых портов, ассоциированных с этими хостами
        /// </summary>
        /// <returns>Количество успешно созданных и открытых WCF-хостов</returns>
        public int OpenAll()
        {
            ILogger logger = null;

            if (_serviceProviderDi == null)
            {
                var swsLoggerFactory = SwsLoggerFactory.SwsLoggerFactory.LoggerFactory;
                _servicesDi = new ServiceCollection();
                _servicesDi.AddSingleton(swsLoggerFactory);
                logger = swsLoggerFactory.CreateLogger(typeof(WcfAllServicesHoster));

                // Менеджер реестра
                _servicesDi.AddSingleton(_registryManager);

                // The license manager depends on the SNS flag: the SNS registrations supply
                // ILicenseManager, otherwise SimpleLicenseManager is registered.
                if (_registryManager.IsUseSns())
                {
                    // Логика СНС
                    try
                    {
                        _servicesDi.CreateSnsDependencyCollection();
                    }
                    catch (Exception e)
                    {
                        // A registration failure is logged and setup continues with whatever SNS
                        // entries were added before the exception.
                        logger.WriteOnlyOneError(e);
                    }
                }
                else
                {
                    _servicesDi.AddSingleton<ILicenseManager, SwsWcfServices.Tools.SimpleLicenseManager>();
                }

                // Инициализация зависимостей
                _servicesDi.AddSingleton<ISwsFileHasher, SwsFileHasherSHA256>();
                _servicesDi.AddSingleton<DalviMex.Interfaces.IDalviMex, DalviMex.SimpleBehaviourEngine>();
                _servicesDi.AddSingleton<VerificationWrapper.Abstractions.IRulesValidator, VerificationWrapper.Utils.RulesValidatorUtil>();
                // All registrations must come before BuildServiceProvider below; entries added to
                // _servicesDi afterwards are not seen by the built provider.
                _servicesDi.CreateDriverCollection(_isUseStubDriver);
                _servicesDi.CreateManagersCollection();
                _servicesDi.CreateWrappersCollection();
                _servicesDi.CreateServicesCollection();

                // Создание встроенного провайдера сервисов
                _serviceProviderDi = _servicesDi.BuildServiceProvider();

                // In SNS mode the state notifier starts here (it is registered only then) and
                // announces the sandbox state to SNS until CloseAll stops it; a later OpenAll does
                // not start it again
                _serviceProviderDi.GetService(typeof(IStateNotifierForSns));

                // Установка текущего языка для потока с реализацией сервиса
                try
                {
                    // Only the calling thread's culture changes; on failure the error is logged
                    // and the previous culture remains.
                    Thread.CurrentThread.CurrentCulture = _registryManager.GetLanguage();
                }
                catch (Exception e)
                {
                    logger.WriteOnlyOneError(e);
                }
            }

            // A second OpenAll, after CloseAll, finds the container already built.
            logger ??= _serviceProviderDi.GetRequiredService<ILoggerFactory>().CreateLogger(typeof(WcfAllServicesHoster));

            #region Создание сервисов

            // A privilege failure is only logged; the hosts are still opened.
            try
            {
                logger.LogInformation("Установка суперпривилегий.");
                // Установка максимально возможных привилегий
                SuperPermission.GetTakeOwnerShipPrivilege();
                logger.LogInformation("Установка суперпривилегий успешно выполнена!");
            }
            catch (Exception ex)
            {
                logger.LogError(ex, ex.Message);
            }
            var countOpenedWcfService = 0;

            if (_isUseStubDriver)
            {
                logger.LogWarning("Using stub of driver layer. Working with real drivers is blocked");
            }
            
            // Services are resolved and opened in the order of _typesOfWcfServices; a type that
            // fails is skipped and the loop goes on.
            foreach (var typeOfWcfService in _typesOfWcfServices)
            {
                // GetService returns null for an unregistered type, which leads to the reflection
                // path below.
                var serviceInstance = _serviceProviderDi.GetService(typeOfWcfService);

                if (serviceInstance == null)
                {
                    logger.LogWarning("WCF-Service '" + typeOfWcfService.Name + "' creating with oldest technology");
                    try
                    {
                        serviceInstance = Activator.CreateInstance(typeOfWcfService);
                    }
                    catch (Exception ex)
                    {
                        logger.LogError(ex, "WCF-Service '" + typeOfWcfService.Name + "' is not created (exists Exception)");
                        // Skipped types are not counted, so the summary below reports a shortfall.
                        continue;
                    }
                }
                try
                {
                    // Passing an instance makes the host serve that one object for every call, so
                    // the service type must allow single instance context mode.
                    var host = new ServiceHost(serviceInstance);
                    host.Open();
                    // Only hosts that opened are kept, so CloseAll touches just these.
                    _hostsForWcfServices.Add(host);
                    countOpenedWcfService++;
                }
                catch (Exception ex)
                {
                    // The instance of a host that failed to open is not kept in
                    // _hostsForWcfServices and is disposed here; a Dispose exception is only
                    // logged and the loop continues.
                    logger.LogError(ex, "WCF-Service '" + typeOfWcfService.Name + "' is not open (exists Exception)");
                    try
                    {
                        (serviceInstance as IDisposable)?.Dispose();
                    }
                    catch (Exception ex2)
                    {
                        logger.LogError(ex2, "WCF-Service '" + typeOfWcfService.Name + "' disposed with exception)", ex2);
                    }
                }
            }

            // Example: if 2 of the 10 types fail, this logs "only 8 in 10" and OpenAll returns 8.
            if (countOpenedWcfService < _typesOfWcfServices.Length)
            {
                logger.LogError($"Creating and opening only {countOpenedWcfService} in {_typesOfWcfServices.Length} WCF-services");
            }
            else
            {
                logger.LogInformation($"Creating and opening all {_typesOfWcfServices.Length} WCF-services");
            }

            #endregion Создание сервисов

            return countOpenedWcfService;
        }

        /// <summary>
        /// Возвращает стандартный экземпляр вспомогательного объекта для оповещения по СНС
        /// </summary>
        /// <returns></returns>
        public IEventAdapter GetEventAdapter()
        {
            // Returns null when IEventAdapter is not registered, that is when SNS is off or its
            // registration threw.
            return _serviceProviderDi.GetService(typeof(IEventAdapter)) as IEventAdapter;
        }
    }
}
