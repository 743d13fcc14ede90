/*
 * Filters keystrokes in the add-contact form's name and phone boxes. Each preview handler builds
 * the text the box would hold after the input and cancels the input when that text breaks the
 * field's pattern.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TestAddresser.Dialogs
{
    /// <summary>
    /// Interaction logic for AddView.xaml
    /// </summary>
    public partial class AddView : UserControl
    {
        /// <summary>
        /// Phone: up to 12 digits, whitespace or plus signs. Name: up to 25 letters, whitespace or
        /// the character 0.
        /// </summary>
        private const string PhonenumberPattern = @"^[\d\s+]{0,12}$";
        private const string NamePattern = @"^[a-zA-Z\s0]{0,25}$";

        public AddView()
        {
            InitializeComponent();
        }

        private void OnPreviewName(object sender, TextCompositionEventArgs e)
        {
            var test = ((TextBox) sender).Text + e.Text;

            if (!Regex.IsMatch(test, NamePattern))
            {
                // Marking the event handled keeps the character out of the box: "Ann" plus "7"
                // fails the name pattern, so the 7 is dropped.
                e.Handled = true;
            }
        }

        private void OnPreviewPhonenumber(object sender, TextCompositionEventArgs e) 
        {
            var test = ((TextBox)sender).Text + e.Text;

            if(!Regex.IsMatch(test, PhonenumberPattern))
            {
                e.Handled = true;
            }
        }
    }
}
