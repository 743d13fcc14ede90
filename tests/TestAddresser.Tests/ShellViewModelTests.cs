/*
 * Tests the shell view model's contact list: seeding, export to a text file, sorting by a column
 * name, editing through a dialog, and deleting. UserAtDialog takes the window manager's place, so
 * no window opens, and null is passed where a test opens no dialog. Each test builds a new shell,
 * so each starts from the same two seeded contacts.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using Caliburn.Micro;
using TestAddresser.Dialogs;
using Xunit;

namespace TestAddresser.Tests
{
    public class ShellViewModelTests
    {
        /// <summary>
        /// Plays the user in the Edit dialog: types into its copy of the contact, then answers.
        /// </summary>
        private sealed class UserAtDialog : IWindowManager
        {
            private readonly bool? _answer;
            private readonly Action<Contact> _typing;

            public UserAtDialog(bool? answer, Action<Contact> typing)
            {
                _answer = answer;
                _typing = typing;
            }

            public bool? ShowDialog(object rootModel)
            {
                // The typing changes the dialog's contact before the answer is returned, so the
                // shell sees an edited contact whether the answer is OK or Cancel.
                _typing(((EditViewModel)rootModel).Contact);
                return _answer;
            }
        }

        [Fact]
        public void ListsSeededContactsByName()
        {
            // Null window manager, because listing opens no dialog.
            var shell = new ShellViewModel(null);

            Assert.Equal(new[] { "Jane Doe", "John Doe" }, shell.Contacts.Select(x => x.Name));
        }

        [Fact]
        public void ExportWritesOneLinePerContactInSortOrder()
        {
            // The export goes to a path relative to the test's working directory, and the same
            // relative name reads it back.
            new ShellViewModel(null).OnExport();

            Assert.Equal(new[]
            {
                "Jane Doe;Cupertino;Jane.Doe@mail.example;+32600000002;Works for Apple",
                "John Doe;Redmond;John.Doe@mail.example;+34600000001;Works for Microsoft"
            }, File.ReadAllLines("Exported_contacts.txt"));
        }

        [Fact]
        public void SortOrdersByTheClickedColumn()
        {
            // After the edit John's e-mail comes first and his phone number last.
            var shell = new ShellViewModel(new UserAtDialog(true, x => x.Email = "Aaron@mail.example"));
            shell.SelectedContact = shell.Contacts.Single(x => x.Name == "John Doe");
            shell.OnEdit();

            // Phone numbers compare as text, and "+32600000002" sorts before "+34600000001", so
            // Jane stays first.
            shell.OnSort("Phone number");
            Assert.Equal(new[] { "Jane Doe", "John Doe" }, shell.Contacts.Select(x => x.Name));
            shell.OnSort("Email");
            Assert.Equal(new[] { "John Doe", "Jane Doe" }, shell.Contacts.Select(x => x.Name));
            // An unknown column name must leave the last order in place.
            shell.OnSort("Unknown");
            Assert.Equal(new[] { "John Doe", "Jane Doe" }, shell.Contacts.Select(x => x.Name));
        }

        [Fact]
        public void EditReplacesTheContactOnlyOnOk()
        {
            foreach (var answer in new[] { true, false })
            {
                var shell = new ShellViewModel(new UserAtDialog(answer, x => x.Comments = "Moved to Lisbon"));
                var jane = shell.Contacts.Single(x => x.Name == "Jane Doe");
                shell.SelectedContact = jane;
                shell.OnEdit();

                Assert.Equal(new[] { "Jane Doe", "John Doe" }, shell.Contacts.Select(x => x.Name));
                // First() is Jane, because the list stays in name order.
                Assert.Equal(answer ? "Moved to Lisbon" : "Works for Apple", shell.Contacts.First().Comments);
                // On OK the list holds a new object in place of the original, so Contains is false
                // exactly when the answer is true.
                Assert.Equal(answer, !shell.Contacts.Contains(jane));
            }

            // With nothing selected there is nothing to edit: no dialog, and the list stays.
            var unselected = new ShellViewModel(new UserAtDialog(true, x => x.Comments = "Moved to Lisbon"));
            unselected.OnEdit();
            Assert.Equal(new[] { "Works for Apple", "Works for Microsoft" }, unselected.Contacts.Select(x => x.Comments));
        }

        [Fact]
        public void DeleteRemovesTheSelectedContactOnly()
        {
            var shell = new ShellViewModel(null);
            // Add names MessageBox, which does not run here, so the list grows past five directly.
            var contacts = (ObservableCollection<Contact>)typeof(ShellViewModel)
                .GetField("_contacts", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(shell);
            // Contacts is expected to present these by name, so they interleave with John Doe
            // around the deleted Jane.
            foreach (var name in new[] { "Ann", "Bob", "Max", "Zoe" })
                contacts.Add(new Contact { Name = name });

            shell.SelectedContact = shell.Contacts.Single(x => x.Name == "Jane Doe");
            shell.OnDelete();

            Assert.Equal(new[] { "Ann", "Bob", "John Doe", "Max", "Zoe" }, shell.Contacts.Select(x => x.Name));
        }
    }
}
