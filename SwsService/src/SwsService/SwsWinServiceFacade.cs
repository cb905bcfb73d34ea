using SwsService.Abstractions;
using SwsCommon.Interfaces;
using System;
using System.IO;
using System.ServiceProcess;
using System.Reflection;
using System.ComponentModel;
using System.Threading.Tasks;
using StateNotifierForSns;

namespace SwsService
{
    /// <summary>
    /// Основной класс Windows-службы сервиса
    /// </summary>
    public partial class SwsWinServiceFacade : ServiceBase
    {
        /// <summary>
        /// Экземпляр сервиса с различными WCF-хостами и дополнительными зависимостями
        /// </summary>
        private readonly IWcfAllServicesHoster _wcfAllServicesHoster;

        /// <summary>
        /// Менеджер для работы с реестром Windows для чтения состояния СНС в данный момент
        /// </summary>
        private readonly IServiceRegistryManager _registryManager;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Конструктор фасадного класса для Windows-сервиса
        /// </summary>
        /// <param name="wcfAllServicesHoster">Экземпляр класса с отдельным контейнером для всех WCF-хостов
        /// и их зависимостей</param>
        /// <param name="registryManager">Экземпрляр менеджера реестра Windows для определения наличия или отсутствия СНС</param>
        public SwsWinServiceFacade(IWcfAllServicesHoster wcfAllServicesHoster, IServiceRegistryManager registryManager)
        {
            // Both stop and shutdown are accepted, so CloseAll runs in either case.
            CanShutdown = CanStop = true;
            InitializeComponent();
            _wcfAllServicesHoster = wcfAllServicesHoster;
            _registryManager = registryManager;
            ServiceName = @"SwsService";
        }

        /// <summary>
        /// Действия при старте Windows-службы
        /// </summary>
        /// <param name="args">Аргументы командной строки, передаваемые 
        /// при запуске службы</param>
        protected override void OnStart(string[] args)
        {
            // Services start with the system directory as their current directory; this must run
            // before OpenAll so relative paths resolve next to the executable.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
            
            // Hosts are opened synchronously inside OnStart, so a slow OpenAll delays the start
            // reply to the service control manager.
            _wcfAllServicesHoster.OpenAll();

            // Оповещения СНС по запуску службы и т.п.
            if (_registryManager.IsUseSns())
            {
                // Monitoring runs off the start thread; when DoMonitorSnsConfig completes, the
                // service stops itself. GetEventAdapter may return null here.
                Task.Run(async () =>
                {
                    await SnsConfigChecker.DoMonitorSnsConfig(_wcfAllServicesHoster.GetEventAdapter());
                    Stop();
                });
            }
        }

        /// <summary>
        /// Cобственно действия по останову Windows-службы
        /// </summary>
        protected override void OnStop()
        {
            _wcfAllServicesHoster.CloseAll();
        }

        protected override void OnShutdown()
        {
            // CloseAll clears its list, so if OnStop and OnShutdown both run, the second call
            // closes nothing.
            _wcfAllServicesHoster.CloseAll();
        }

        /// <summary>
        /// Финальная очистка компонентов сборщиком мусора
        /// </summary>
        /// <param name="disposing">Диспетчер ресурсов</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Инициализация компонентов
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ServiceName = @"SwsService";
        }
    }
}
