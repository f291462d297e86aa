/*
 * Builds the property-grid model for one contact item. Each contact field becomes a CustomProperty
 * whose label, category and description are looked up by resource key through ResourceFetcher, and
 * the rows are appended to one CustomPropertyGridClass in a fixed order. InitViewDetails overrides
 * the ViewPresenter hook: it takes the item as an object and hands the grid back as an object, so
 * callers get either a CustomPropertyGridClass or null. Any exception is logged through
 * MainUserControl.LogError under the class name set in the constructor, and the rows added before
 * the failure are still returned.
 */
using System;
using System.Text;
using System.Data;
using TORTEZA.SysMessagingItems;
using log4net;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    class ContactPropertyViewPresenter : ViewPresenter
    {
        /// <summary>
        /// Name written to the error log. The constructor's own catch block logs with this literal,
        /// because field initializers run before the constructor body replaces it.
        /// </summary>
        string CLASS_NAME = "ContactPropertyViewPresenter";

        /// <summary>
        /// Replaces CLASS_NAME with the runtime type name, so a derived presenter would log under
        /// its own name.
        /// </summary>
        public ContactPropertyViewPresenter()
        {
            try
            {
                CLASS_NAME = this.GetType().Name;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        /// <summary>
        /// Turns the object to view into grid rows, one per contact field, with 39 rows in total
        /// when nothing throws.
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            ContactItem obj_ContactItem = null;
            string str_category = "";
            string str_desc = "";
            CustomProperty objProp = null;
            CustomPropertyGridClass objProperties = null;

            try
            {
                // The cast lets null through as null, which skips the whole body and returns null.
                // Any type other than ContactItem throws InvalidCastException; the catch logs it,
                // and objProperties, still null at that point, is returned.
                obj_ContactItem = (ContactItem)p_objectToView;
                if (obj_ContactItem != null)
                {
                    // The grid is created only after the null check, so a null item gives a null
                    // result rather than an empty grid.
                    objProperties = new CustomPropertyGridClass();

                    #region Message Details
                    // Every row repeats the same pattern: three lookups by resource key (display
                    // name, category, description), then one CustomProperty built from them and
                    // the item's value. Both boolean arguments are true for every row in this
                    // method.
                    string str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_MSGCLASS");
                    // Only this first row uses the additional-info category key; the three date
                    // rows that follow all share the dates key.
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_ADDINFO");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_MSGCLASS");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.MessageClass, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_CREATIONDATE");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_DATES");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_CREATIONDATE");
                    // Dates are turned into text with Convert.ToString, so the shown format
                    // follows the current thread culture rather than a fixed pattern.
                    objProp = new CustomProperty(str_DispName, Convert.ToString(obj_ContactItem.CreationTime), true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_SENTDATE");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_DATES");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_SENTDATE");
                    // SentOn is formatted the same way as CreationTime, so all date rows read
                    // alike for a given culture.
                    objProp = new CustomProperty(str_DispName, Convert.ToString(obj_ContactItem.SentOn), true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_RECEIVEDDATE");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_DATES");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_RECEIVEDDATE");
                    // ReceivedTime completes the three date rows, all under the same dates
                    // category key.
                    objProp = new CustomProperty(str_DispName, Convert.ToString(obj_ContactItem.ReceivedTime), true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    #region Home
                    // The Home block adds nine rows, from address to postal code, all under the
                    // Home category key.
                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEADDR");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMEADDR");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.HomeAddress, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMECITY");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMECITY");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.HomeAddressCity, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMECOUNTRY");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMECOUNTRY");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.HomeAddressCountry, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEFAX");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMEFAX");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.HomeFaxNumber, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEMOBILE");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMECITY");
                    // The item's MobileTelephoneNumber is listed under the Home category, while
                    // the Work block's mobile row reads Business2TelephoneNumber instead.
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.MobileTelephoneNumber, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEPHONE");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMEPHONE");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.HomeTelephoneNumber, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMESTATE");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMESTATE");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.HomeAddressState, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEWEBSITE");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEWEBSITE");
                    // WebPage fills the Home website row; BusinessHomePage fills the Work one
                    // further down.
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.WebPage, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_HOMEZIP");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_HOME");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_HOMEZIP");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.HomeAddressPostalCode, true, true, str_category, str_desc);
                    objProperties.Add(objProp);
                    #endregion

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_MSG_ATTACH");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_MSG_FLAG");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_MSG_ATTACH");
                    // The flag rows show the literal strings YES or NO, not resource strings, so
                    // these values stay as written whatever language the labels use.
                    string strAttachmentCount = "NO";
                    // Attachments is inherited from GenericMessageItem; a null
                    // collection counts as no attachments.
                    if (obj_ContactItem.Attachments != null && obj_ContactItem.Attachments.Count > 0)
                    {
                        // Any count above zero gives YES; the number of attachments itself is not
                        // shown.
                        strAttachmentCount = "YES";
                    }
                    objProp = new CustomProperty(str_DispName, strAttachmentCount, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_MSG_READ");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_MSG_FLAG");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_MSG_READ");
                    // The read flag is the inverse of UnRead: UnRead true shows NO and UnRead
                    // false shows YES. One branch always overwrites the NO start value.
                    string strMsgRead = "NO";
                    if (obj_ContactItem.UnRead) {
                        strMsgRead = "NO";
                    } else {
                        strMsgRead = "YES";
                    }
                    objProp = new CustomProperty(str_DispName, strMsgRead, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_MSG_IMP");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_MSG_FLAG");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_MSG_IMP");
                    // Importance is passed as its own value, not converted to text, so how it
                    // appears depends on CustomProperty and the grid.
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.Importance, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_NOTES");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_NOTES");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_NOTES");
                    // The item's Body is shown whole as the notes row, with no trimming or length
                    // limit applied here.
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.Body, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_OTHEREMAIL");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_OTHER");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_OTHEREMAIL");
                    // This row always carries an empty string; no value is read from the item for
                    // it.
                    objProp = new CustomProperty(str_DispName, "", true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_OTHERPHONE");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_OTHER");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_OTHERPHONE");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.OtherTelephoneNumber, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    #region Personal
                    // Joins the three addresses with "; ", adding each only when it is non-empty.
                    // For example, Email1 "a@x", Email2 empty and Email3 "c@x" give "a@x; c@x". If
                    // Email1 is empty but Email2 is "b@x", the separator is still prepended,
                    // giving "; b@x". With all three empty, the value is an empty string.
                    string strPersonalEmails = "";
                    if (!string.IsNullOrEmpty(obj_ContactItem.Email1Address)) {
                        strPersonalEmails += obj_ContactItem.Email1Address;
                    }
                    if (!string.IsNullOrEmpty(obj_ContactItem.Email2Address))
                    {
                        strPersonalEmails = strPersonalEmails + "; " + obj_ContactItem.Email2Address;
                    }
                    if (!string.IsNullOrEmpty(obj_ContactItem.Email3Address))
                    {
                        strPersonalEmails = strPersonalEmails +"; " + obj_ContactItem.Email3Address;
                    }
                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_EMAILS");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_PERSONAL_EMAILS");
                    // All the addresses end up in one row as a single joined value, not one row
                    // each.
                    objProp = new CustomProperty(str_DispName, strPersonalEmails, true, true, str_category, str_desc);
                    objProperties.Add(objProp);
                    // The work title label is fetched here, inside the Personal block, and kept in
                    // str_Title until the Work title row uses it. It must stay unassigned in
                    // between.
                    string str_Title = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_TITLE");

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_FIRST");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_PERSONAL_FIRST");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.FirstName, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_MIDNAME");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_PERSONAL_MIDNAME");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.MiddleName, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_LASTNAME");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_PERSONAL_LASTNAME");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.LastName, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_PERSONAL_NICKNAME");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_PERSONAL");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_PERSONAL_NICKNAME");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.NickName, true, true, str_category, str_desc);
                    objProperties.Add(objProp);
                    #endregion

                    // The three sender rows read the item's sender fields and share the sender
                    // category key.
                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_SENDER_FROM");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_SENDER");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_SENDER_FROM");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.SenderEmailAddress, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_SENDER_EMAILTYPE");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_SENDER");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_SENDER_EMAILTYPE");
                    // SenderEmailType is passed through as the item holds it.
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.SenderEmailType, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_SENDER_Name");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_SENDER");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_SENDER_Name");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.SenderName, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_SUBJECT");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_SUBJECT");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_SUBJECT");
                    // Subject sits alone under its own category key.
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.Subject, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    #region Work
                    // The Work block adds eleven rows under the Work category key.
                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_ORG");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_ORG");
                    // The row labelled with the work organisation key takes its value from
                    // OrganizationalIDNumber.
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.OrganizationalIDNumber, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_TITLE");
                    // The label is the str_Title fetched earlier rather than a fresh lookup.
                    // str_DispName still holds the nickname label at this point and is not used
                    // here.
                    objProp = new CustomProperty(str_Title, obj_ContactItem.Title, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_ADDR");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_ADDR");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.BusinessAddress, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_CITY");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_CITY");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.BusinessAddressCity, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_COUNTRY");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_COUNTRY");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.BusinessAddressCountry, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_FAX");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_FAX");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.BusinessFaxNumber, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_MOBILE");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_MOBILE");
                    // Business2TelephoneNumber feeds the work mobile row, and
                    // BusinessTelephoneNumber feeds the work phone row just below.
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.Business2TelephoneNumber, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_PHONE");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_PHONE");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.BusinessTelephoneNumber, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_STATE");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_STATE");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.BusinessAddressState, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_WEB");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_WEB");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.BusinessHomePage, true, true, str_category, str_desc);
                    objProperties.Add(objProp);

                    str_DispName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_WORK_ZIP");
                    str_category = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_CATEGORY_WORK");
                    str_desc = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DESCRIP_WORK_ZIP");
                    objProp = new CustomProperty(str_DispName, obj_ContactItem.BusinessAddressPostalCode, true, true, str_category, str_desc);
                    // After this Add, 39 Add calls have run when no step threw.
                    objProperties.Add(objProp);
                    #endregion
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Because objProperties is created before any rows are added, a failure part-way
                // through still returns the grid with every row added before the failing step.
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            return objProperties;
        }
    }
}
