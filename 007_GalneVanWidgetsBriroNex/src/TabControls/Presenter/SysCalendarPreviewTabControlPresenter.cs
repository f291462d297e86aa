/*
 * Previews appointment items and overrides only the comparison that SetObjectToView uses to decide
 * whether the viewed object changed. Two appointments count as the same when their IDs give equal
 * unique strings. When MessageClass.ShowTagListInContrl is set, their tag lists must also hold the
 * same tags, so a tag change forces a reload. Tab loading is inherited, so selecting a tab hands
 * the appointment itself to the view.
 */
using TORTEZA.SysMessagingItems;
using System;

namespace GalneVan.Widgets.BriroNex.TabControls.Presenter
{
    class SysCalendarPreviewTabControlPresenter : SysPreviewTabControlPresenter
    {
        #region Member Variables

        private String CLASS_NAME = "SysCalendarPreviewTabControlPresenter";
        #endregion

        #region Constructor
        public SysCalendarPreviewTabControlPresenter()
        {
            try
            {
                CLASS_NAME = this.GetType().Name;
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exception);
            }
        }
        #endregion

        #region Override Methods
        
        /// <summary>
        /// A non-AppointmentItem argument makes the cast throw. The exception is logged and false
        /// is returned, so the new object is treated as different.
        /// </summary>
        protected override Boolean CompareObjects(object p_currentObject, object p_newObject)
        {
            String l_strFunctionName = "CompareObjects";
            Boolean l_blnResult = false;
            AppointmentItem AppointmentItem_CurrentItem = null;
            AppointmentItem AppointmentItem_NewItem = null;
            String uniqueIdCurrent = null;
            String uniqueIdNew = null;
            try
            {
                AppointmentItem_CurrentItem = (AppointmentItem)p_currentObject;
                AppointmentItem_NewItem = (AppointmentItem)p_newObject;

                // Both null is a match, and the tag check below is then skipped because it needs
                // both items.
                if (AppointmentItem_CurrentItem == null && AppointmentItem_NewItem == null)
                {
                    l_blnResult = true;
                }

                if (AppointmentItem_CurrentItem != null && AppointmentItem_NewItem != null)
                {
                    if (AppointmentItem_CurrentItem.Appointment_ID != null && AppointmentItem_NewItem.Appointment_ID != null)
                    {
                        uniqueIdCurrent = AppointmentItem_CurrentItem.Appointment_ID.GetUniqueID();
                        uniqueIdNew = AppointmentItem_NewItem.Appointment_ID.GetUniqueID();

                        if (String.Compare(uniqueIdCurrent, uniqueIdNew) == 0)
                        {
                            l_blnResult = true;
                        }
                    }
                }
                // Tags are compared only after the IDs have matched. Example: current {A,B} and
                // new {B,A} stay equal, but new {A,C} has the same count and lacks B, so the loop
                // sets false and stops.
                if (MessageClass.ShowTagListInContrl)
                {
                    if (l_blnResult && AppointmentItem_CurrentItem != null && AppointmentItem_NewItem != null)
                    {
                        // Equal counts, plus every current tag being found in the new list, are
                        // taken as equal tag sets.
                        if (AppointmentItem_NewItem.m_TagList.Count == AppointmentItem_CurrentItem.m_TagList.Count)
                        {
                            foreach (String tag in AppointmentItem_CurrentItem.m_TagList)
                            {
                                if (AppointmentItem_NewItem.m_TagList.Contains(tag))
                                    l_blnResult = true;
                                else
                                {
                                    l_blnResult = false;
                                    break;
                                }
                            }
                        }
                        else
                            l_blnResult = false;
                    }
                }    
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, l_strFunctionName, exception);
            }
            finally
            {
                p_currentObject = null;
                p_newObject = null;
                AppointmentItem_CurrentItem = null;
                AppointmentItem_NewItem = null;
                uniqueIdCurrent = null;
                uniqueIdNew = null;
            }

            return l_blnResult;
        }


        #endregion
    }
}
