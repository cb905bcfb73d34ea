using System.Windows;
using System.Windows.Controls;
using Autofac;
using SwsCommonUI.ViewModels;

namespace SwsCommonUI.Abstractions
{
    /// <summary>
    /// Builds each registered view once, with its view model resolved from the container, and
    /// hands out that instance.
    /// </summary>
    public interface IDependencyWrapper
    {
        void SetContainer(IContainer container);

        void RegisterWindow<TView, TViewModel>(bool hideMode = false) where TView : Window where TViewModel : ViewModelBase;

        void RegisterUserControl<TView, TViewModel>() where TView : UserControl where TViewModel : ViewModelBase;

        T GetWindow<T>() where T : Window;

        T GetUserControl<T>() where T : UserControl;
    }
}
