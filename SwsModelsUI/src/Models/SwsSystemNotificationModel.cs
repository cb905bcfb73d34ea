using System;

namespace SwsModelsUI.Models
{
    /// <summary>
    /// Notification passed to ISwsNotifierVM.ShowNotify; creation time is stamped in UTC when the
    /// object is built.
    /// </summary>
    public class SwsSystemNotificationModel
    {
        /// <summary>
        /// Минимальное допустимое значение таймаута в миллисекундах
        /// </summary>
        public const int MinTimeOutExpiredMs = 3000;

        /// <summary>
        /// Тип уведомления
        /// </summary>
        public SwsNotificationTypes NotificationType { get; set; }

        /// <summary>
        /// UTC-Время создания уведомления
        /// </summary>
        public DateTime DateTimeCreateUtc { get; set; } = DateTime.UtcNow;

        /// <summary>
        /// Текст сообщения уведомления
        /// </summary>
        public string NotificationMessage { get; set; }

        /// <summary>
        /// Таймаут жизни уведомления в миллисекундах
        /// </summary>
        public int TimeoutMs { get; set; }
    }
}
