// Stand-in for the device's Pocket Outlook contact store (Microsoft.WindowsMobile.PocketOutlook),
// which can't be had off the device. It holds only what ContactMp3 calls. The store is the text
// file contacts.txt beside this dll, one contact a line, the fields FileAs, Categories, RingTone
// and Email3Address separated by tabs, Categories as the device writes them ("Work, Family");
// a line that starts with '#' is a comment.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.WindowsMobile.PocketOutlook
{
    public class OutlookSession
    {
        public ContactFolder Contacts { get; } = new ContactFolder();
    }

    public class ContactFolder
    {
        public ContactCollection Items { get; } = new ContactCollection();
    }

    /// <summary>
    /// Reads the store once, so the same index gives the same Contact during a run.
    /// </summary>
    public class ContactCollection : IEnumerable
    {
        internal static readonly string StorePath = Path.Combine(Path.GetDirectoryName(typeof(ContactCollection).Assembly.Location), "contacts.txt");
        private readonly List<Contact> contacts = new List<Contact>();

        internal ContactCollection()
        {
            string[] lines = File.ReadAllLines(StorePath);
            for (int i = 0; i < lines.Length; i++)
            {
                if (!lines[i].StartsWith("#")) contacts.Add(new Contact(i, lines[i].Split('\t')));
            }
        }

        public int Count
        {
            get { return contacts.Count; }
        }

        public Contact this[int index]
        {
            get { return contacts[index]; }
        }

        public IEnumerator GetEnumerator()
        {
            return contacts.GetEnumerator();
        }
    }

    public class Contact
    {
        private readonly int line;

        internal Contact(int line, string[] fields)
        {
            this.line = line;
            FileAs = Field(fields, 0);
            Categories = Field(fields, 1);
            RingTone = Field(fields, 2);
            Email3Address = Field(fields, 3);
        }

        public string FileAs { get; set; }
        public string Categories { get; set; }
        public string RingTone { get; set; }
        public string Email3Address { get; set; }

        /// <summary>
        /// Writes this contact back to its line of the store.
        /// </summary>
        public void Update()
        {
            string[] lines = File.ReadAllLines(ContactCollection.StorePath);
            lines[line] = String.Join("\t", FileAs, Categories, RingTone, Email3Address);
            File.WriteAllLines(ContactCollection.StorePath, lines);
        }

        private static string Field(string[] fields, int index)
        {
            return index < fields.Length ? fields[index] : "";
        }
    }
}
