// Stand-in for Caliburn.Micro's WPF package, which no registry here serves: finds a view model's
// view by name, binds it by the names of its elements and shows it in a window.
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace Caliburn.Micro
{
    public interface IWindowManager
    {
        bool? ShowDialog(object rootModel);
    }

    public class WindowManager : IWindowManager
    {
        public bool? ShowDialog(object rootModel) => CreateWindow(rootModel).ShowDialog();

        /// <summary>
        /// The view is the type named as the view model with ViewModel replaced by View, in the
        /// view model's assembly. A view that is not a Window is wrapped in one, owned by the main
        /// window.
        /// </summary>
        internal static Window CreateWindow(object rootModel)
        {
            var modelType = rootModel.GetType();
            var view = (FrameworkElement)System.Activator.CreateInstance(modelType.Assembly.GetType(modelType.FullName.Replace("ViewModel", "View")));
            var window = view as Window ?? new Window
            {
                Content = view,
                SizeToContent = SizeToContent.WidthAndHeight,
                Owner = Application.Current.MainWindow
            };

            window.DataContext = rootModel;
            if (string.IsNullOrEmpty(window.Title))
                window.SetBinding(Window.TitleProperty, "DisplayName");

            BindByName(view, rootModel);
            (rootModel as IViewAware)?.AttachView(window, null);

            return window;
        }

        /// <summary>
        /// A Button named as a method of the model calls it on Click; an ItemsControl named as a
        /// property of the model shows it as its items.
        /// </summary>
        private static void BindByName(object element, object rootModel)
        {
            if (element is Button button && rootModel.GetType().GetMethod(button.Name) is MethodInfo method)
                button.Click += (sender, e) => method.Invoke(rootModel, null);
            else if (element is ItemsControl items && rootModel.GetType().GetProperty(items.Name) != null)
                items.SetBinding(ItemsControl.ItemsSourceProperty, items.Name);

            if (element is DependencyObject parent)
                foreach (var child in LogicalTreeHelper.GetChildren(parent))
                    BindByName(child, rootModel);
        }
    }
}
