// Replacement for Aspose.Email's MAPI items, which need a paid licence: plain holders of the fields
// that ConvertForm sets, stored by the PST stand-in (Pst.cs) or saved as iCalendar and vCard text.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Aspose.Email.Mapi
{
    public class MapiMessage
    {
        private MapiMessage(string mime)
        {
            Mime = mime;
        }

        internal string Mime { get; }

        // The MIME text is made here, while the attachment files are still open.
        public static MapiMessage FromMailMessage(MailMessage message)
        {
            return new MapiMessage(message.ToMimeMessage().ToString());
        }
    }

    public class MapiCalendar
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }

        // iCalendar (RFC 5545) with one event; the times have no zone, as the program sets them.
        public void Save(Stream stream)
        {
            Text.Write(stream, "BEGIN:VCALENDAR", "VERSION:2.0", "PRODID:-//NsfToPstConvertor//EN", "BEGIN:VEVENT",
                "UID:" + Guid.NewGuid(), "DTSTAMP:" + DateTime.UtcNow.ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture),
                "DTSTART:" + StartDate.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture),
                "DTEND:" + EndDate.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture),
                Text.Line("SUMMARY", Subject), Text.Line("DESCRIPTION", Body), "END:VEVENT", "END:VCALENDAR");
        }
    }

    public class MapiContact
    {
        public ContactName NameInfo { get; } = new ContactName();
        public ContactTelephones Telephones { get; } = new ContactTelephones();
        public ContactPhysicalAddresses PhysicalAddresses { get; } = new ContactPhysicalAddresses();
        public ContactElectronicAddresses ElectronicAddresses { get; } = new ContactElectronicAddresses();
        public ContactProfessionalInfo ProfessionalInfo { get; } = new ContactProfessionalInfo();
        public ContactPersonalInfo PersonalInfo { get; } = new ContactPersonalInfo();

        // vCard 3.0 (RFC 2426) of the fields that are set.
        public void Save(Stream stream)
        {
            ContactPhysicalAddress work = PhysicalAddresses.WorkAddress, home = PhysicalAddresses.HomeAddress;
            Text.Write(stream, "BEGIN:VCARD", "VERSION:3.0", Text.Line("FN", NameInfo.DisplayName ?? ""), "N:;;;;",
                Text.Line("TEL;TYPE=CELL", Telephones.MobileTelephoneNumber), Text.Line("TEL;TYPE=WORK,VOICE", Telephones.BusinessTelephoneNumber),
                Text.Line("TEL;TYPE=HOME,VOICE", Telephones.HomeTelephoneNumber), Text.Line("TEL;TYPE=WORK,FAX", ElectronicAddresses.BusinessFax.FaxNumber),
                Text.Line("TEL;TYPE=HOME,FAX", ElectronicAddresses.HomeFax.FaxNumber), Text.Line("EMAIL;TYPE=INTERNET", ElectronicAddresses.Email1?.EmailAddress),
                work.ToAdr("WORK"), home.ToAdr("HOME"), Text.Line("TITLE", ProfessionalInfo.Title),
                ProfessionalInfo.CompanyName == null && ProfessionalInfo.DepartmentName == null ? null
                    : "ORG:" + Text.Escape(ProfessionalInfo.CompanyName) + ";" + Text.Escape(ProfessionalInfo.DepartmentName),
                Text.Line("URL", PersonalInfo.BusinessHomePage), "END:VCARD");
        }
    }

    public class ContactName
    {
        public string DisplayName { get; set; }
    }

    public class ContactTelephones
    {
        public string MobileTelephoneNumber { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
    }

    public class ContactPhysicalAddresses
    {
        public ContactPhysicalAddress WorkAddress { get; } = new ContactPhysicalAddress();
        public ContactPhysicalAddress HomeAddress { get; } = new ContactPhysicalAddress();
    }

    public class ContactPhysicalAddress
    {
        public string Street { get; set; }
        public string City { get; set; }
        public string StateOrProvince { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }

        internal string ToAdr(string type)
        {
            if (Street == null && City == null && StateOrProvince == null && PostalCode == null && Country == null) return null;
            return "ADR;TYPE=" + type + ":;;" + string.Join(";", new[] { Street, City, StateOrProvince, PostalCode, Country }.Select(Text.Escape));
        }
    }

    public class ContactElectronicAddresses
    {
        public MapiContactElectronicAddress Email1 { get; set; }
        public MapiContactElectronicAddress BusinessFax { get; } = new MapiContactElectronicAddress();
        public MapiContactElectronicAddress HomeFax { get; } = new MapiContactElectronicAddress();
    }

    public class MapiContactElectronicAddress
    {
        public string EmailAddress { get; set; }
        public string FaxNumber { get; set; }

        public static explicit operator MapiContactElectronicAddress(string emailAddress)
        {
            return new MapiContactElectronicAddress { EmailAddress = emailAddress };
        }
    }

    public class ContactProfessionalInfo
    {
        public string Title { get; set; }
        public string CompanyName { get; set; }
        public string DepartmentName { get; set; }
    }

    public class ContactPersonalInfo
    {
        public string BusinessHomePage { get; set; }
    }

    // The text lines of vCard and iCalendar: escaped values, CRLF endings, no line of a field that is
    // not set.
    internal static class Text
    {
        internal static string Escape(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n");
        }

        internal static string Line(string name, string value)
        {
            return value == null ? null : name + ":" + Escape(value);
        }

        internal static void Write(Stream stream, params string[] lines)
        {
            byte[] text = Encoding.UTF8.GetBytes(string.Join("", lines.Where(l => l != null).Select(l => l + "\r\n")));
            stream.Write(text, 0, text.Length);
        }
    }
}
