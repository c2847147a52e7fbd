// Stand-in for the Notes client's Domino COM classes, which need the Notes client on the machine.
// It holds only the members that ConvertForm calls, and reads the database from a plain XML file
// at the path given to GetDatabase (the README documents the format):
//   <database>
//     <view name="($Inbox)" folder="true" calendar="false">
//       <document>
//         <item name="Subject">Hello</item>                        one value
//         <item name="SendTo"><value>a</value><value>b</value></item>  several values
//         <richtext name="Body">Text<attachment name="a.txt">BASE64</attachment></richtext>
//       </document>
//     </view>
//   </database>
// Every attachment, in a rich-text item or directly in the document, also gives the document an
// ATTACHMENT item named $FILE whose first value is the file's name, as Notes does.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Domino
{
    public enum IT_TYPE { TEXT, RICHTEXT, ATTACHMENT }

    public class NotesSession
    {
        public void Initialize(string password) { }

        public NotesDatabase GetDatabase(string server, string path, bool createOnFail)
        {
            return new NotesDatabase(path, XDocument.Load(path).Root);
        }
    }

    public class NotesDatabase
    {
        private readonly NotesView[] views;

        internal NotesDatabase(string path, XElement root)
        {
            FileName = Path.GetFileName(path);
            views = root.Elements("view").Select(v => new NotesView(v)).ToArray();
        }

        public string FileName { get; }

        public object Views { get { return views; } }

        public NotesView GetView(string name)
        {
            return views.FirstOrDefault(v => v.Name == name);
        }
    }

    public class NotesView
    {
        private readonly NotesDocument[] documents;

        internal NotesView(XElement view)
        {
            Name = (string)view.Attribute("name");
            IsFolder = (bool?)view.Attribute("folder") ?? false;
            IsCalendar = (bool?)view.Attribute("calendar") ?? false;
            documents = view.Elements("document").Select(d => new NotesDocument(d)).ToArray();
        }

        public string Name { get; }
        public bool IsFolder { get; }
        public bool IsCalendar { get; }
        public int EntryCount { get { return documents.Length; } }

        public NotesViewNavigator CreateViewNav()
        {
            return new NotesViewNavigator(documents);
        }
    }

    public class NotesViewNavigator
    {
        private readonly NotesDocument[] documents;

        internal NotesViewNavigator(NotesDocument[] documents)
        {
            this.documents = documents;
        }

        public NotesViewEntry GetFirstDocument()
        {
            return Entry(0);
        }

        public NotesViewEntry GetNextDocument(NotesViewEntry entry)
        {
            return Entry(entry.Position + 1);
        }

        private NotesViewEntry Entry(int position)
        {
            return position < documents.Length ? new NotesViewEntry(position, documents[position]) : null;
        }
    }

    public class NotesViewEntry
    {
        internal NotesViewEntry(int position, NotesDocument document)
        {
            Position = position;
            Document = document;
        }

        internal int Position { get; }
        public NotesDocument Document { get; }
    }

    public class NotesDocument
    {
        private readonly NotesItem[] items;
        private readonly NotesEmbeddedObject[] attachments;

        internal NotesDocument(XElement document)
        {
            attachments = document.Descendants("attachment").Select(a => new NotesEmbeddedObject(a)).ToArray();
            items = document.Elements().Where(e => e.Name != "attachment").Select(e => e.Name == "richtext" ? new NotesRichTextItem(e) : new NotesItem(e))
                .Concat(attachments.Select(a => new NotesItem("$FILE", IT_TYPE.ATTACHMENT, new object[] { a.Name }))).ToArray();
        }

        public object Items { get { return items; } }

        public NotesItem GetFirstItem(string name)
        {
            return items.FirstOrDefault(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public NotesEmbeddedObject GetAttachment(string fileName)
        {
            return attachments.FirstOrDefault(a => a.Name == fileName);
        }
    }

    public class NotesItem
    {
        internal NotesItem(string name, IT_TYPE type, object[] values)
        {
            Name = name;
            this.type = type;
            Values = values;
        }

        internal NotesItem(XElement item)
            : this((string)item.Attribute("name"), IT_TYPE.TEXT, item.Elements("value").Any()
                  ? item.Elements("value").Select(v => (object)v.Value).ToArray()
                  : new object[] { string.Concat(item.Nodes().OfType<XText>().Select(t => t.Value)) })
        {
        }

        public string Name { get; }
        public IT_TYPE type { get; protected set; }
        public object Values { get; }
        public string Text { get { return string.Join(";", (object[])Values); } }
    }

    public class NotesRichTextItem : NotesItem
    {
        internal NotesRichTextItem(XElement item) : base(item)
        {
            type = IT_TYPE.RICHTEXT;
            EmbeddedObjects = item.Elements("attachment").Select(a => (object)new NotesEmbeddedObject(a)).ToArray();
        }

        public object EmbeddedObjects { get; }
    }

    public class NotesEmbeddedObject
    {
        private readonly byte[] content;

        internal NotesEmbeddedObject(XElement attachment)
        {
            Name = (string)attachment.Attribute("name");
            content = Convert.FromBase64String(attachment.Value);
        }

        public string Name { get; }

        public void ExtractFile(string path)
        {
            File.WriteAllBytes(path, content);
        }
    }
}
