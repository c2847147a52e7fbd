// Plain stand-in for Aspose.Email's PST storage, which needs a paid licence; no served package
// writes the real PST format. The "PST" file is plain XML, written when the storage is disposed:
//   <pst version="Unicode">
//     <folder name="Top of Personal Folders">
//       <folder name="Inbox"><message>MIME text</message></folder>
//       <folder name="Contacts" kind="Contacts"><contact><NameInfo><DisplayName>..</DisplayName></NameInfo>..</contact></folder>
//       <folder name="Calander" kind="Appointments"><appointment><StartDate>..</StartDate>..</appointment></folder>
//     </folder>
//   </pst>
// Contacts and calendar items keep the fields that were set when they were added.
using System;
using System.Linq;
using System.Xml.Linq;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
    public enum FileFormatVersion { Unicode }

    public enum StandardIpmFolder { Contacts, Appointments }

    public class PersonalStorage : IDisposable
    {
        private readonly string path;
        private readonly XDocument document;

        private PersonalStorage(string path, XDocument document)
        {
            this.path = path;
            this.document = document;
            RootFolder = new FolderInfo(document.Root.Element("folder"));
        }

        public FolderInfo RootFolder { get; }

        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            return new PersonalStorage(path, new XDocument(new XElement("pst", new XAttribute("version", version),
                new XElement("folder", new XAttribute("name", "Top of Personal Folders")))));
        }

        public static PersonalStorage FromFile(string path)
        {
            return new PersonalStorage(path, XDocument.Load(path));
        }

        public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder kind)
        {
            FolderInfo folder = RootFolder.AddSubFolder(name);
            folder.Element.SetAttributeValue("kind", kind);
            return folder;
        }

        public void Dispose()
        {
            document.Save(path);
        }
    }

    public class FolderInfo
    {
        internal FolderInfo(XElement element)
        {
            Element = element;
        }

        internal XElement Element { get; }

        public string DisplayName { get { return (string)Element.Attribute("name"); } }
        public int ContentCount { get { return Element.Elements().Count(e => e.Name != "folder"); } }
        public bool HasSubFolders { get { return Element.Elements("folder").Any(); } }

        public FolderInfo[] GetSubFolders()
        {
            return Element.Elements("folder").Select(f => new FolderInfo(f)).ToArray();
        }

        public FolderInfo GetSubFolder(string name)
        {
            return GetSubFolders().FirstOrDefault(f => f.DisplayName == name);
        }

        public FolderInfo AddSubFolder(string name)
        {
            var folder = new XElement("folder", new XAttribute("name", name));
            Element.Add(folder);
            return new FolderInfo(folder);
        }

        public string RetrieveFullPath()
        {
            return string.Join("\\", Element.AncestorsAndSelf("folder").Reverse().Select(f => (string)f.Attribute("name")));
        }

        public void AddMessage(MapiMessage message)
        {
            Element.Add(new XElement("message", message.Mime));
        }

        public void AddMapiMessageItem(MapiContact contact)
        {
            Element.Add(Fields("contact", contact));
        }

        public void AddMapiMessageItem(MapiCalendar calendar)
        {
            Element.Add(Fields("appointment", calendar));
        }

        // The item's fields as they are now: the program reuses one calendar item for several
        // occurrences.
        private static XElement Fields(string name, object item)
        {
            var element = new XElement(name);
            foreach (var property in item.GetType().GetProperties())
            {
                object value = property.GetValue(item, null);
                if (value is string || value is DateTime) element.Add(new XElement(property.Name, value));
                else if (value != null)
                {
                    XElement fields = Fields(property.Name, value);
                    if (fields.HasElements) element.Add(fields);
                }
            }
            return element;
        }
    }
}
