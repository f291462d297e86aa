using System;
using System.Collections;
using System.Windows.Forms;
using GalneVan.Tools.SysDataGridView;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// Presenter of the appointment view: the appointment itself is what the view shows.
    /// </summary>
    internal class NormalCalendarViewPresenter : ViewPresenter
    {
        internal override object InitViewDetails(object p_objectToView)
        {
            return p_objectToView as AppointmentItem;
        }
    }

    /// <summary>
    /// Presenter of the contact view: the contact itself is what the view shows.
    /// </summary>
    internal class NormalContactViewPresenter : ViewPresenter
    {
        internal override object InitViewDetails(object p_objectToView)
        {
            return p_objectToView as ContactItem;
        }
    }

    /// <summary>
    /// Presenter of the task view: the task itself is what the view shows.
    /// </summary>
    internal class TaskViewPresenter : ViewPresenter
    {
        internal override object InitViewDetails(object p_objectToView)
        {
            return p_objectToView as TaskItem;
        }
    }

    /// <summary>
    /// Presenter of the reviewers' votes on a mail: the view asks the host for the votes of the
    /// mail it is given; this presenter also builds the grid's columns.
    /// </summary>
    internal class MailImportancePresenter : ViewPresenter
    {
        private const string CLASS_NAME = "MailImportancePresenter";

        internal enum ColumnType { TextBox, Image }

        internal override object InitViewDetails(object p_objectToView)
        {
            return p_objectToView as Mail;
        }

        /// <summary>Adds a text or image column, bound to the table column of the same name.</summary>
        internal void AddColumnsToDataGridView(string p_name, string p_header, bool p_visible, ColumnType p_type, ref SysDataGridView p_grid)
        {
            try
            {
                DataGridViewColumn l_column = p_type == ColumnType.Image ? (DataGridViewColumn)new DataGridViewImageColumn() : new DataGridViewTextBoxColumn();
                l_column.Name = p_name;
                l_column.DataPropertyName = p_name;
                l_column.HeaderText = p_header;
                l_column.Visible = p_visible;
                p_grid.Columns.Add(l_column);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddColumnsToDataGridView", ex);
            }
        }
    }

    /// <summary>
    /// Presenter of the hierarchical view of an item: a tree of the item, its attachments and,
    /// for embedded items, their attachments in turn. Each node's Tag is the item or attachment.
    /// </summary>
    internal class HierarchicalViewPresenter : ViewPresenter
    {
        internal override object InitViewDetails(object p_objectToView)
        {
            return p_objectToView == null ? null : BuildNode(p_objectToView, NodeText(p_objectToView));
        }

        private static TreeNode BuildNode(object p_item, string p_text)
        {
            TreeNode l_node = new TreeNode(p_text) { Tag = p_item };
            GenericMessageItem l_message = p_item as GenericMessageItem;
            if (l_message != null && l_message.Attachments != null)
            {
                foreach (Attachment l_attachment in l_message.Attachments)
                {
                    TreeNode l_child = l_attachment.EmbeddedMessage != null
                        ? BuildNode(l_attachment.EmbeddedMessage, l_attachment.DisplayName ?? l_attachment.FileName)
                        : new TreeNode(l_attachment.DisplayName ?? l_attachment.FileName);
                    l_child.Tag = l_attachment;
                    l_node.Nodes.Add(l_child);
                }
            }
            return l_node;
        }

        private static string NodeText(object p_item)
        {
            Mail l_mail = p_item as Mail;
            return l_mail != null ? l_mail.Subject : Convert.ToString(p_item);
        }
    }
}
