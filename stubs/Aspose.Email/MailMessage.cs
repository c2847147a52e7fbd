// Replacement for Aspose.Email's mail message, which needs a paid licence. It holds only the members
// that ConvertForm calls and hands the work on to MimeKit (MIME) and MsgKit (Outlook .msg).
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using MimeKit;

namespace Aspose.Email
{
    public class MailMessage
    {
        private InternetAddressList to, cc, bcc;
        private MailboxAddress from, sender;

        // Address lists are assigned as one string; Notes joins several addresses with ";".
        public string To { get { return to?.ToString(); } set { to = ParseList(value); } }
        public string CC { get { return cc?.ToString(); } set { cc = ParseList(value); } }
        public string Bcc { get { return bcc?.ToString(); } set { bcc = ParseList(value); } }
        // A value that is no mail address throws, as MimeKit does when it parses it.
        public string From { get { return from?.ToString(); } set { from = MailboxAddress.Parse(value); } }
        public string Sender { get { return sender?.ToString(); } set { sender = MailboxAddress.Parse(value); } }
        public string Subject { get; set; }
        public string Body { get; set; }
        public DateTime Date { get; set; }
        public bool IsDraft { get; set; }
        // Written over the message's own field of the same name.
        public NameValueCollection Headers { get; } = new NameValueCollection();
        public AttachmentCollection Attachments { get; } = new AttachmentCollection();

        public void Save(string path, SaveOptions options)
        {
            MimeMessage message = ToMimeMessage();
            using (FileStream file = File.Create(path))
            {
                if (options != SaveOptions.DefaultMsg)
                {
                    message.WriteTo(file);
                    return;
                }
                using (var eml = new MemoryStream())
                {
                    message.WriteTo(eml);
                    eml.Position = 0;
                    MsgKit.Converter.ConvertEmlToMsg(eml, file);
                }
            }
        }

        internal MimeMessage ToMimeMessage()
        {
            var message = new MimeMessage();
            if (from != null) message.From.Add(from);
            if (sender != null) message.Sender = sender;
            if (to != null) message.To.AddRange(to);
            if (cc != null) message.Cc.AddRange(cc);
            if (bcc != null) message.Bcc.AddRange(bcc);
            if (Subject != null) message.Subject = Subject;
            if (Date != default(DateTime)) message.Date = Date;
            foreach (string name in Headers)
                foreach (string value in Headers.GetValues(name)) message.Headers[name] = value;
            var body = new BodyBuilder { TextBody = Body ?? string.Empty };
            foreach (Attachment attachment in Attachments)
            {
                attachment.Content.Position = 0;
                body.Attachments.Add(attachment.Name, attachment.Content);
            }
            message.Body = body.ToMessageBody();
            return message;
        }

        private static InternetAddressList ParseList(string value)
        {
            return InternetAddressList.Parse(value.Replace(';', ','));
        }
    }

    public class Attachment : IDisposable
    {
        // The file stays open until the attachment is disposed.
        public Attachment(string path)
        {
            Name = Path.GetFileName(path);
            Content = File.OpenRead(path);
        }

        public Attachment(Stream contentStream, string name)
        {
            Name = name;
            Content = contentStream;
        }

        internal string Name { get; }
        internal Stream Content { get; }

        public void Dispose()
        {
            Content.Dispose();
        }
    }

    public class AttachmentCollection : Collection<Attachment>, IDisposable
    {
        public void Dispose()
        {
            foreach (Attachment attachment in this) attachment.Dispose();
        }
    }

    public class SaveOptions
    {
        public static SaveOptions DefaultEml { get; } = new SaveOptions();
        public static SaveOptions DefaultMsg { get; } = new SaveOptions();
    }
}
