using SwsModelsUI.Models;

namespace SwsModelsUI.Abstractions
{
    /// <summary>
    /// Shows user notifications; the int result is defined by the implementation.
    /// </summary>
    public interface ISwsNotifierVM
    {
        /// <summary>
        /// Отобразить уведомление
        /// </summary>
        /// <param name="swsSystemNotificationModel">Уведомление: текст сообщения, тип и таймаут, по прошествию которого уведомление будет скрыто</param>
        int ShowNotify(SwsSystemNotificationModel swsSystemNotificationModel);

    }
}
