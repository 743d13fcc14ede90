using System.Windows;
using System.Windows.Controls;

namespace TestAddresser
{
    /// <summary>
    /// Interaction logic for ShellView.xaml
    /// </summary>
    public partial class ShellView : Window
    {
        /// <summary>
        /// The window content is defined in XAML. Binding is done by Caliburn.Micro naming
        /// conventions.
        /// </summary>
        public ShellView()
        {
            InitializeComponent();
        }
    }
}
