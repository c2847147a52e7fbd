// Replacement for Aspose.Email's MAPI items, which need a paid licence: plain holders of the fields
// that ConvertForm sets, stored by the PST stand-in (Pst.cs).
using System;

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
    }

    public class MapiContact
    {
        public ContactName NameInfo { get; } = new ContactName();
        public ContactTelephones Telephones { get; } = new ContactTelephones();
        public ContactPhysicalAddresses PhysicalAddresses { get; } = new ContactPhysicalAddresses();
        public ContactElectronicAddresses ElectronicAddresses { get; } = new ContactElectronicAddresses();
        public ContactProfessionalInfo ProfessionalInfo { get; } = new ContactProfessionalInfo();
        public ContactPersonalInfo PersonalInfo { get; } = new ContactPersonalInfo();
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
}
