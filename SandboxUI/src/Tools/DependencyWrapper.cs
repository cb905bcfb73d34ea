/*
 * Builds each WPF view once at registration time and caches the instance by view type for later
 * lookup. Each view is paired with a view model whose constructor arguments are resolved from an
 * Autofac container, so SetContainer must be called before any Register method. Every registered
 * window hides its taskbar button and border while minimized. Windows registered in hide mode are
 * minimized instead of being closed, so the cached instance stays usable. Dispose disposes
 * whichever container SetContainer supplied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Autofac;
using SwsCommonUI.Abstractions;
using SwsCommonUI.ViewModels;
using IContainer = Autofac.IContainer;

namespace SandboxUI.Tools
{
    class DependencyWrapper : IDependencyWrapper, IDisposable
    {
        private IContainer _container;
        /// <summary>
        /// Holds one live instance per view type; a second registration of the same type throws
        /// ArgumentException from Dictionary.Add.
        /// </summary>
        private IDictionary<Type, Window> _windowRegistrations;
        private IDictionary<Type, UserControl> _controlRegistrations;

        public DependencyWrapper()
        {
            _windowRegistrations = new Dictionary<Type, Window>();
            _controlRegistrations = new Dictionary<Type, UserControl>();
        }

        public T GetWindow<T>() where T : Window
        {
            // Asking for a type that was never registered throws KeyNotFoundException from the
            // indexer.
            return (T)_windowRegistrations[typeof(T)];
        }

        public T GetUserControl<T>() where T : UserControl
        {
            return (T)_controlRegistrations[typeof(T)];
        }

        /// <summary>
        /// The view is created and bound to its view model immediately, not on first GetWindow
        /// call, so the container must already be able to resolve every view model dependency.
        /// </summary>
        public void RegisterWindow<TView, TViewModel>(bool hideMode = false) where TView : Window where TViewModel : ViewModelBase
        {
            Window window = (Window)CreateView<TView, TViewModel>();
            if (hideMode)
            {
                window.Closing += WindowClosing;
            }            
            // Attached for every window, so the minimized styling applies with or without hide
            // mode.
            window.StateChanged += Window_StateChanged;
            _windowRegistrations.Add(typeof(TView), window);
        }

        private void Window_StateChanged(object sender, EventArgs e)
        {
            // Setting ShowInTaskbar and WindowStyle together means a minimized window has neither
            // a taskbar button nor a border, and restoring it brings back both as a single-border
            // window.
            var window = sender as Window;
            if (window != null)
            {
                if (window.WindowState == WindowState.Minimized)
                {
                    window.ShowInTaskbar = false;
                    window.WindowStyle = WindowStyle.None;
                }
                else
                {
                    window.ShowInTaskbar = true;
                    window.WindowStyle = WindowStyle.SingleBorderWindow;
                }
            }
        }

        public void RegisterUserControl<TView, TViewModel>() where TView : UserControl where TViewModel : ViewModelBase
        {
            _controlRegistrations.Add(typeof(TView), (UserControl) CreateView<TView, TViewModel>());
        }

        public void SetContainer(IContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// Requires SetContainer to have been called first, since the container field is never
        /// assigned otherwise.
        /// </summary>
        public void Dispose()
        {
            _container.Dispose();
        }

        private object CreateView<TView, TViewModel>()
            where TView : Control
            where TViewModel : ViewModelBase
        {
            //Creating View
            TView view = (TView)Activator.CreateInstance(typeof(TView));
            
            //Creating ViewModel by its constructor parameters
            Type viewModelType = typeof(TViewModel);
            // Only the first public constructor that reflection returns is used, and a view model
            // with no public constructor throws IndexOutOfRangeException here.
            var viewModelParams = viewModelType.GetConstructors()[0].GetParameters();

            var viewModelConstructorParamInstances = new object[viewModelParams.Length];

            for (int i = 0; i < viewModelParams.Length; i++)
            {
                // Each parameter is resolved by its declared type in order, so an unregistered
                // dependency makes Resolve throw and the view is never cached.
                viewModelConstructorParamInstances[i] = _container.Resolve(viewModelParams[i].ParameterType);
            }

            object viewModel = null;
            // With no parameters the parameterless overload is used; both branches produce a view
            // model that is then set as the view's DataContext.
            if (viewModelConstructorParamInstances.Length > 0)
                viewModel = Activator.CreateInstance(viewModelType, viewModelConstructorParamInstances);
            else
                viewModel = Activator.CreateInstance(viewModelType);

            //Assigning result DataContext
            view.DataContext = viewModel;

            return view;
        }

        private void WindowClosing(object sender, CancelEventArgs e)
        {
            // Cancelling the close keeps the window alive for GetWindow, and minimizing it
            // triggers Window_StateChanged, which removes it from the taskbar.
            e.Cancel = true;
            var window = sender as Window;
            if(window != null)
            {
                window.WindowState = WindowState.Minimized;
            }
        }
    }
}
