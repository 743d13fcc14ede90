namespace TestAddresser
{
    /// <summary>
    /// One entry of the contact list. Every field starts empty, so the dialogs can trim it before
    /// anything is typed.
    /// </summary>
    internal sealed class Contact
    {
        public string Name { get; set; } = string.Empty;

        public string Address { get; set; } = string.Empty;

        public string Email { get; set; } = string.Empty;

        public string Phonenumber { get; set; } = string.Empty;

        public string Comments { get; set; } = string.Empty;
    }
}
