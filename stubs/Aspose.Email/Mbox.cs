// Replacement for Aspose.Email's mbox writers, which need a paid licence: an mboxrd file written
// from the MIME text that MimeKit makes of each message.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MimeKit;

namespace Aspose.Email.Storage.Mbox
{
    public abstract class MboxStorageWriter : IDisposable
    {
        public abstract void WriteMessage(MailMessage message);
        public abstract void Dispose();
    }

    public class MboxrdStorageWriter : MboxStorageWriter
    {
        private readonly StreamWriter writer;

        // The writer opens the file itself, so there is no caller's stream to leave open.
        public MboxrdStorageWriter(string path, bool leaveOpen)
        {
            writer = new StreamWriter(path, false, new UTF8Encoding(false)) { NewLine = "\n" };
        }

        public override void WriteMessage(MailMessage message)
        {
            MimeMessage mime = message.ToMimeMessage();
            string sender = mime.From.Mailboxes.Select(m => m.Address).FirstOrDefault() ?? "MAILER-DAEMON";
            DateTime date = mime.Date.UtcDateTime;
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "From {0} {1:ddd MMM} {2,2} {1:HH:mm:ss yyyy}", sender, date, date.Day));
            FormatOptions options = FormatOptions.Default.Clone();
            options.NewLineFormat = NewLineFormat.Unix;
            using (var text = new MemoryStream())
            {
                mime.WriteTo(options, text);
                // mboxrd: every line that reads as a separator, quoted or not, gets one more ">".
                foreach (string line in Encoding.UTF8.GetString(text.ToArray()).TrimEnd('\n').Split('\n'))
                    writer.WriteLine(Regex.IsMatch(line, "^>*From ") ? ">" + line : line);
            }
            writer.WriteLine();
        }

        public override void Dispose()
        {
            writer.Dispose();
        }
    }
}
