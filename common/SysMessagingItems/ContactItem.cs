/*
 * Holds the fields of one contact as plain settable values. These are name parts, three e-mail
 * slots beside the sender address, and separate home and business address and phone groups. It
 * keeps no logic, and its attachments come from GenericMessageItem as an initially empty
 * ArrayList.
 */
using System;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A contact item.
    /// </summary>
    public class ContactItem : GenericMessageItem
    {
        /// <summary>
        /// ContactID.GetUniqueID joins the folder and contact ids with an underscore, so "F1" and
        /// "42" give "F1_42"; the property starts as null.
        /// </summary>
        public ContactID Contact_ID { get; set; }
        public string MessageClass { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string NickName { get; set; }
        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public string SenderEmailType { get; set; }
        public string Email1Address { get; set; }
        public string Email2Address { get; set; }
        public string Email3Address { get; set; }
        public string OrganizationalIDNumber { get; set; }
        public string CompanyName { get; set; }
        public string JobTitle { get; set; }
        public string HomeAddress { get; set; }
        public string HomeAddressCity { get; set; }
        public string HomeAddressState { get; set; }
        public string HomeAddressCountry { get; set; }
        public string HomeAddressPostalCode { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string HomeFaxNumber { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string OtherTelephoneNumber { get; set; }
        public string WebPage { get; set; }
        public string BusinessAddress { get; set; }
        public string BusinessAddressCity { get; set; }
        public string BusinessAddressState { get; set; }
        public string BusinessAddressCountry { get; set; }
        public string BusinessAddressPostalCode { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string Business2TelephoneNumber { get; set; }
        public string BusinessFaxNumber { get; set; }
        public string BusinessHomePage { get; set; }
        /// <summary>
        /// A plain int with no range check here, unlike the 0 to 2 that MailManipulator accepts for
        /// mail importance.
        /// </summary>
        public int Importance { get; set; }
        public bool UnRead { get; set; }
        /// <summary>
        /// Dates that are never set remain DateTime.MinValue, the value MailManipulator treats as
        /// no date for a mail.
        /// </summary>
        public DateTime CreationTime { get; set; }
        public DateTime SentOn { get; set; }
        public DateTime ReceivedTime { get; set; }
    }
}
