/*
 * Base view that reads an item's fields by reflection and writes them as bold "Label: value" lines
 * into a read-only rich text box, with the item's attachments as links above it. ShowItem stores
 * the item and tokens and calls Render, which can run again later on the same stored item. Derived
 * views pick the fields through FieldNames and supply attachment bytes by overriding
 * GetAttachmentData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GalneVan.Tools.SysMVPCommon;
using GalneVan.Widgets.BriroNex;
using SelriVel.UI.MailPreview;

namespace SysPreviewControls.UserControls
{
    /// <summary>
    /// Shows an item's fields as "Label: value" lines (the fields a derived view names, those the
    /// item has and that are not empty), marking the search hits of each field. An item with
    /// attachments lists them below; a clicked one is asked from the host and saved where the user
    /// chooses.
    /// </summary>
    public abstract class DetailItemView : MVPUserControlView
    {
        private const string CLASS_NAME = "DetailItemView";
        protected readonly RichTextBox m_rtbFields = new RichTextBox();
        private readonly FlowLayoutPanel m_pnlAttachments = new FlowLayoutPanel();
        private object m_objItem;
        private Dictionary<string, HighlightTokens[]> m_dictTokens;

        /// <summary>
        /// The Fill box is added before the Top panel. Docking lays out the last-added control
        /// first, so the panel takes its strip and the box fills the rest.
        /// </summary>
        protected DetailItemView()
        {
            m_rtbFields.Dock = DockStyle.Fill;
            m_rtbFields.ReadOnly = true;
            m_rtbFields.BackColor = SystemColors.Window;
            m_pnlAttachments.Dock = DockStyle.Top;
            m_pnlAttachments.AutoSize = true;
            Controls.Add(m_rtbFields);
            Controls.Add(m_pnlAttachments);
        }

        /// <summary>Names of the item's fields (properties or fields) to show, in order.</summary>
        protected abstract string[] FieldNames { get; }

        /// <summary>The attachment's bytes for its id, from the host; null when none is hooked.</summary>
        protected virtual byte[] GetAttachmentData(object p_attachmentID) { return null; }

        public void ClearValues()
        {
            m_objItem = null;
            m_dictTokens = null;
            m_rtbFields.Clear();
            // Disposing a control removes it from the panel, so index 0 always holds the next one
            // and the loop ends when the panel is empty.
            while (m_pnlAttachments.Controls.Count > 0)
                m_pnlAttachments.Controls[0].Dispose();
        }

        protected bool ShowItem(object p_item, Dictionary<string, HighlightTokens[]> p_tokens)
        {
            ClearValues();
            if (p_item == null)
                return false;
            m_objItem = p_item;
            m_dictTokens = p_tokens;
            Render();
            return true;
        }

        /// <summary>Writes the lines again (after a language change).</summary>
        protected void Render()
        {
            if (m_objItem == null)
                return;
            m_rtbFields.Clear();
            foreach (string l_field in FieldNames)
            {
                object l_value = ReadMember(m_objItem, l_field);
                // A collection other than a string becomes its items joined with ", ", so a list
                // of "A" and "B" gives "A, B". Anything else goes through Convert.ToString, which
                // gives an empty string for null.
                string l_text = l_value is IEnumerable && !(l_value is string) ? JoinValues((IEnumerable)l_value) : Convert.ToString(l_value);
                // Missing or empty values and DateTime.MinValue dates produce no line, but false
                // booleans and zero numbers still show.
                if (string.IsNullOrEmpty(l_text) || (l_value is DateTime && (DateTime)l_value == DateTime.MinValue))
                    continue;
                // SelectionFont at the end of the text styles what is appended next, so the label
                // is bold and the value regular.
                m_rtbFields.SelectionFont = new Font(m_rtbFields.Font, FontStyle.Bold);
                m_rtbFields.AppendText(Label(l_field) + ": ");
                m_rtbFields.SelectionFont = m_rtbFields.Font;
                // The value's start offset lets Highlight turn match positions within the value
                // into positions in the box.
                int l_start = m_rtbFields.TextLength;
                m_rtbFields.AppendText(l_text + Environment.NewLine);
                Highlight(l_start, l_text, l_field);
            }
            ShowAttachments(ReadMember(m_objItem, "Attachments") as IEnumerable);
        }

        private void Highlight(int p_start, string p_text, string p_field)
        {
            if (m_dictTokens == null)
                return;
            // Tokens stored under the field's name mark only that field, while those under the
            // empty key mark every field.
            foreach (string l_key in new string[] { p_field, "" })
            {
                HighlightTokens[] l_tokens;
                if (!m_dictTokens.TryGetValue(l_key, out l_tokens) || l_tokens == null)
                    continue;
                foreach (HighlightTokens l_token in l_tokens)
                {
                    string l_pattern = l_token == null ? null : l_token.ToPattern();
                    if (l_pattern == null)
                        continue;
                    // Matching is case-insensitive and runs on the value's text alone, so a hit
                    // cannot span the label or another line.
                    foreach (Match l_match in Regex.Matches(p_text, l_pattern, RegexOptions.IgnoreCase))
                    {
                        m_rtbFields.Select(p_start + l_match.Index, l_match.Length);
                        m_rtbFields.SelectionBackColor = l_token.objColor;
                    }
                }
            }
            m_rtbFields.Select(m_rtbFields.TextLength, 0);
        }

        private void ShowAttachments(IEnumerable p_attachments)
        {
            if (p_attachments == null)
                return;
            foreach (object l_attachment in p_attachments)
            {
                // The link shows DisplayName, or FileName when that is empty, and keeps
                // Attachment_ID as its tag for the click.
                string l_name = Convert.ToString(ReadMember(l_attachment, "DisplayName"));
                if (string.IsNullOrEmpty(l_name))
                    l_name = Convert.ToString(ReadMember(l_attachment, "FileName"));
                LinkLabel l_link = new LinkLabel { Text = l_name, Tag = ReadMember(l_attachment, "Attachment_ID"), AutoSize = true };
                l_link.LinkClicked += Attachment_LinkClicked;
                m_pnlAttachments.Controls.Add(l_link);
            }
        }

        private void Attachment_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                LinkLabel l_link = (LinkLabel)sender;
                // A null result, as the base GetAttachmentData gives, ends the click with nothing
                // saved.
                byte[] l_data = GetAttachmentData(l_link.Tag);
                if (l_data == null)
                    return;
                using (SaveFileDialog l_dialog = new SaveFileDialog { FileName = l_link.Text })
                    if (l_dialog.ShowDialog(this) == DialogResult.OK)
                        System.IO.File.WriteAllBytes(l_dialog.FileName, l_data);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Attachment_LinkClicked", ex);
            }
        }

        private static string JoinValues(IEnumerable p_values)
        {
            List<string> l_values = new List<string>();
            foreach (object l_value in p_values)
                l_values.Add(Convert.ToString(l_value));
            return string.Join(", ", l_values.ToArray());
        }

        /// <summary>"BusinessTelephoneNumber" gives "Business Telephone Number".</summary>
        private static string Label(string p_field)
        {
            // Leading 'm' and '_' characters are trimmed, and a space goes between a lowercase
            // letter or digit and the capital after it. So "m_TagList" gives "Tag List",
            // "Email1Address" gives "Email1 Address" and "OrganizationalIDNumber" gives
            // "Organizational IDNumber".
            return Regex.Replace(p_field.TrimStart('m', '_'), @"(?<=[a-z0-9])(?=[A-Z])", " ");
        }

        internal static object ReadMember(object p_item, string p_name)
        {
            // Only public instance members are found. A property is tried first, and indexed
            // properties are passed over because they need arguments; a name matching neither
            // gives null.
            const BindingFlags FLAGS = BindingFlags.Public | BindingFlags.Instance;
            PropertyInfo l_property = p_item.GetType().GetProperty(p_name, FLAGS);
            if (l_property != null && l_property.GetIndexParameters().Length == 0)
                return l_property.GetValue(p_item, null);
            FieldInfo l_field = p_item.GetType().GetField(p_name, FLAGS);
            return l_field == null ? null : l_field.GetValue(p_item);
        }
    }
}
