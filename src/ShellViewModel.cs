/*
 * Main window model holding the contact list. Add and Edit open dialogs through the injected
 * window manager and apply the dialog's Contact on a true result. Delete, Sort and Export work on
 * the list directly. Contacts is rebuilt and sorted on every read, so each change raises a
 * property change on Contacts to make bindings fetch a fresh sorted copy.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using TestAddresser.Dialogs;

namespace TestAddresser
{
    internal sealed class ShellViewModel : Screen
    {
        IWindowManager _windowManager;

        public ShellViewModel(IWindowManager windowManager)
        {
            DisplayName = "Addresser";
            _windowManager = windowManager;
        }

        /// <summary>
        /// Backing list, seeded with two sample contacts; the methods below change this list, not
        /// the copies that Contacts returns.
        /// </summary>
        private readonly ObservableCollection<Contact> _contacts = new ObservableCollection<Contact>
        {
            new Contact
            {
                Name = "John Doe",
                Address = "Redmond",
                Email = "John.Doe@mail.example",
                Phonenumber = "+34600000001",
                Comments = "Works for Microsoft"
            },
            new Contact
            {
                Name = "Jane Doe",
                Address = "Cupertino",
                Email = "Jane.Doe@mail.example",
                Phonenumber = "+32600000002",
                Comments = "Works for Apple"
            },
        };

        /// <summary>
        /// Sort key that Contacts uses; it starts on Name and OnSort replaces it.
        /// </summary>
        private Func<Contact, string> _sortSelector = x => x.Name;

        public Contact SelectedContact { get; set; }

        public void OnAdd()
        {
            var model = new AddViewModel();
            var result = _windowManager.ShowDialog(model);

            if (result == true)
            {
                // A contact whose name and phone number both match an existing one is rejected
                // with a message and not added.
                if (_contacts.Any(x => x.Name == model.Contact.Name && x.Phonenumber == model.Contact.Phonenumber))
                {
                    MessageBox.Show("Internal error occurred");
                }
                else
                {
                    _contacts.Add(model.Contact);

                    NotifyOfPropertyChange(() => Contacts);
                }
            }
        }

        public void OnEdit()
        {
            if (SelectedContact == null) return;

            var model = new EditViewModel(SelectedContact);
            var result = _windowManager.ShowDialog(model);

            if (result == true)
            {
                // Replacing the item instead of updating it is enough, because Contacts re-sorts
                // on every read and list position does not matter.
                _contacts.Remove(SelectedContact);
                _contacts.Add(model.Contact);
                NotifyOfPropertyChange(() => Contacts);
            }
        }

        public void OnDelete()
        {
            // If SelectedContact is not in the list, Remove returns false and nothing changes, but
            // the refresh still fires.
            _contacts.Remove(SelectedContact);

            NotifyOfPropertyChange(() => Contacts);
        }

        public void OnExport()
        {
            // The path is relative, so the file lands in the current working directory and is
            // overwritten each time. The lines follow the current sort order because they come
            // through Contacts.
            File.WriteAllLines("Exported_contacts.txt", GetAllContactLines());
        }

        public void OnSort(string field)
        {
            // An unrecognised field keeps the previous selector but still refreshes the list.
            switch (field)
            {
                case "Name":
                    _sortSelector = x => x.Name;
                    break;
                case "Address":
                    _sortSelector = x => x.Address;
                    break;
                case "Email":
                    _sortSelector = x => x.Email;
                    break;
                case "Phone number":
                    _sortSelector = x => x.Phonenumber;
                    break;
                case "Comments":
                    _sortSelector = x => x.Comments;
                    break;
            }

            NotifyOfPropertyChange(() => Contacts);
        }

        private IEnumerable<string> GetAllContactLines()
        {
            return Contacts.Select(FormatContactLine);
        }

        /// <summary>
        /// Fields are joined with semicolons in a fixed order: a contact with name A, address B and
        /// empty other fields gives "A;B;;;".
        /// </summary>
        private string FormatContactLine(Contact contact) => $"{contact.Name};{contact.Address};{contact.Email};{contact.Phonenumber};{contact.Comments}";

        public ObservableCollection<Contact> Contacts
        {
            get
            {
                return new ObservableCollection<Contact>(_contacts.OrderBy(_sortSelector));
            }
        }
    }
}
