namespace SwsModelsUI.Models
{
    /// <summary>
    /// Busy means the container is bound to a session, see SwsContainerModel.SessionId.
    /// </summary>
    public enum SwsContainerStates
    {
        /// <summary>
        /// Контейнер свободен
        /// </summary>
        Availiable,
        /// <summary>
        /// Контейнер занят
        /// </summary>
        Busy,
        /// <summary>
        /// Контейнер уже удалён
        /// </summary>
        AlreadyDeleted
    }
}
