// Stand-in for Caliburn.Micro's WPF package, which no registry here serves: the platform
// provider that closes a dialog with its result on the application's dispatcher.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Caliburn.Micro
{
    public class WpfPlatformProvider : DefaultPlatformProvider
    {
        /// <summary>
        /// Core's default runs the action on a pool thread, where a window cannot be touched.
        /// </summary>
        public override Task OnUIThreadAsync(Func<Task> action) =>
            Application.Current.Dispatcher.InvokeAsync(action).Task.Unwrap();

        /// <summary>
        /// Setting DialogResult closes a window shown by ShowDialog, which then returns it.
        /// </summary>
        public override Func<CancellationToken, Task> GetViewCloseAction(object viewModel, ICollection<object> views, bool? dialogResult) =>
            cancellationToken =>
            {
                foreach (var window in views.OfType<Window>())
                    window.DialogResult = dialogResult;

                return Task.CompletedTask;
            };
    }
}
