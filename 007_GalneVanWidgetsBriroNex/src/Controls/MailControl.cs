using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex;

namespace SelriVel.UI.MailPreview
{
    /// <summary>What a clicked attachment is: the tag given with AddAttachment.</summary>
    public class Event_Attachment_InputParams
    {
        public object _SelectedAttachmentTag;
    }

    /// <summary>The item an attachment holds (an embedded message), to be shown by itself.</summary>
    public class Event_Attachment_ReturnParams
    {
        public object _PreviewObject;
    }

    /// <summary>
    /// The mail reader: header rows (From, To, Cc, Bcc, Subject, folder, date), the tags, the
    /// attachment strip and the body, with search hits marked. The body is shown as text (HTML is
    /// turned into text; a file path given as body is read, a MIME file's HTML or text part taken).
    /// A clicked attachment is asked from the host (EventGetSelectedAttachmentData) and written to
    /// the preview folder and opened, or saved where the user says when its type cannot be
    /// previewed; an attachment without bytes is asked as an item (EventGetPreviewData) and shown.
    /// </summary>
    public class MailControl : UserControl
    {
        private const string CLASS_NAME = "MailControl";

        public enum AttributeName { From, To, Cc, Bcc, Subject, FolderPath, SentOn }
        public enum BodyType { Html, Rtf, PlainText, Configurable }
        public enum AttachmentUITheme { Standard, SQA }
        public enum PreviewAttachmentInControl { ShowSeparateTab, ShowInSameTab }
        public enum PreviewAttachment { PreviewInContol, Show }

        public delegate byte[] GetAttachmentData(object p_selectedAttachmentTag);
        public delegate Dictionary<string, string> GetTagDescription(string p_tagName, object p_mailID);
        public delegate Event_Attachment_ReturnParams GetPreviewAttacmentData(Event_Attachment_InputParams p_params);

        public event GetAttachmentData EventGetSelectedAttachmentData;
        public event GetTagDescription EventGetTagDescription;
        public event GetPreviewAttacmentData EventGetPreviewData;

        /// <summary>Folder an attachment is written to before it is opened.</summary>
        public static string m_strPreViewFolderPath;
        /// <summary>Upper-case extensions (".PDF") that are opened; others are offered for saving.</summary>
        public static List<string> m_objSupportedExtention;

        public AttachmentUITheme AttachmentTheme { get; set; }
        public PreviewAttachmentInControl ShowAttachmentPreviewInControl { get; set; }
        public PreviewAttachment ShowAttachmentPreview { get; set; }

        private readonly TableLayoutPanel m_tblHeader = new TableLayoutPanel();
        private readonly Dictionary<AttributeName, Label> m_dictLabels = new Dictionary<AttributeName, Label>();
        private readonly Dictionary<AttributeName, RichTextBox> m_dictValues = new Dictionary<AttributeName, RichTextBox>();
        private readonly FlowLayoutPanel m_pnlTags = new FlowLayoutPanel();
        private readonly FlowLayoutPanel m_pnlAttachments = new FlowLayoutPanel();
        private readonly RichTextBox m_rtbBody = new RichTextBox();
        private readonly ToolTip m_toolTip = new ToolTip();
        private object m_objMailID;
        private bool m_blShowTagList;
        private bool m_blShowBcc = true;

        public MailControl()
        {
            m_tblHeader.Dock = DockStyle.Top;
            m_tblHeader.AutoSize = true;
            m_tblHeader.ColumnCount = 2;
            m_tblHeader.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            m_tblHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (AttributeName l_name in Enum.GetValues(typeof(AttributeName)))
            {
                Label l_label = new Label { AutoSize = true, Font = new Font(Font, FontStyle.Bold), Margin = new Padding(3, 3, 3, 0) };
                RichTextBox l_value = new RichTextBox { ReadOnly = true, BorderStyle = BorderStyle.None, Multiline = false, Dock = DockStyle.Fill, Height = 18, BackColor = SystemColors.Window };
                m_dictLabels[l_name] = l_label;
                m_dictValues[l_name] = l_value;
                m_tblHeader.Controls.Add(l_label);
                m_tblHeader.Controls.Add(l_value);
            }
            m_pnlTags.Dock = m_pnlAttachments.Dock = DockStyle.Top;
            m_pnlTags.AutoSize = m_pnlAttachments.AutoSize = true;
            m_rtbBody.Dock = DockStyle.Fill;
            m_rtbBody.ReadOnly = true;
            m_rtbBody.BackColor = SystemColors.Window;
            Controls.Add(m_rtbBody);
            Controls.Add(m_pnlAttachments);
            Controls.Add(m_pnlTags);
            Controls.Add(m_tblHeader);
            OnLanguageChanged(ResourceMapper.SelectedLanguage);
            ResetMailControl();
        }

        public bool ShowTagListInControl
        {
            get { return m_blShowTagList; }
            set { m_blShowTagList = value; m_pnlTags.Visible = value && m_pnlTags.Controls.Count > 0; }
        }

        public bool Visiblity_MailHeaderBCC
        {
            get { return m_blShowBcc; }
            set { m_blShowBcc = value; ShowRow(AttributeName.Bcc); }
        }

        /// <summary>Empties the headers, tags, attachments and body.</summary>
        public void ResetMailControl()
        {
            try
            {
                foreach (AttributeName l_name in m_dictValues.Keys)
                {
                    m_dictValues[l_name].Clear();
                    ShowRow(l_name);
                }
                ClearPanel(m_pnlTags);
                ClearPanel(m_pnlAttachments);
                m_rtbBody.Clear();
                m_objMailID = null;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetMailControl", ex);
            }
        }

        /// <summary>Sets a header row's text and marks the tokens in it.</summary>
        public void AddValue(AttributeName p_attribute, string p_value, HighlightTokens[] p_tokens)
        {
            RichTextBox l_box = m_dictValues[p_attribute];
            l_box.Text = p_value ?? string.Empty;
            Highlight(l_box, p_tokens);
            ShowRow(p_attribute);
        }

        /// <summary>Shows a body whose kind is told by its content (a file, RTF, HTML or text).</summary>
        public void AddBody(string p_value)
        {
            BodyType l_type = BodyType.PlainText;
            if (!string.IsNullOrEmpty(p_value))
            {
                if (p_value.TrimStart().StartsWith(@"{\rtf", StringComparison.Ordinal))
                    l_type = BodyType.Rtf;
                else if (IsFile(p_value) || Regex.IsMatch(p_value, @"<\s*(html|body|div|p|br)\b", RegexOptions.IgnoreCase))
                    l_type = BodyType.Html;
            }
            AddBody(p_value, l_type, null);
        }

        /// <summary>
        /// Shows the body: an HTML body (markup, or the path of an HTML or MIME file) as its text,
        /// an RTF body as formatted text, plain text as is; then marks the tokens.
        /// </summary>
        public void AddBody(string p_value, BodyType p_type, HighlightTokens[] p_tokens)
        {
            if (p_type == BodyType.Configurable)
            {
                AddBody(p_value);
                return;
            }
            m_rtbBody.Clear();
            if (p_type == BodyType.Rtf)
            {
                try { m_rtbBody.Rtf = p_value; }
                catch (ArgumentException) { m_rtbBody.Text = p_value ?? string.Empty; }
            }
            else if (p_type == BodyType.Html)
                m_rtbBody.Text = HtmlToText(IsFile(p_value) ? ReadHtmlFile(p_value) : p_value);
            else
                m_rtbBody.Text = p_value ?? string.Empty;
            Highlight(m_rtbBody, p_tokens);
        }

        /// <summary>Adds an attachment to the strip; its tag is handed back when it is clicked.</summary>
        public void AddAttachment(string p_name, object p_tag, bool p_highlight, Color p_color)
        {
            LinkLabel l_link = new LinkLabel { Text = p_name, Tag = p_tag, AutoSize = true };
            if (p_highlight)
                l_link.BackColor = p_color;
            l_link.LinkClicked += (s, e) => AttachmentPreview_Click(s, e);
            m_pnlAttachments.Controls.Add(l_link);
            m_pnlAttachments.Visible = true;
        }

        /// <summary>Shows the mail's tags; a clicked tag shows its description from the host.</summary>
        public void AddTags(List<string> p_tags, object p_mailID)
        {
            m_objMailID = p_mailID;
            foreach (string l_tag in p_tags)
            {
                LinkLabel l_link = new LinkLabel { Text = l_tag, Tag = l_tag, AutoSize = true };
                l_link.LinkClicked += Tag_LinkClicked;
                m_pnlTags.Controls.Add(l_link);
            }
            m_pnlTags.Visible = m_blShowTagList && m_pnlTags.Controls.Count > 0;
        }

        /// <summary>Relabels the header rows in the given language.</summary>
        public void OnLanguageChanged(string p_language)
        {
            foreach (KeyValuePair<AttributeName, Label> l_pair in m_dictLabels)
                l_pair.Value.Text = ResourceFetcher.GetString("MAILCONTROL_" + l_pair.Key.ToString().ToUpper()) + ":";
        }

        /// <summary>
        /// Opens the attachment behind the clicked label (its Tag): its bytes are written to the
        /// preview folder and opened with the system's viewer, or saved where the user chooses when
        /// its type is not one the preview shows. An attachment with no bytes is asked for as an
        /// item (an embedded message) and that item is shown.
        /// </summary>
        public void AttachmentPreview_Click(object sender, EventArgs e)
        {
            try
            {
                object l_tag = sender is ToolStripItem ? ((ToolStripItem)sender).Tag : ((Control)sender).Tag;
                string l_name = sender is ToolStripItem ? ((ToolStripItem)sender).Text : ((Control)sender).Text;
                byte[] l_data = EventGetSelectedAttachmentData == null ? null : EventGetSelectedAttachmentData(l_tag);
                if (l_data == null)
                {
                    Event_Attachment_ReturnParams l_return = EventGetPreviewData == null ? null
                        : EventGetPreviewData(new Event_Attachment_InputParams { _SelectedAttachmentTag = l_tag });
                    if (l_return != null && l_return._PreviewObject != null)
                        ShowItem(l_name, l_return._PreviewObject);
                    return;
                }
                string l_extension = Path.GetExtension(l_name).ToUpper();
                if (m_objSupportedExtention != null && !m_objSupportedExtention.Contains(l_extension))
                {
                    using (SaveFileDialog l_dialog = new SaveFileDialog { FileName = l_name })
                        if (l_dialog.ShowDialog(this) == DialogResult.OK)
                            File.WriteAllBytes(l_dialog.FileName, l_data);
                    return;
                }
                string l_folder = string.IsNullOrEmpty(m_strPreViewFolderPath) ? Path.GetTempPath() : m_strPreViewFolderPath;
                Directory.CreateDirectory(l_folder);
                string l_path = Path.Combine(l_folder, Path.GetFileName(l_name));
                File.WriteAllBytes(l_path, l_data);
                Process.Start(new ProcessStartInfo(l_path) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AttachmentPreview_Click", ex);
            }
        }

        private void Tag_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                LinkLabel l_link = (LinkLabel)sender;
                Dictionary<string, string> l_description = EventGetTagDescription == null ? null
                    : EventGetTagDescription((string)l_link.Tag, m_objMailID);
                if (l_description == null)
                    return;
                List<string> l_lines = new List<string>();
                foreach (KeyValuePair<string, string> l_pair in l_description)
                    l_lines.Add(l_pair.Key + ": " + l_pair.Value);
                m_toolTip.Show(string.Join(Environment.NewLine, l_lines.ToArray()), l_link, 0, l_link.Height, 5000);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Tag_LinkClicked", ex);
            }
        }

        private void ShowItem(string p_title, object p_item)
        {
            Form l_form = new Form { Text = p_title, Size = new Size(600, 500), StartPosition = FormStartPosition.CenterParent };
            l_form.Controls.Add(new PropertyGrid { SelectedObject = p_item, Dock = DockStyle.Fill, ToolbarVisible = false });
            l_form.Show(this);
        }

        private void ShowRow(AttributeName p_name)
        {
            bool l_visible = m_dictValues[p_name].TextLength > 0 && (p_name != AttributeName.Bcc || m_blShowBcc);
            m_dictLabels[p_name].Visible = m_dictValues[p_name].Visible = l_visible;
        }

        private static void ClearPanel(Control p_panel)
        {
            while (p_panel.Controls.Count > 0)
                p_panel.Controls[0].Dispose();
            p_panel.Visible = false;
        }

        private static bool IsFile(string p_value)
        {
            return !string.IsNullOrEmpty(p_value) && p_value.Length < 260 && p_value.IndexOfAny(Path.GetInvalidPathChars()) < 0 && File.Exists(p_value);
        }

        /// <summary>The HTML of a file: a MIME file's HTML part (or its text part), else the file's text.</summary>
        private static string ReadHtmlFile(string p_path)
        {
            string l_text = File.ReadAllText(p_path);
            if (!Regex.IsMatch(l_text, @"^(MIME-Version|Content-Type|From|Received|Date|Subject|Return-Path|Message-ID):", RegexOptions.IgnoreCase | RegexOptions.Multiline))
                return l_text;
            MimeKit.MimeMessage l_message = MimeKit.MimeMessage.Load(p_path);
            return l_message.HtmlBody ?? System.Net.WebUtility.HtmlEncode(l_message.TextBody ?? string.Empty);
        }

        /// <summary>The text of HTML markup: no scripts or styles, line breaks for blocks, entities decoded.</summary>
        internal static string HtmlToText(string p_html)
        {
            if (string.IsNullOrEmpty(p_html))
                return string.Empty;
            string l_text = Regex.Replace(p_html, @"<(script|style|head)\b.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            bool l_pre = Regex.IsMatch(l_text, @"<pre\b", RegexOptions.IgnoreCase);
            if (!l_pre)
                l_text = Regex.Replace(l_text, @"\s+", " ");
            l_text = Regex.Replace(l_text, @"<\s*(br|/p|/div|/tr|/h[1-6]|/li)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            l_text = Regex.Replace(l_text, @"<[^>]*>", "");
            return System.Net.WebUtility.HtmlDecode(l_text).Trim();
        }

        /// <summary>Marks every match of the tokens in the box with the token's colour.</summary>
        internal static void Highlight(RichTextBox p_box, HighlightTokens[] p_tokens)
        {
            if (p_tokens == null)
                return;
            string l_text = p_box.Text;
            foreach (HighlightTokens l_token in p_tokens)
            {
                string l_pattern = l_token == null ? null : l_token.ToPattern();
                if (l_pattern == null)
                    continue;
                foreach (Match l_match in Regex.Matches(l_text, l_pattern, RegexOptions.IgnoreCase))
                {
                    p_box.Select(l_match.Index, l_match.Length);
                    p_box.SelectionBackColor = l_token.objColor;
                }
            }
            p_box.Select(0, 0);
        }
    }
}
