/*
 * Builds the attachment grid and the map from file extension to category that goes with it.
 * AddColumnsToAttachmentViewTabDataGrid returns a SysDataGridView with named columns.
 * SetVirtualDataSource later compares these names with a table's column names, so table columns
 * with matching names fill these columns instead of getting hidden ones of their own.
 * LoadFileExtensionsAndTheirCategory turns a static category table into a dictionary. Both methods
 * log exceptions through MainUserControl.LogError and return normally, so callers get a partial
 * result rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex.Infrastructure
{
    /// <summary>
    /// Helpers of the attachment grid: its columns, and the category of each file extension.
    /// </summary>
    internal class Common
    {
        private const string CLASS_NAME = "Common";

        /// <summary>The shortcut keys in force, as ResourceFetcher.LocalManager holds them.</summary>
        internal Dictionary<string, string> m_strShortcutKeys;

        /// <summary>
        /// Each row starts with the category name, followed by its extensions in lower case with
        /// the dot; the last row maps the literal key "other" to itself as the fallback entry.
        /// </summary>
        private static readonly string[][] m_arrCategories = new string[][] {
            new string[] { "documents", ".doc", ".docx", ".docm", ".dot", ".dotx", ".rtf", ".odt", ".txt", ".log" },
            new string[] { "spreadsheets", ".xls", ".xlsx", ".xlsm", ".xlt", ".csv", ".ods" },
            new string[] { "presentations", ".ppt", ".pptx", ".pps", ".ppsx", ".odp" },
            new string[] { "pdf", ".pdf" },
            new string[] { "images", ".bmp", ".gif", ".jpg", ".jpeg", ".png", ".tif", ".tiff", ".ico" },
            new string[] { "emails", ".eml", ".msg", ".mht", ".ics", ".vcf" },
            new string[] { "web", ".htm", ".html", ".xml" },
            new string[] { "archives", ".zip", ".rar", ".7z", ".gz", ".tar", ".cab" },
            new string[] { "audio", ".mp3", ".wav", ".wma" },
            new string[] { "video", ".avi", ".mp4", ".mpg", ".mov", ".wmv" },
            new string[] { "executables", ".exe", ".dll", ".bat", ".msi" },
            new string[] { "other", "other" } };

        /// <summary>
        /// Fills the map from lower-case extension (with its dot; "other" for the rest) to the
        /// name of its category.
        /// </summary>
        internal void LoadFileExtensionsAndTheirCategory(ref Dictionary<string, string> p_objExtWithCategory)
        {
            try
            {
                // The map is passed by ref so that a null map can be replaced and the new instance
                // reaches the caller; an existing map keeps its other entries.
                if (p_objExtWithCategory == null)
                    p_objExtWithCategory = new Dictionary<string, string>();
                // Index 0 is skipped because it holds the category name; for example the row
                // "pdf", ".pdf" adds the single entry ".pdf" → "pdf". The indexer overwrites
                // existing keys, so repeated calls do not throw and a key listed twice takes the
                // later category.
                foreach (string[] l_category in m_arrCategories)
                    for (int i = 1; i < l_category.Length; i++)
                        p_objExtWithCategory[l_category[i]] = l_category[0];
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadFileExtensionsAndTheirCategory", ex);
            }
        }

        /// <summary>
        /// A new, empty attachment grid with its columns: tick box, icon, name, mail subject,
        /// extension, source file, size, and the hidden item and attachment ids.
        /// </summary>
        internal GalneVan.Tools.SysDataGridView.SysDataGridView AddColumnsToAttachmentViewTabDataGrid()
        {
            // Created before the try so a grid is returned even if adding a column fails, holding
            // the columns added up to that point.
            GalneVan.Tools.SysDataGridView.SysDataGridView l_grid = new GalneVan.Tools.SysDataGridView.SysDataGridView();
            try
            {
                l_grid.AllowUserToAddRows = false;
                l_grid.AllowUserToDeleteRows = false;
                l_grid.RowHeadersVisible = false;
                l_grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Unlike the text columns, the tick column is not made read-only, and
                // SysDataGridView toggles its value on click.
                l_grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = MessageClass.constants.AttachmentsDTCols.SELECT_ALL, HeaderText = "", Width = 20 });
                l_grid.Columns.Add(new DataGridViewImageColumn { Name = MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ICON, HeaderText = "" });
                AddTextColumn(l_grid, MessageClass.constants.AttachmentsDTCols.ATTACHMENT_NAME, ResourceFetcher.AttachmentsGridColDispNames.ATTACHMENT_NAME, true);
                AddTextColumn(l_grid, MessageClass.constants.AttachmentsDTCols.MAIL_SUBJECT, ResourceFetcher.AttachmentsGridColDispNames.MAIL_SUBJECT, true);
                // Hidden columns still take values from their matching table columns, so the
                // extension, source file and the two ids can be read from a row's cells without
                // being shown.
                AddTextColumn(l_grid, MessageClass.constants.AttachmentsDTCols.EXTENSION, "", false);
                AddTextColumn(l_grid, MessageClass.constants.AttachmentsDTCols.SOURCE_FILE_NAME, ResourceFetcher.AttachmentsGridColDispNames.SOURCE_FILE_NAME, false);
                AddTextColumn(l_grid, MessageClass.constants.AttachmentsDTCols.ATTACHMENT_SIZE, ResourceFetcher.AttachmentsGridColDispNames.ATTACHMENT_SIZE, true);
                AddTextColumn(l_grid, MessageClass.constants.AttachmentsDTCols.Mail_ID_CLASS_OBJECT, "", false);
                AddTextColumn(l_grid, MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ID_CLASS_OBJECT, "", false);
                ((DataGridViewImageColumn)l_grid.Columns[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ICON]).DefaultCellStyle.NullValue = null;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddColumnsToAttachmentViewTabDataGrid", ex);
            }
            return l_grid;
        }

        private static void AddTextColumn(DataGridView p_grid, string p_name, string p_header, bool p_visible)
        {
            DataGridViewTextBoxColumn l_column = new DataGridViewTextBoxColumn();
            l_column.Name = p_name;
            l_column.HeaderText = p_header;
            l_column.Visible = p_visible;
            // Every text column is read-only, so only the tick column's changes are written back
            // to the table through CellValuePushed.
            l_column.ReadOnly = true;
            p_grid.Columns.Add(l_column);
        }
    }
}
