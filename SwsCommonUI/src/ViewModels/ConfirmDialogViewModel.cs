using System;
using System.Windows.Input;
using SwsCommonUI.Tools;

namespace SwsCommonUI.ViewModels
{
    /// <summary>
    /// A question with two answers; the owner gets true for OK and false for Cancel, and hides the
    /// dialog itself.
    /// </summary>
    public class ConfirmDialogViewModel : ViewModelBase
    {
        public string AlertText { get; set; }

        public string OkButtonLabel { get; set; }

        public string CancelButtonLabel { get; set; }

        public ICommand OkCommand { get; }

        public ICommand CancelCommand { get; }

        public ConfirmDialogViewModel(Action<bool> onClosed)
        {
            OkCommand = new RelayCommand(p => true, p => onClosed?.Invoke(true));
            CancelCommand = new RelayCommand(p => true, p => onClosed?.Invoke(false));
        }
    }
}
