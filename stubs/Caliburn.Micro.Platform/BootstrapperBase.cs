// Stand-in for Caliburn.Micro's WPF package, which no registry here serves: configures the
// program's container, hands it to IoC and shows the root view on startup.
using System;
using System.Collections.Generic;
using System.Windows;

namespace Caliburn.Micro
{
    public abstract class BootstrapperBase
    {
        private readonly bool useApplication;

        protected BootstrapperBase(bool useApplication)
        {
            this.useApplication = useApplication;
        }

        public void Initialize()
        {
            PlatformProvider.Current = new WpfPlatformProvider();
            Configure();
            IoC.GetInstance = GetInstance;
            IoC.GetAllInstances = GetAllInstances;
            IoC.BuildUp = BuildUp;

            if (useApplication)
                Application.Current.Startup += OnStartup;
        }

        protected abstract void Configure();

        protected abstract object GetInstance(Type service, string key);

        protected abstract IEnumerable<object> GetAllInstances(Type service);

        protected abstract void BuildUp(object instance);

        protected abstract void OnStartup(object sender, StartupEventArgs e);

        protected void DisplayRootViewFor<TViewModel>() =>
            WindowManager.CreateWindow(GetInstance(typeof(TViewModel), null)).Show();
    }
}
