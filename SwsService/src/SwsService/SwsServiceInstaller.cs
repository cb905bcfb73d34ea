using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace SwsService
{
    /// <summary>
    /// Класс для установки Windows-службы (используется как внутреннее API для деплоймента)
    /// </summary>
    [RunInstaller(true)]
    public class SwsServiceInstaller : Installer
    {
        /// <summary>
        /// Конструктор для деплоймента службы
        /// </summary>
        public SwsServiceInstaller()
        {
            // Registers the service under the LocalSystem account with manual start.
            var process = new ServiceProcessInstaller
            {
                Account = ServiceAccount.LocalSystem // Учетная запись служб под управлением SYSTEM
            };

            // ServiceName must match the name set in SwsWinServiceFacade and SnsWaiterService,
            // which both use "SwsService".
            var serviceAdmin = new ServiceInstaller
            {
                StartType = ServiceStartMode.Manual, // Ручной запуск службы
                ServiceName = "SwsService", // Имя службы
                Description = "SwsService" // Описание
            };

            Installers.Add(process);
            Installers.Add(serviceAdmin);
        }

        private System.ComponentModel.IContainer components = null;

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
        }
    }
}
