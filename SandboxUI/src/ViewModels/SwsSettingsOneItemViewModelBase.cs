/*
 * Abstract base for one settings item that can start or stop an outer component. The constructor
 * stores the notifier, a logger, display texts and the component name, and wires
 * StartStopComponentCommand to the abstract OnStartStopComponentAsync that each subclass
 * implements. SwsSettingsItemState raises change notification on every assignment.
 */
using Microsoft.Extensions.Logging;
using Prism.Commands;
using SwsModelsUI.Abstractions;
using SwsModelsUI.Models;
using SwsCommonUI.ViewModels;

using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media;

namespace SandboxUI.ViewModels
{
    public abstract class SwsSettingsOneItemViewModelBase : ViewModelBase
    {
        /// <summary>
        /// Current state of the item, exposed through SwsSettingsItemState for bindings.
        /// </summary>
        private SwsSettingsItemState _swsSettingsItemState;
        protected readonly ISwsNotifierVM SwsNotifier;
        protected readonly ILogger Logger;
        public string              SwsSettingsOuterComponentUniqueName { get; }

        public ImageSource SwsSettingsItemImageSource { get; }

        public string SwsSettingsItemMainText { get; }

        public string SwsSettingsItemDescriptionText { get; }

        public ICommand StartStopComponentCommand { get; }

        public SwsSettingsItemState SwsSettingsItemState
        {
            get => _swsSettingsItemState;
            set
            {
                _swsSettingsItemState = value;
                OnPropertyChanged(nameof(SwsSettingsItemState));
            }
        }

        public SwsSettingsOneItemViewModelBase(
            ISwsNotifierVM swsNotifier,
            ILoggerFactory loggerFactory,
            string swsSettingsOuterComponentUniqueName,
            string          mainText,
            string          descriptionText)
        {
            SwsNotifier = swsNotifier;
            // GetType returns the runtime subclass, so log entries carry the derived class as
            // category.
            Logger      = loggerFactory.CreateLogger(GetType());

            SwsSettingsItemMainText = mainText;
            SwsSettingsItemDescriptionText = descriptionText;

            SwsSettingsOuterComponentUniqueName = swsSettingsOuterComponentUniqueName;

            // The command is always executable and awaits the subclass handler, so repeated clicks
            // can start overlapping calls.
            StartStopComponentCommand =
                new DelegateCommand(
                    async () =>
                    {
                        await OnStartStopComponentAsync();
                    },
                    () => true);
        }
        /// <summary>
        /// Implemented by each subclass to start or stop its component.
        /// </summary>
        protected abstract Task OnStartStopComponentAsync();
    }
}
