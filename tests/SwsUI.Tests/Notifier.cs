using System.Collections.Generic;
using SwsModelsUI.Abstractions;
using SwsModelsUI.Models;

namespace SwsUI.Tests
{
    /// <summary>
    /// Keeps the notifications that a page shows.
    /// </summary>
    internal class Notifier : ISwsNotifierVM
    {
        public readonly List<SwsSystemNotificationModel> Shown = new List<SwsSystemNotificationModel>();

        public int ShowNotify(SwsSystemNotificationModel swsSystemNotificationModel)
        {
            Shown.Add(swsSystemNotificationModel);
            return 0;
        }
    }
}
