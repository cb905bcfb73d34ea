using System.Threading.Tasks;

namespace SwsModelsUI.Abstractions
{
    /// <summary>
    /// Starts and stops isolated sessions; ids returned by StartSessionAsync are the ones
    /// StopSessionAsync expects.
    /// </summary>
    public interface ISessionsManager
    {
        /// <summary>
        /// Метод "запуска сессии"
        /// </summary>
        /// <param name="FullPathExeFile">Полный путь к исполняемому файлу</param>
        /// <param name="CmdParameters">Командная строка процесса</param>
        /// <param name="RuleGroupName">Имя группы правил</param>
        /// <param name="MaxWeightOfSession">Максимальный "ВЕС" сессии в байтах</param>
        /// <param name="ContainerId">Идентификатор контейнера</param>
        /// <param name="trackId">Идентификатор очереди</param>
        /// <param name="elevated">Запуск с правами администратора</param>
        /// <returns>Идентификатор сессии</returns>
        Task<uint> StartSessionAsync(string FullPathExeFile, string CmdParameters, string RuleGroupName, ulong? MaxWeightOfSession,
            uint? ContainerId = null, long? trackId = null, bool elevated = false);

        /// <summary>
        /// Метод "остановки сессии"
        /// </summary>
        /// <param name="Id">Идентификатор сессии</param>
        /// <returns>true - Успех, false - отказ</returns>
        Task<bool> StopSessionAsync(uint Id);
    }
}
