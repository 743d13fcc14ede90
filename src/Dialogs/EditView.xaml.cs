/*
 * Filters keystrokes in the edit-contact form's name box. The typed text is appended to the
 * current text, and the input is cancelled when the result is more than 25 letters, whitespace or
 * 0 characters.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TestAddresser.Dialogs
{
    /// <summary>
    /// Interaction logic for EditView.xaml
    /// </summary>
    public partial class EditView : UserControl
    {
        private const string NamePattern = @"^[a-zA-Z\s0]{0,25}$";

        public EditView()
        {
            InitializeComponent();
        }

        private void OnPreviewName(object sender, TextCompositionEventArgs e)
        {
            var test = ((TextBox)sender).Text + e.Text;

            if (!Regex.IsMatch(test, NamePattern))
            {
                e.Handled = true;
            }
        }
    }
}
