namespace SwsModelsUI.Models
{
    /// <summary>
    /// Container as reported by the service; SessionId carries a value only when State is Busy.
    /// </summary>
    public class SwsContainerModel
    {
        /// <summary>
        /// Исходный идентификатор контейнера
        /// </summary>
        public uint ContainerId { get; set; }

        /// <summary>
        /// Исходный признак состояния контейнера
        /// </summary>
        public SwsContainerStates State { get; set; }

        /// <summary>
        /// Исходный идентификатор сессии, если контейнер "Занят"
        /// </summary>
        public uint? SessionId { get; set; }
    }
    
}
