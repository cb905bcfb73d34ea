// Stand-in for Prism's DelegateCommand (the Prism.Core package), which is not served here.
// Called members only: the two constructors and ObservesCanExecute.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;

namespace Prism.Commands
{
    /// <summary>
    /// A command over an action and the condition under which it may run (always, when none is
    /// given).
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action _executeMethod;
        private Func<bool> _canExecuteMethod;

        public DelegateCommand(Action executeMethod) : this(executeMethod, () => true)
        {
        }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
        {
            _executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            _canExecuteMethod = canExecuteMethod ?? throw new ArgumentNullException(nameof(canExecuteMethod));
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => _canExecuteMethod();

        public void Execute(object parameter) => _executeMethod();

        /// <summary>
        /// The property becomes the condition, and the command's users are told to ask again each
        /// time the property's owner reports that it changed.
        /// </summary>
        public DelegateCommand ObservesCanExecute(Expression<Func<bool>> canExecuteExpression)
        {
            _canExecuteMethod = canExecuteExpression.Compile();
            if (canExecuteExpression.Body is MemberExpression property
                && Expression.Lambda(property.Expression).Compile().DynamicInvoke() is INotifyPropertyChanged owner)
            {
                owner.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == property.Member.Name)
                        CanExecuteChanged?.Invoke(this, EventArgs.Empty);
                };
            }
            return this;
        }
    }
}
