/*
 * Backs the edit-contact dialog, which works on a field-by-field copy of the given contact.
 * Changes reach the list only if the caller acts on a true result. Ok checks the name and e-mail
 * but not the phone number, and Cancel closes with false.
 */
using System;
using Caliburn.Micro;
using System.Windows;
using System.Text.RegularExpressions;

namespace TestAddresser.Dialogs
{
    internal sealed class EditViewModel : Screen
    {
        public EditViewModel(Contact contact)
        {
            DisplayName = "Edit contact";
            // Copying the fields, not keeping the reference, means a cancelled edit leaves the
            // contact shown in the list unchanged.
            Contact = new Contact
            {
                Name = contact.Name,
                Address = contact.Address,
                Email = contact.Email,
                Phonenumber = contact.Phonenumber,
                Comments = contact.Comments
            };
        }

        public Contact Contact { get; set; }

        public void Ok()
        {
            if(IsValid())
                TryCloseAsync(true);
        }

        private bool IsValid()
        {
            // As in the add dialog, a later failing check overwrites an earlier message, so only
            // the last failure is shown.
            string validationMessage = string.Empty;

            if (Contact.Name.Trim().Length == 0) validationMessage = "Contact name is mandatory";
            if (Contact.Name.Length == 0) validationMessage = "Contact name is mandatory";
            if (!IsValidEmail(Contact.Email)) validationMessage = "Contact email is not valid";

            if (!string.IsNullOrEmpty(validationMessage))
            {
                MessageBox.Show(validationMessage, "Validation error", MessageBoxButton.OK, MessageBoxImage.Hand);

                return false;
            }

            return true;
        }

        private bool IsValidEmail(string email)
        {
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
