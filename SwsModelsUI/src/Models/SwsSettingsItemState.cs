namespace SwsModelsUI.Models
{
    /// <summary>
    /// Lifecycle of a switchable component such as autoanalysis: Stopped, sending start, start
    /// sent, Started, sending stop, stop sent, back to Stopped; the intermediate states let the
    /// interface show a command in progress.
    /// </summary>
    public enum SwsSettingsItemState
    {
        /// <summary>
        /// Выключен
        /// </summary>
        Stopped,
        /// <summary>
        /// "Отсылка команды запуска"
        /// </summary>
        CommandStartSending,
        /// <summary>
        /// "Отослана команда запуска"
        /// </summary>
        CommandStartSended,
        /// <summary>
        /// Включен
        /// </summary>
        Started,
        /// <summary>
        /// Отсылка команды остановки
        /// </summary>
        CommandStopSending,
        /// <summary>
        /// "Отослана команда остановки"
        /// </summary>
        CommandStopSended,

        // Names of the same states used by the tray icon
        Active = Started,
        Inactive = Stopped
    }
}
