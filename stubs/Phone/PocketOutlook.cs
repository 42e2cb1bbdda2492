// Stand-in for the phone's Microsoft.WindowsMobile.PocketOutlook (a device, not rebuilt here).
// The contacts are kept for the life of the process; each one added is printed.
using System;
using System.Collections;
using System.ComponentModel;

namespace Microsoft.WindowsMobile.PocketOutlook
{
    public class Contact
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string HomeAddressCity { get; set; }
        public string HomeAddressStreet { get; set; }
        public string HomeAddressState { get; set; }
        public string HomeAddressPostalCode { get; set; }
        public string Body { get; set; }
    }

    public class ContactCollection
    {
        private ArrayList contacts = new ArrayList();

        // Index of the first contact whose property equals the value, or -1.
        public int Find(PropertyDescriptor property, object value)
        {
            for (int i = 0; i < contacts.Count; i++)
            {
                if (object.Equals(property.GetValue(contacts[i]), value))
                {
                    return i;
                }
            }
            return -1;
        }

        public void Add(Contact contact)
        {
            contacts.Add(contact);
            Console.WriteLine("Contact added: " + contact.FirstName + " " + contact.LastName + ", " + contact.MobileTelephoneNumber);
        }
    }

    public class ContactFolder
    {
        private ContactCollection items = new ContactCollection();

        public ContactCollection Items { get { return items; } }
    }

    public class OutlookSession : IDisposable
    {
        private static ContactFolder contacts = new ContactFolder();

        public ContactFolder Contacts { get { return contacts; } }

        public void Dispose() { }
    }
}
