using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SwsCommonUI.ViewModels
{
    /// <summary>
    /// Base of the view models: property change notification, and one error text per property for
    /// WPF validation (INotifyDataErrorInfo).
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, INotifyDataErrorInfo
    {
        private readonly Dictionary<string, string> _errors = new Dictionary<string, string>();

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public bool HasErrors => _errors.Count > 0;

        public IEnumerable GetErrors(string propertyName) =>
            propertyName != null && _errors.TryGetValue(propertyName, out var error) ? new[] { error } : Array.Empty<string>();

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// null clears the error of the property; any other text, even an empty one, marks the
        /// property as invalid.
        /// </summary>
        protected void SetErrorForProperty(string propertyName, string error)
        {
            if (error == null ? !_errors.Remove(propertyName) : _errors.TryGetValue(propertyName, out var oldError) && oldError == error)
                return;

            if (error != null)
                _errors[propertyName] = error;

            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
            OnPropertyChanged(nameof(HasErrors));
        }
    }
}
