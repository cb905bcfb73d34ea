using System.ComponentModel;

namespace SwsModelsUI.Abstractions
{
    /// <summary>
    /// Raises PropertyChanged so bound views can react when IsActive changes.
    /// </summary>
    public interface ILicenseChecker : INotifyPropertyChanged
    {
        /// <summary>
        /// Признак, активна ли лицензия
        /// </summary>
        bool IsActive { get; }

    }
}
