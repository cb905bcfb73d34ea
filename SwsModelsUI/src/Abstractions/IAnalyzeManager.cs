using SwsModelsUI.Models;
using System;
using System.Threading.Tasks;

namespace SwsModelsUI.Abstractions
{
    /// <summary>
    /// Класс, управляющий автоанализом, а также состоянием его компонентов
    /// </summary>
    public interface IAnalyzeManager
    {
        /// <summary>
        /// Текущее состояние сервиса автоанализа
        /// </summary>
        SwsSettingsItemState AutoanalyzeComponentState { get; }

        /// <summary>
        /// Событие, возникающее при изменении состояния автоанализа
        /// </summary>
        event Action<AutoanalyzeComponentStateChangedArgs> AutoanalyzeComponentStateChanged;

        /// <summary>
        /// Метод, осуществляющий запуск(остановку) сервиса автоанализа
        /// </summary>
        /// <returns>0 - Успех, отличное от 0 - Код ошибки</returns>
        Task<int> StartStopAutoanalyzeAsync();
    }
}
