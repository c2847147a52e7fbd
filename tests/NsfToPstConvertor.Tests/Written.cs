using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using MimeKit;

namespace NsfToPstConvertor.Tests
{
    // Reads back what an export wrote.
    internal static class Written
    {
        // A folder of the PST stand-in's file, by the names on its path from the root.
        public static XElement PstFolder(string pst, params string[] path)
        {
            XElement folder = XDocument.Load(pst).Root.Element("folder");
            foreach (string name in path) folder = folder.Elements("folder").Single(f => (string)f.Attribute("name") == name);
            return folder;
        }

        public static string[] SubFolders(XElement folder)
        {
            return folder.Elements("folder").Select(f => (string)f.Attribute("name")).ToArray();
        }

        public static MimeMessage[] Mails(XElement folder)
        {
            return folder.Elements("message").Select(m => MimeMessage.Load(new MemoryStream(Encoding.UTF8.GetBytes(m.Value)))).ToArray();
        }

        public static MimeMessage[] Mbox(string path)
        {
            using (FileStream file = File.OpenRead(path))
            {
                var parser = new MimeParser(file, MimeFormat.Mbox);
                var messages = new System.Collections.Generic.List<MimeMessage>();
                while (!parser.IsEndOfStream) messages.Add(parser.ParseMessage());
                return messages.ToArray();
            }
        }

        // The file names in a folder, sorted.
        public static string[] Files(string folder)
        {
            return Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n, System.StringComparer.Ordinal).ToArray();
        }

        public static string Attachment(MimeMessage message)
        {
            return Attachments(message).Single();
        }

        // Each attachment as its file name and text, with the line endings of the MIME file.
        public static string[] Attachments(MimeMessage message)
        {
            return message.Attachments.Cast<MimePart>().Select(part =>
            {
                using (var content = new MemoryStream())
                {
                    part.Content.DecodeTo(content);
                    return part.FileName + ": " + Encoding.UTF8.GetString(content.ToArray());
                }
            }).ToArray();
        }
    }
}
