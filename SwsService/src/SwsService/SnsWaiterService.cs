using SwsCommon;
using SwsCommon.Extensions;
using System.Configuration.Install;
using System.Reflection;
using System.ServiceProcess;
using System.ComponentModel;
using System.IO;
using System.Threading;
using EventSnsWrapper;
using EventSnsWrapper.Models;
using EventSnsWrapper.Models.SnsEvents;
using EventSnsWrapper.Utils;
using StateNotifierForSns;

namespace SwsService
{
    /// <summary>
    /// Независимая служба, предназнаенная для ожидания через интервалы с целью проверки наличия действительных
    /// настроек СНС
    /// </summary>
    public partial class SnsWaiterService : ServiceBase
    {
        /// <summary>
        /// Общая функция для отдельного потока, в котором периодически выполняется проверка корректности настроек СНС 
        /// в реестре Windows
        /// </summary>
        public void SnsWaiterThread()
        {
            // Waits 15000 ms (15 seconds) before raising the alert, so the notification system has
            // time to become reachable.
            Thread.Sleep(15000); // Ожидание перед тем как СНС система не будет доступна
            using (var userSidContainer = new UserSidContainer())
            {
                var eventAdapter = new EventAdapter();
                var resultTask = eventAdapter.RaiseAlert(SessionIdType.AllSessionId, userSidContainer.UserSid,
                    new InvalidSnsConfiguration());
                // Blocks this thread until the alert completes; the sandbox is disabled only when
                // the alert reports success.
                resultTask.Wait();
                if (resultTask.Result)
                {
                    SnsConfigChecker.DisableSandbox(eventAdapter);
                }
            }

            // Stop is called from this worker thread after the alert step, whether the alert
            // succeeded or not.
            Stop(); // После оповещения, что СНС включить нельзя, сервис выгружается
        }

        /// <summary>
        /// Конструктор независимой для ожидателя
        /// </summary>
        public SnsWaiterService()
        {
            CanShutdown = CanStop = true;
            InitializeComponent();
            ServiceName = "SwsService";
        }

        /// <summary>
        /// Действия при старте Windows-службы
        /// </summary>
        /// <param name="args">Аргументы командной строки, передаваемые 
        /// при запуске службы</param>
        protected override void OnStart(string[] args)
        {
            // Services start with the system directory as their current directory; this makes
            // relative paths resolve next to the executable.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
            // A foreground thread keeps the process alive until the alert and Stop have run, while
            // OnStart itself returns at once.
            new Thread(SnsWaiterThread) { IsBackground = false }.Start();
        }

        /// <summary>
        /// Cобственно действия по останову Windows-службы
        /// </summary>
        protected override void OnStop()
        {
        }

        protected override void OnShutdown()
        {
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

        private System.ComponentModel.IContainer components;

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
