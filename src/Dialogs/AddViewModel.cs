/*
 * Backs the add-contact dialog, which edits a new blank Contact. Ok closes the dialog with a true
 * result only when validation passes and shows a message box otherwise; Cancel closes with false.
 * The caller reads Contact after a true result.
 */
using System;
using Caliburn.Micro;
using System.Windows;
using System.Text.RegularExpressions;

namespace TestAddresser.Dialogs
{
    internal sealed class AddViewModel : Screen
    {
        public AddViewModel()
        {
            DisplayName = "Add contact";
            Contact = new Contact();
        }

        public Contact Contact { get; set; }

        /// <summary>
        /// On failure the dialog stays open, so the user can correct the fields.
        /// </summary>
        public void Ok()
        {
            if(IsValid())
                TryCloseAsync(true);
        }

        private bool IsValid()
        {
            // Each failing check overwrites the message, so only the last failure is reported:
            // with a blank name and a blank phone number, the user sees the phone message.
            string validationMessage = string.Empty;

            if (Contact.Name.Trim().Length == 0) validationMessage = "Contact name is mandatory";
            if (Contact.Name.Length == 0) validationMessage = "Contact name is mandatory";
            if (!IsValidEmail(Contact.Email)) validationMessage = "Contact email is not valid";
            if (Contact.Phonenumber.Trim().Length == 0) validationMessage = "Contact phone number is mandatory";

            if (!string.IsNullOrEmpty(validationMessage))
            {
                MessageBox.Show(validationMessage, "Validation error", MessageBoxButton.OK, MessageBoxImage.Hand);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Blank input is accepted because the e-mail field is optional. Anything else must match
        /// the pattern, ending in either a domain of 2 or more letters or a dotted-quad address.
        /// </summary>
        private bool IsValidEmail(string email)
        {
            // Trimming first makes whitespace-only input count as blank.
            if (string.IsNullOrEmpty(email.Trim())) 
                return true;

            return Regex.IsMatch(email, @"^[\w!#$%&'*+\-/=?\^_`{|}~]+(\.[\w!#$%&'*+\-/=?\^_`{|}~]+)*@((([\-\w]+\.)+[a-zA-Z]{2,})|(([0-9]{1,3}\.){3}[0-9]{1,3}))$");
        }

        public void Cancel()
        {
            TryCloseAsync(false);
        }
    }
}
