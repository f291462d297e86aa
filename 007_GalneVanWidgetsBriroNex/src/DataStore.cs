/*
 * Builds empty DataTable schemas for contact, journal and calendar items, and adds typed columns
 * and header images to a SysDataGridView. Each Get method returns a new table on every call, with
 * a bool check column and an Image column first. Columns given only a name are string columns, and
 * rows are left for the caller to fill. The two grid methods change the grid passed by reference.
 * They log any exception through MainUserControl.LogError, tagged with CLASS_NAME and the method
 * name, and do not rethrow it. The header image is placed at the header's display rectangle at
 * call time, so the column must already exist in the grid.
 */
using TORTEZA.SysMessagingItems;
using GalneVan.Tools.SysDataGridView;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex
{
    internal static class DataStore
    {
        #region Members ---------------------------------
            /// <summary>
            /// Passed as the first argument to every LogError call here, so logged errors name this
            /// class.
            /// </summary>
            private static string CLASS_NAME = "DataStore";
        #endregion Members ----------------------------

        #region Methods ---------------------------------
        #region Initialise Data Table

            /// <summary>
            ///  Gets and returns a Datatable with colomns for displaying contact details
            /// </summary>
            internal static System.Data.DataTable GetEmptyContactsFieldsDT()
            {
                // The braced pairs call Add(name, type), and the bare names call Add(name), which
                // makes string columns. Column order here is the table's ordinal order, so the
                // HasAttachment flag sits at index 2 and ContactID, which holds ContactID objects,
                // comes last.
                return new DataTable("ContactsFields")
                {
                    Columns = {
                                    { "CheckBox" , typeof(bool)},
                                    { "IsAttachment", typeof (Image)},
                                    { "HasAttachment", typeof(bool)},                               
                                    "FullName",
                                    "Company",
                                    "Designation",
                                    "EmailAddress1",
                                    "EmailAddress2",
                                    "EmailAddress3",
                                    "BusinessPhone1",
                                    "HomePhone1",
                                    "MobilePhone1",
                                    "FolderIDString",
                                    "UniqueContactID",
                                    { "ContactID", typeof(ContactID)}
                                 }
                };

            }

            /// <summary>
            /// Gets and returns the journal datatable
            /// </summary>
            internal static System.Data.DataTable GetEmptyJournalsFieldsDT()
            {
                // Unlike the contact and calendar tables, this one has no HasAttachment flag and
                // no FolderIDString column. JournalID is typed object, so it can hold any
                // identifier value.
                return new System.Data.DataTable("JournalFields")
                {
                    Columns = {
                                    { "CHECKITEM" , typeof(bool)},
                                    { "IsAttachment", typeof (Image)},
                                    "EntryType",
                                    "Subject",
                                    "StartDate",
                                    "Duration",
                                    "Company",
                                    "Contact",
                                    "Category",
                                    { "JournalID", typeof(object)}
                                }
                };

            }

            /// <summary>
            /// Returns a new calendar schema with IsRecurrence typed bool and all date and text
            /// fields as strings.
            /// </summary>
            internal static System.Data.DataTable GetEmptyCalendarFieldsDT()
            {
                // Column lookups by name must use the exact strings shown, including the space in
                // the attachment flag column and "End", which is not "EndDate".
                return new System.Data.DataTable("CalendarFields")
                {
                    Columns = {
                                    { "CheckItem", typeof(bool)},
                                    { "IsAttachment", typeof(Image)},
                                    { "Has Attachmnet", typeof(bool)}, 
                                    "Subject", 
                                    "Location",
                                    "StartDate", 
                                    "End", 
                                    "RecPattern", 
                                    "Category", 
                                    { "IsRecurrence", typeof(bool)}, 
                                    "FolderIDString",
                                    { "CalendarID", typeof(object)}
                             }
                };
            }
        #endregion Initialise Data Table


        #region Add Columns
            /// <summary>
            /// Add Columns to the DataGrid that will hold all the preview item data
            /// </summary>
            internal static void AddColumnsToDataGridView(string ColumnName, string HeaderText, bool Visible, ColumnType colType, ref SysDataGridView p_dataGridView)
            {
                // Any exception is logged and swallowed, so the caller carries on and the grid
                // keeps whatever columns were already added.
                try
                {
                    // A colType other than Text, Checkbox or Image matches no branch, so nothing
                    // is added and nothing is logged.
                    if (colType == ColumnType.Text)
                    {
                        DataGridViewColumn textBoxColumn = new DataGridViewTextBoxColumn();
                        textBoxColumn.Name = ColumnName;
                        textBoxColumn.HeaderText = HeaderText;
                        textBoxColumn.Visible = Visible;

                        // Add appends, so each new column's index follows the order of the calls.
                        p_dataGridView.Columns.Add(textBoxColumn);
                        // Update repaints the invalidated parts of the grid at once, after each
                        // single column is added.
                        p_dataGridView.Update();

                    }
                    else if (colType == ColumnType.Checkbox)
                    {
                        DataGridViewColumn Column = new DataGridViewCheckBoxColumn();
                        Column.Name = ColumnName;
                        Column.HeaderText = HeaderText;
                        Column.Visible = Visible;
                        // Checkbox and image columns get a fixed 17-pixel width, one pixel wider
                        // than the 16x16 header image placed by the method below.
                        Column.Width = 17;

                        p_dataGridView.Columns.Add(Column);
                        p_dataGridView.Update();
                    }
                    else if (colType == ColumnType.Image)
                    {
                        DataGridViewColumn Column = new DataGridViewImageColumn();
                        Column.Name = ColumnName;
                        Column.HeaderText = HeaderText;
                        Column.Visible = Visible;
                        Column.Width = 17;
                        p_dataGridView.Columns.Add(Column);
                        p_dataGridView.Update();
                    }
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "AddColumnsToDataGridView", ex);
                }
            }

            /// <summary>
            /// Adds an image to the grid's column headder
            /// </summary>
            internal static void AddImageToDataGridViewColumnHeader(int ColumnIndex, Image objImage, ref SysDataGridView p_objGridView)
            {
                // An out-of-range ColumnIndex makes GetCellDisplayRectangle throw. The exception
                // is caught below, and no image is added.
                try
                {
                    //Get the display rectangle of the column header
                    Rectangle r = p_objGridView.GetCellDisplayRectangle(ColumnIndex, -1, true);

                    //Create a picturebox control and load the desired image.
                    PictureBox pbxHeader = new PictureBox();
                    // Row index -1 in the call above selects the header cell. The box is offset 2
                    // pixels inside it, so a header at (40, 0) puts the image at (42, 2). The
                    // position is set only once, so a later scroll or resize does not move it.
                    pbxHeader.Width = 16;
                    pbxHeader.Height = 16;
                    pbxHeader.Image = objImage;
                    pbxHeader.BorderStyle = BorderStyle.None;
                    // A transparent background lets the header show around the image.
                    pbxHeader.BackColor = Color.Transparent;

                    //Moves image to location on the grid.
                    pbxHeader.Location = new Point(r.Location.X + 2, r.Location.Y + 2);

                    //Add the control to the datagridView
                    p_objGridView.Controls.Add(pbxHeader);
                }
                catch (Exception ex)
                {
                    // Logs the failure, and the grid is left without the header image.
                    MainUserControl.LogError(CLASS_NAME, "AddImageToDataGridViewColumnHeader", ex);
                }
            }
        #endregion Add Columns

        #endregion Methods ------------------------------
    }
}
