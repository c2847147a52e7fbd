/*
 * Exercises each export format end to end: a test starts an App, ticks views by name with Check,
 * optionally picks options with Click, then calls Convert with a format name and an output path.
 * The result is read back through Written. The PST case goes through App.ExportPst and inspects
 * the XML folders, contacts and appointments it holds. The EML, EMLX, MSG and mbox cases load the
 * written files with MimeKit or MsgReader. Each using block disposes the App before any assertion
 * runs, so files are read only after the App is done with them.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MimeKit;
using Xunit;

namespace NsfToPstConvertor.Tests
{
    // Convert Now with each export type.
    public class ExportTests
    {
        [Fact]
        public void PstHoldsAFolderPerViewWithMailsContactsAndCalendarItems()
        {
            // Four views are exported, and the root then holds one folder per category and view in
            // the asserted order, including both a Calendar and a Calander folder; the Folders
            // view keeps its Projects child as a subfolder.
            string pst = App.ExportPst("($Inbox)", "Folders", "Contacts", "($Calendar)");
            Assert.Equal(new[] { "Contacts", "Inbox", "Folders", "Calendar", "Calander" }, Written.SubFolders(Written.PstFolder(pst)));
            Assert.Equal(new[] { "Projects" }, Written.SubFolders(Written.PstFolder(pst, "Folders")));

            // The first Inbox message is checked header by header. From is read as raw header text
            // because it holds a display name with no address, while Sender carries a separate
            // address.
            MimeMessage mail = Written.Mails(Written.PstFolder(pst, "Inbox"))[0];
            Assert.Equal("me@acme.com", mail.To.ToString());
            Assert.Equal("bob@acme.com", mail.Cc.ToString());
            Assert.Equal("audit@acme.com", mail.Bcc.ToString());
            Assert.Equal("Ann Lee", mail.Headers[HeaderId.From]);
            Assert.Equal("assistant@acme.com", mail.Sender.ToString());
            Assert.Equal("Project plan", mail.Subject);
            // Date.DateTime drops the offset, so the comparison is against the clock time as
            // written.
            Assert.Equal(new DateTime(2026, 3, 2, 9, 15, 0), mail.Date.DateTime);
            Assert.Equal("Please read the attached plan.", mail.TextBody.Trim());
            // Written.Attachment demands exactly one attachment and renders it as file name, colon
            // and space, then the decoded text including its trailing newline.
            Assert.Equal("plan.txt: Project plan: ship in May.\n", Written.Attachment(mail));

            // Contact fields are grouped under NameInfo, ElectronicAddresses, Telephones,
            // PhysicalAddresses and ProfessionalInfo; only the first contact element is checked.
            XElement contact = Written.PstFolder(pst, "Contacts").Elements("contact").First();
            Assert.Equal("Ann Lee", (string)contact.Element("NameInfo").Element("DisplayName"));
            Assert.Equal("ann@acme.com", (string)contact.Element("ElectronicAddresses").Element("Email1").Element("EmailAddress"));
            Assert.Equal("+1 555 0101", (string)contact.Element("Telephones").Element("MobileTelephoneNumber"));
            Assert.Equal("+1 555 0100", (string)contact.Element("Telephones").Element("BusinessTelephoneNumber"));
            Assert.Equal("1 Main Street", (string)contact.Element("PhysicalAddresses").Element("WorkAddress").Element("Street"));
            Assert.Equal("Acme", (string)contact.Element("ProfessionalInfo").Element("CompanyName"));

            // Appointments are read from the Calander folder, and the explicit DateTime casts
            // parse the element text.
            XElement appointment = Written.PstFolder(pst, "Calander").Elements("appointment").First();
            Assert.Equal(new DateTime(2026, 4, 1, 10, 0, 0), (DateTime)appointment.Element("StartDate"));
            Assert.Equal(new DateTime(2026, 4, 1, 11, 0, 0), (DateTime)appointment.Element("EndDate"));
            Assert.Equal("Team meeting", (string)appointment.Element("Subject"));
        }

        [Fact]
        public void EmlGivesAFilePerDocumentNamedAfterItsSubject()
        {
            // EML output goes into a fresh folder, with one subdirectory per view named exactly as
            // the view, parentheses included.
            string output = App.NewFolder();
            using (var app = new App())
            {
                // All four views are ticked, so contacts and calendar entries are written as
                // messages too.
                app.Check("($Inbox)", "Folders", "Contacts", "($Calendar)");
                app.Convert("rdEML", output);
            }
            // On Linux only "/" is invalid in a file name.
            Assert.Equal(new[] { "Newsletter.eml", "Project plan.eml", "Re: Q2_Q3 plan?.eml", "Subject Missing.eml", "Weekly report.eml", "Weekly report1.eml" },
                Written.Files(Path.Combine(output, "($Inbox)")));
            // Going by the expected names, a repeated subject gets a counter appended (the second
            // weekly report ends in 1) and an empty subject yields Subject Missing. The ordinal
            // sort in Written.Files fixes the listed order.
            MimeMessage mail = MimeMessage.Load(Path.Combine(output, "($Inbox)", "Project plan.eml"));
            Assert.Equal("Ann Lee", mail.Headers[HeaderId.From]);
            Assert.Equal("me@acme.com", mail.To.ToString());
            Assert.Equal("plan.txt: Project plan: ship in May.\n", Written.Attachment(mail));
            // A nested view maps to a nested directory, so Projects sits under Folders.
            mail = MimeMessage.Load(Path.Combine(output, "Folders", "Projects", "Kick-off notes.eml"));
            Assert.Equal("budget.txt: Budget: 1200 EUR\n", Written.Attachment(mail));

            // A contact's message carries its vCard, an appointment's an iCalendar per occurrence.
            string card = Written.Attachment(MimeMessage.Load(Path.Combine(output, "Contacts", "Ann_Lee.eml")));
            // Matching on \n anchors each vCard property to a whole line; the contact's file name
            // has an underscore where the display name has a space.
            Assert.StartsWith("contact.vcf: BEGIN:VCARD\n", card);
            Assert.Contains("\nFN:Ann Lee\n", card);
            Assert.Contains("\nTEL;TYPE=WORK,VOICE:+1 555 0100\n", card);
            Assert.Contains("\nADR;TYPE=WORK:;;1 Main Street;Springfield;;;\n", card);
            string[] sync = Written.Attachments(MimeMessage.Load(Path.Combine(output, "($Calendar)", "Weekly sync.eml")));
            // Each attachment is split at DTSTART: and the next 15 characters, a basic date-time
            // of 8 date digits, T and 6 time digits, give one start per occurrence. Two
            // attachments therefore mean two occurrences.
            Assert.Equal(new[] { "20260406T090000", "20260413T090000" }, sync.Select(ics => ics.Split(new[] { "DTSTART:" }, StringSplitOptions.None)[1].Substring(0, 15)));
            // Every occurrence repeats the summary and description lines, in that order.
            Assert.All(sync, ics => Assert.Contains("\nSUMMARY:Weekly sync\nDESCRIPTION:Stand-up\n", ics));
        }

        [Fact]
        public void EmlxGivesMimeFilesNamedEmlx()
        {
            string output = App.NewFolder();
            using (var app = new App())
            {
                app.Check("($Sent)");
                // The EMLX export is still MIME, so MimeKit loads the .emlx file directly, and two
                // To recipients come back comma separated.
                app.Convert("rdEMLx", output);
            }
            Assert.Equal(new[] { "Lunch on Friday.emlx" }, Written.Files(Path.Combine(output, "($Sent)")));
            MimeMessage mail = MimeMessage.Load(Path.Combine(output, "($Sent)", "Lunch on Friday.emlx"));
            Assert.Equal("bob@acme.com, carl@acme.com", mail.To.ToString());
            Assert.Equal("dana@acme.com", mail.Cc.ToString());
        }

        [Fact]
        public void MsgGivesOutlookFiles()
        {
            string output = App.NewFolder();
            using (var app = new App())
            {
                app.Check("($Inbox)");
                app.Convert("rdMSG", output);
            }
            // Six .msg files match the six Inbox documents that the tree shows as (6).
            Assert.Equal(6, Written.Files(Path.Combine(output, "($Inbox)")).Count(f => f.EndsWith(".msg")));
            // MsgReader opens the written Outlook file; the sender is checked by display name, the
            // To list by address, and the single attachment by file name.
            using (var msg = new MsgReader.Outlook.Storage.Message(Path.Combine(output, "($Inbox)", "Project plan.msg")))
            {
                Assert.Equal("Project plan", msg.Subject);
                Assert.Equal("Ann Lee", msg.Sender.DisplayName);
                Assert.Equal("me@acme.com", msg.GetEmailRecipients(MsgReader.Outlook.RecipientType.To, false, false));
                Assert.Equal("plan.txt", ((MsgReader.Outlook.Storage.Attachment)msg.Attachments.Single()).FileName);
            }
        }

        [Fact]
        public void SingleMboxHoldsTheMailsOfAllCheckedViews()
        {
            // Single mode takes a file path rather than a folder: all.mbox inside a fresh folder.
            string mbox = Path.Combine(App.NewFolder(), "all.mbox");
            using (var app = new App())
            {
                app.Check("($Inbox)", "($Sent)");
                // rdMBox is clicked first to pick the format, then rdSingle asks for one file
                // across views.
                app.Click("rdMBox");
                app.Click("rdSingle");
                app.Convert("rdMBox", mbox);
            }
            // Seven messages: Inbox's six in view order, one with an empty subject, then Sent's
            // one. Here the subject keeps its slash, unlike the EML file name.
            Assert.Equal(new[] { "Project plan", "Re: Q2/Q3 plan?", "", "Weekly report", "Weekly report", "Newsletter", "Lunch on Friday" },
                Written.Mbox(mbox).Select(m => m.Subject));
            // mboxrd: a body line that reads as a separator is quoted.
            Assert.Contains("\n>From the editor:\n", File.ReadAllText(mbox));
        }

        [Fact]
        public void MultipleMboxGivesAFilePerViewInItsOwnFolder()
        {
            // Without rdSingle, mbox gives one file per view, named after the view and placed in
            // that view's directory.
            string output = App.NewFolder();
            using (var app = new App())
            {
                app.Check("($Inbox)", "Folders", "Contacts");
                app.Click("rdMBox");
                app.Convert("rdMBox", output);
            }
            Assert.Equal(6, Written.Mbox(Path.Combine(output, "($Inbox)", "($Inbox).mbox")).Length);
            // Contacts.mbox holds one message per contact, and the FN line of each vCard
            // attachment gives the names in order.
            Assert.Equal(new[] { "Ann Lee", "Bob Ray" }, Written.Mbox(Path.Combine(output, "Contacts", "Contacts.mbox"))
                .Select(m => Written.Attachment(m).Split(new[] { "\nFN:" }, StringSplitOptions.None)[1].Split('\n')[0]));
            // The nested Projects view gets its own Projects.mbox under Folders, holding its
            // single document.
            Assert.Equal("Kick-off notes", Written.Mbox(Path.Combine(output, "Folders", "Projects", "Projects.mbox")).Single().Subject);
        }
    }
}
