// Stand-in for Caliburn.Micro's WPF package, which no registry here serves: the attached
// Message.Attach property in the two forms that the views use, and the xmlns of the cal: prefix.
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.caliburnproject.org", "Caliburn.Micro")]

namespace Caliburn.Micro
{
    /// <summary>
    /// "OnAdd" calls that method on Click; "[Event Click] = [Action OnSort('Name')]" calls that
    /// method with the quoted text when that event fires. The method is looked up on the
    /// element's DataContext.
    /// </summary>
    public static class Message
    {
        public static readonly DependencyProperty AttachProperty = DependencyProperty.RegisterAttached(
            "Attach", typeof(string), typeof(Message), new PropertyMetadata(null, OnAttachChanged));

        public static string GetAttach(DependencyObject element) => (string)element.GetValue(AttachProperty);

        public static void SetAttach(DependencyObject element, string value) => element.SetValue(AttachProperty, value);

        private static void OnAttachChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            var text = ((string)e.NewValue).Trim();
            var match = Regex.Match(text, @"^\[Event (\w+)\]\s*=\s*\[Action (\w+)\('(.*)'\)\]$");
            var eventName = match.Success ? match.Groups[1].Value : "Click";
            var methodName = match.Success ? match.Groups[2].Value : text;
            var arguments = match.Success ? new object[] { match.Groups[3].Value } : new object[0];

            RoutedEventHandler handler = (sender, args) =>
            {
                var target = ((FrameworkElement)sender).DataContext;
                target.GetType().GetMethod(methodName).Invoke(target, arguments);
            };
            element.GetType().GetEvent(eventName).AddEventHandler(element, handler);
        }
    }
}
