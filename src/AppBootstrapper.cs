/*
 * Starts the app with Caliburn.Micro. A SimpleContainer holds one shared window manager and one
 * event aggregator, and builds a fresh ShellViewModel per request. The framework's service lookups
 * go to that container, and ShellViewModel opens as the main window at startup.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace TestAddresser
{
    using Caliburn.Micro;

    class AppBootstrapper : BootstrapperBase
    {
        private SimpleContainer container;

        public AppBootstrapper()
            : base(true)
        {
            // Initialize runs Configure, so the container exists before any lookup below uses it.
            Initialize();
        }

        protected override void Configure()
        {
            container = new SimpleContainer();

            container.Singleton<IWindowManager, WindowManager>();
            container.Singleton<IEventAggregator, EventAggregator>();

            container.PerRequest<ShellViewModel>();
        }

        protected override object GetInstance(Type service, string key)
        {
            var instance = container.GetInstance(service, key);

            if (instance != null)
                return instance;

            // A failed lookup throws here instead of returning null, so a missing registration
            // fails at the point it is resolved.
            throw new InvalidOperationException("Could not locate any instances.");
        }

        protected override IEnumerable<object> GetAllInstances(Type service)
        {
            return container.GetAllInstances(service);
        }

        protected override void BuildUp(object instance)
        {
            container.BuildUp(instance);
        }

        protected override void OnStartup(object sender, StartupEventArgs e)
        {
            DisplayRootViewFor<ShellViewModel>();
        }
    }
}
