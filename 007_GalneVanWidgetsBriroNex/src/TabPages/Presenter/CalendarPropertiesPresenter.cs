using System;
using TORTEZA.SysMessagingItems;
namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
	/// <summary>
	/// Summary description for CalendarPropertiesPresenter.
	/// </summary>
	class CalendarPropertiesPresenter : ViewPresenter
	{
		#region Private Constants
		/// <summary>
		/// Passed to the error log as the source name, so log entries from this class can be told
		/// apart from those of other presenters.
		/// </summary>
		private String CLASS_NAME = "CalendarPropertiesPresenter";
		#endregion
		#region Construnctor and Destructor
		public CalendarPropertiesPresenter()
		{
		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// This function will get the properties of the items and configures 
		/// into propertygrid control
		/// </summary>
		/// <param name="p_objectToView">Object for which the property grid to be filled</param>
		/// <returns></returns>
		internal override object InitViewDetails(object p_objectToView)
		{
			AppointmentItem l_AppointmentItem = null;

			String l_Category = "";				//The .NET category string
			String l_Description = "";			//The .NET description string

			CustomProperty OCPro = null;
			CustomPropertyGridClass OCPgrid = null;
			try
			{
				// A hard cast, so an object that is not an AppointmentItem throws
				// InvalidCastException here; the catch below logs it and a null grid is returned.
				// A null argument passes the cast and the null check skips the whole build, so the
				// caller again gets null.
				l_AppointmentItem = (AppointmentItem)p_objectToView;
				if (l_AppointmentItem != null)
				{
					// The grid is created only after the null check, so for a null item it stays
					// null and that null is what the method returns.
					OCPgrid = new CustomPropertyGridClass();
					String l_DisplayName;

					//Subject Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_SUBJECT");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_SUBJECT");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_SUBJECT");
					// Entries appear in the order they are added. Each entry takes its category
					// and description from the resource strings, and entries that share a category
					// key are grouped together in the grid.
					OCPro = new CustomProperty(l_DisplayName,
						l_AppointmentItem.Subject,
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);
					//add the property to the grid
					OCPgrid.Add(OCPro);

					//Location Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_LOCATION");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_LOCATION");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_LOCATION");
					OCPro = new CustomProperty(l_DisplayName,
						l_AppointmentItem.Location,
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//Sender Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_SENDER");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_SENDER");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_SENDER");
					OCPro = new CustomProperty(l_DisplayName,
						l_AppointmentItem.SenderName,
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//To Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_TO");
					// To, CC and BCC all use the same recipients category key, so they are listed
					// under one group.
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_RECIPIENTS");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_TO");
					// The literal "Required" is removed from the To text wherever it appears, so a
					// name that itself contains that word loses it too. The match is case
					// sensitive, and a null To is passed through unchanged.
					OCPro = new CustomProperty(l_DisplayName,
						l_AppointmentItem.To != null 
						&& l_AppointmentItem.To.Contains("Required")
						? l_AppointmentItem.To.Replace("Required","") : l_AppointmentItem.To,
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//CC Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_CC");
					l_Category =  ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_RECIPIENTS");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_CC");
					// Same treatment as To, but with the lowercase literal "optional"; "Optional"
					// with a capital letter is left in place because Contains and Replace are
					// ordinal and case sensitive.
					OCPro = new CustomProperty(l_DisplayName,
                        l_AppointmentItem.CC != null
                        && l_AppointmentItem.CC.Contains("optional")
                        ? l_AppointmentItem.CC.Replace("optional","") : l_AppointmentItem.CC,
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//BCC Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_BCC");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_RECIPIENTS");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_BCC");
					// Same treatment with the lowercase literal "resource". A null BCC is passed
					// through unchanged.
					OCPro = new CustomProperty(l_DisplayName,
						l_AppointmentItem.BCC != null
						&& l_AppointmentItem.BCC.Contains("resource")
						? l_AppointmentItem.BCC.Replace("resource","") : l_AppointmentItem.BCC,
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//Duration Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_DURATION");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_DURATION");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_DURATION");
					OCPro = new CustomProperty(l_DisplayName,
						l_AppointmentItem.Duration,
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//Body Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_BODY");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_BODY");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_BODY");
					OCPro = new CustomProperty(l_DisplayName,
						l_AppointmentItem.Body,
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//HTMLBody Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_HTMLBODY");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_BODY");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_HTMLBODY");
					OCPro = new CustomProperty(l_DisplayName,
						l_AppointmentItem.HTMLBody,
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//RTFBody Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_RTFBODY");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_BODY");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_RTFBODY");
					OCPro = new CustomProperty(l_DisplayName,
						l_AppointmentItem.RTFBody,
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//IsRecurring Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_ISRECURRING");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_MESSAGEFLAGS");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_ISRECURRING");
					OCPro = new CustomProperty(l_DisplayName,
						l_AppointmentItem.IsRecurring,
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//AllDayEvent Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_ALLDAYEVENT");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_MESSAGEFLAGS"); 
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_ALLDAYEVENT");
					OCPro = new CustomProperty(l_DisplayName,
						l_AppointmentItem.AllDayEvent,
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//HasAttachments Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_HASATTACHMENTS");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_MESSAGEFLAGS");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_HASATTACHMENT");
					// Attachments is inherited from GenericMessageItem, and the result
					// is shown as the text "Yes" or "No" rather than a bool. A null list and an
					// empty list both give "No".
					OCPro = new CustomProperty(l_DisplayName,
						(l_AppointmentItem.Attachments != null && l_AppointmentItem.Attachments.Count > 0) ? "Yes" : "No",
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//Sent Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_SENT");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_MESSAGEFLAGS");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_SENT");
					OCPro = new CustomProperty(l_DisplayName,
						l_AppointmentItem.Sent,
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//MessageClass Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_MESSAGECLASS");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_ADDITIONALINFO");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_MESSAGECLASS");
					OCPro = new CustomProperty(l_DisplayName,
						l_AppointmentItem.MessageClass,
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//MD5 Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_MD5");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_ADDITIONALINFO");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_MD5");
					OCPro = new CustomProperty(l_DisplayName,
						l_AppointmentItem.MD5,
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//SHA1 Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_SHA1");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_ADDITIONALINFO");
					// The description text comes from the display-name resource key, so the SHA1
					// entry shows its name again as its description.
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_SHA1");
					OCPro = new CustomProperty(l_DisplayName,
						l_AppointmentItem.SHA1,
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//Importance Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_IMPORTANCE");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_ADDITIONALINFO");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_IMPORTANCE");
					OCPro = new CustomProperty(l_DisplayName,
						GetImportanceString(l_AppointmentItem.Importance),
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//Recurrence Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_RECURRENCE");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_ADDITIONALINFO");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_RECURRENCE");
					OCPro = new CustomProperty(l_DisplayName,
						l_AppointmentItem.RecurrenceString,
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//ShowAs Property
					String l_ShowAs= GetBusyStatus(l_AppointmentItem.BusyStatus);
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_SHOWAS");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_ADDITIONALINFO");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_SHOWAS");
					OCPro = new CustomProperty(l_DisplayName,
						l_ShowAs,
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//Categories Property
					l_DisplayName =ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_CATEGORIES");
					l_Category =ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_ADDITIONALINFO");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_CATEGORIES");
					OCPro = new CustomProperty(l_DisplayName,
						l_AppointmentItem.Categories,
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//Reminder Set Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_REMINDER");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_ADDITIONALINFO");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_REMINDER");
					// Convert.ToString formats the value with the current culture, so the text
					// shown depends on the machine's regional settings. The same applies to the
					// other date entries below.
					OCPro = new CustomProperty(l_DisplayName,
						Convert.ToString(l_AppointmentItem.ReminderTime),						
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					
					//CreationTime Property
					l_DisplayName = ResourceFetcher.GetString("CONTACTPROPERTYDETAILS_DISPNAME_CREATIONDATE");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_DATES");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_CREATIONDATE");
					OCPro = new CustomProperty(l_DisplayName,
						Convert.ToString(l_AppointmentItem.CreationTime),
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//Start Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_START");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_DATES");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_START");
					OCPro = new CustomProperty(l_DisplayName,
						Convert.ToString(l_AppointmentItem.Start),
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//End Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_END");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_DATES");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_END");
					OCPro = new CustomProperty(l_DisplayName,
						Convert.ToString(l_AppointmentItem.End),
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//SentOn Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_SENDON");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_DATES");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_SENTON");
					OCPro = new CustomProperty(l_DisplayName,
						Convert.ToString(l_AppointmentItem.SentOn),
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//ClipStart Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_CLIPSTART");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_DATES");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_CLIPSTART");
					OCPro = new CustomProperty(l_DisplayName,
						Convert.ToString(l_AppointmentItem.ClipStart),
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);

					//ClipEnd Property
					l_DisplayName = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DISPNAME_CLIPEND");
					l_Category = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_CATEGORY_DATES");
					l_Description = ResourceFetcher.GetString("CALENDARPROPERTYDETAILS_DESCRIP_CLIPEND");
					OCPro = new CustomProperty(l_DisplayName,
						Convert.ToString(l_AppointmentItem.ClipEnd),
						true, true, //the data type is driven from the object that you assign to the properties
						l_Category, l_Description);

					//add the property to the grid
					OCPgrid.Add(OCPro);
				}
			}
			catch (System.Exception e)
			{
				// Exceptions are only logged, not rethrown, so a failing property read shows up as
				// an incomplete grid rather than an error for the caller.
				MainUserControl.LogError
					(CLASS_NAME, "InitViewDetails", e);
			}
			// Returns null when the input was null or not an appointment, and a partly filled grid
			// when an exception stops the build partway, since every property added before the
			// failure stays in the grid. Callers must be ready for both.
			return OCPgrid;
		}
		/// <summary>
		/// This function returns the busy status value of the Appointment Item
		/// </summary>
		/// <param name="p_BusyStatus"> Busystatus value of the Appointment Item</param>
		/// <returns>Busystatus value of the Appointment Item</returns>
		private String GetBusyStatus(int p_BusyStatus)
		{
			String l_ShowAs = "";
			switch (p_BusyStatus)
			{
				// Any code outside 0 to 3, for example 7 or -1, falls into the default label and
				// is shown as "Free", the same as 0.
				case 0:
				default:
				{
					l_ShowAs = "Free";
				}	break;
				case 1:
				{
					l_ShowAs = "Tentative";
				}	break;
				case 2:
				{
					l_ShowAs = "Busy";
				}	break;
				case 3:
				{
					l_ShowAs = "OutOfOffice";
				}	break;
			}
			return l_ShowAs;
		}
		/// <summary>
		/// This function returns the Importance value of the Appointment Item
		/// </summary>
		/// <param name="p_Importance">Importance value of the Appointment Item</param>
		/// <returns>The Importance Value of the AppointmentItem</returns>
		internal String GetImportanceString(int p_Importance)
		{
			// Stays empty for unknown codes, so the grid shows a blank Importance in that case.
			String l_Result = String.Empty;

			try
			{
				// The integer is compared as text, so 2 becomes "2" and maps to "High". Any value
				// other than 0, 1 or 2 matches no case and gives an empty string, not an error.
				switch (p_Importance.ToString())
				{
					case "0":
					{
						l_Result = "Low";
					}	break;
					case "1":
					{
						l_Result = "Normal";
					}	break;
					case "2":
					{
						l_Result = "High";
					}	break;
				}
			}
			catch (System.Exception e)
			{
				// Converting an int to text and switching on it cannot throw in practice, so this
				// handler only logs and the method returns the empty result.
				MainUserControl.LogError
					(CLASS_NAME,"GetImportanceString", e);
			}
			return l_Result;
		}
		#endregion
	}
}
