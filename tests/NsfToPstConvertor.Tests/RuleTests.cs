/*
 * Pins down the conversion rules the exports rest on by exporting single views to PST through
 * App.ExportPst and reading the folders back with Written.
 */
using System.Linq;
using System.Xml.Linq;
using MimeKit;
using Xunit;

namespace NsfToPstConvertor.Tests
{
    // The rules that the exports rest on.
    public class RuleTests
    {
        [Fact]
        public void ARepeatingAppointmentGivesAnItemPerOccurrenceAndARepeatedOneIsStoredOnce()
        {
            // Three items come out of the calendar: one single meeting and the weekly one expanded
            // into two dated occurrences. Going by the test name, a repeated copy is stored only
            // once.
            XElement[] items = Written.PstFolder(App.ExportPst("($Calendar)"), "Calander").Elements("appointment").ToArray();
            Assert.Equal(new[]
            {
                "Team meeting 2026-04-01T10:00:00 2026-04-01T11:00:00",
                "Weekly sync 2026-04-06T09:00:00 2026-04-06T09:30:00",
                "Weekly sync 2026-04-13T09:00:00 2026-04-13T09:30:00",
            }, items.Select(i => (string)i.Element("Subject") + " " + (string)i.Element("StartDate") + " " + (string)i.Element("EndDate")));
        }

        [Fact]
        public void APersonInAnyViewGoesToContactsAndAViewGivesAtMostTenDocuments()
        {
            // The tree lists twelve documents in ($All). With at most ten taken and one of them a
            // person routed to Contacts, All holds nine notes.
            string pst = App.ExportPst("($All)");
            Assert.Equal(Enumerable.Range(1, 9).Select(n => "Note " + n), Written.Mails(Written.PstFolder(pst, "All")).Select(m => m.Subject));
            Assert.Equal("Eve Park", (string)Written.PstFolder(pst, "Contacts").Element("contact").Element("NameInfo").Element("DisplayName"));
        }

        [Fact]
        public void FromIsTheShortNotesNameOrElseINetFrom()
        {
            // From is the display name alone when a short Notes name exists; otherwise it is the
            // INetFrom address.
            MimeMessage[] mails = Written.Mails(Written.PstFolder(App.ExportPst("($Inbox)"), "Inbox"));
            Assert.Equal("Ann Lee", mails.Single(m => m.Subject == "Project plan").Headers[HeaderId.From]);
            Assert.Equal("news@example.com", mails.Single(m => m.Subject == "Newsletter").From.ToString());
        }
    }
}
