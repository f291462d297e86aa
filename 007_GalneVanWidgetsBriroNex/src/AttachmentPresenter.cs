/*
 * Builds tool-strip labels for message attachments, each showing a cleaned file name and the
 * shell's small icon for its extension, with the attachment ID kept in Tag. AddAttachments cleans
 * each attachment's name and hands it to AddAttachment. AddAttachment only creates labels when the
 * static theme is SQA, and only wires the preview double-click when the static preview setting is
 * Show. On double-click, a MailControl is created with a temp preview folder, and its requests for
 * attachment bytes are routed back through this class's own event, so a host must subscribe to
 * EventGetSelectedAttachmentData for previews to receive data. Exceptions are logged rather than
 * rethrown.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Runtime.InteropServices;

namespace GalneVan.Widgets.BriroNex
{
    internal class AttachmentPresenter
    {
        #region fields
        string CLASS_NAME = "AttachmentPresenter";
        /// <summary>
        /// Static, so the setting is shared by every instance, and it must be set before
        /// AddAttachment runs because it decides whether a double-click preview handler is
        /// attached.
        /// </summary>
        public static SelriVel.UI.MailPreview.MailControl.PreviewAttachment m_attachPreview;
        /// <summary>
        /// Also static and shared; any value other than SQA makes AddAttachment add nothing at all.
        /// </summary>
        public static SelriVel.UI.MailPreview.MailControl.AttachmentUITheme m_attachmentTheme;
        #endregion

       
        /// <summary>
        /// Delegate
        /// </summary>
        public delegate byte[] GetAttachmentData(object SelectedAttachmentID);

        /// <summary>
        /// Event
        /// </summary>
        public event GetAttachmentData EventGetSelectedAttachmentData;


        /// <summary>
        /// Add multiple attachments.
        ///</summary>
        internal void AddAttachments(ArrayList ArrAttachmentObj, ref ToolStrip AttachmentToolStrip)
        {
            TORTEZA.SysMessagingItems.Attachment attach = null;
            try
            {
                // A null or empty list adds nothing.
                if (ArrAttachmentObj != null && ArrAttachmentObj.Count > 0)
                {
                    for (int i = 0; i < ArrAttachmentObj.Count; i++)
                    {
                        // The per-item try lets one bad entry, such as an object of another type
                        // failing the cast, be logged while the loop carries on with the rest.
                        try
                        {
                            if (ArrAttachmentObj[i] != null)
                            {
                                string attachmentName = null;
                                attach = (TORTEZA.SysMessagingItems.Attachment)ArrAttachmentObj[i];
                                // Trailing '\0' characters are trimmed on the attachment object
                                // itself, not only on a local copy.
                                attach.FileName = attach.FileName.TrimEnd('\0');
                                if (attach.IsEmbeded)
                                {
                                    string filename = attach.FileName;
                                    filename = RemoveInvalidCharsFromFileName(filename);

                                    // An embedded item with no extension gets ".eml" appended
                                    // after cleaning, e.g. "Re: hi" becomes "Re_ hi.eml".
                                    if (String.IsNullOrEmpty(attach.Extension))
                                    {
                                        attachmentName = filename + ".eml";

                                    }
                                    else
                                    {
                                        attachmentName = filename;
                                    }
                                }
                                else
                                {
                                    attachmentName = attach.FileName;
                                    attachmentName = RemoveInvalidCharsFromFileName(attachmentName);
                                }
                                // The label gets the attachment ID as its Tag and the toolstrip's
                                // own back colour, with no highlight.
                                AddAttachment(attachmentName, attach.Attachment_ID, false, Color.Empty, ref AttachmentToolStrip);
                                attach = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError(CLASS_NAME, "AddAttachments", ex);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddAttachments", ex);
            }
            finally
            {
                ArrAttachmentObj = null;
            }
        }

        /// <summary>
        /// Replaces every character the platform forbids in file names with '_' and then cuts the
        /// result to 250 characters, e.g. "a/b?.txt" becomes "a_b_.txt"; a null name throws, which
        /// the caller's catch logs.
        /// </summary>
        private string RemoveInvalidCharsFromFileName(string filename)
        {
            string name = filename;
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }

            if (name.Length > 250)
            {
                name = name.Substring(0, 250);
            }

            return name;

        }

        /// <summary>
        /// Add Attachment In Collection
        /// </summary>
        public void AddAttachment(string Value, object Tag, bool blHighlight, System.Drawing.Color p_objColor, ref ToolStrip AttachmentToolStrip)
        {
            try
            {
                // A null Value throws here and is logged, so no label is added.
                if (Value.EndsWith("\0"))
                {
                    Value = Value.TrimEnd('\0');
                }

                if (m_attachmentTheme == SelriVel.UI.MailPreview.MailControl.AttachmentUITheme.SQA)
                {

                    ToolStripLabel attachment = new ToolStripLabel();
                    if (blHighlight)
                    {
                        attachment.BackColor = p_objColor;
                    }
                    else
                    {
                        attachment.BackColor = AttachmentToolStrip.BackColor;
                    }
                    attachment.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    // If GetIcon returns null, ToBitmap throws before the label is added to the
                    // strip, so that attachment is logged and not shown.
                    using (System.Drawing.Icon objIcon = GetIcon(Value, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Icons\\"))
                    {
                        attachment.Image = objIcon.ToBitmap();
                    }
                    attachment.TextImageRelation = TextImageRelation.ImageBeforeText;

                    attachment.Text = Value;
                    attachment.AutoSize = true;
                    attachment.Tag = Tag;
                    attachment.DoubleClickEnabled = true;
                    attachment.Dock = DockStyle.Fill;

                    AttachmentToolStrip.Items.Add(attachment);

                    // Labels always have double-click enabled, but they get a handler only in Show
                    // mode.
                    if (m_attachPreview == SelriVel.UI.MailPreview.MailControl.PreviewAttachment.Show)
                    {
                        attachment.DoubleClick += new EventHandler(Attachment_DoubleClick);
                    }
                    attachment = null;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddAttachment", ex);
            }
            finally
            {
                Tag = null;
            }

        }

        /// <summary>
        /// Attachment double click event handler
        /// </summary>
        private void Attachment_DoubleClick(object sender, EventArgs e)
        {
            string CURRENT_METHOD = "Attachment_DoubleClick";
            try
            {
                // The preview folder is "temp" at the root of the assembly's drive, e.g. an
                // assembly under C:\App\bin gives C:\temp.
                string root = Path.GetPathRoot(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                root += "temp";

                if (!Directory.Exists(root))
                {
                    Directory.CreateDirectory(root);
                }

                // The static preview path is set before the MailControl is constructed and
                // clicked.
                SelriVel.UI.MailPreview.MailControl.m_strPreViewFolderPath = root;
                SelriVel.UI.MailPreview.MailControl mailControlObj = new SelriVel.UI.MailPreview.MailControl();
                // Removing the handler before adding it keeps at most one copy of it on the
                // control.
                mailControlObj.EventGetSelectedAttachmentData -= new SelriVel.UI.MailPreview.MailControl.GetAttachmentData(mailControlObj_EventGetSelectedAttachmentData);
                mailControlObj.EventGetSelectedAttachmentData += new SelriVel.UI.MailPreview.MailControl.GetAttachmentData(mailControlObj_EventGetSelectedAttachmentData);

                // The clicked label is passed on as the sender, so the preview works from that
                // label.
                mailControlObj.AttachmentPreview_Click(sender, e);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, CURRENT_METHOD, ex);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Forwards MailControl's request to this class's event; it returns null when nothing
        /// subscribes or when the subscriber throws.
        /// </summary>
        internal byte[] mailControlObj_EventGetSelectedAttachmentData(object SelectedAttachmentID)
        {
            string CURRENT_METHOD = "mailControlObj_EventGetSelectedAttachmentData";
            byte[] attachmentData = null;
            try
            {
                if (EventGetSelectedAttachmentData != null)
                {
                    attachmentData = EventGetSelectedAttachmentData(SelectedAttachmentID);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, CURRENT_METHOD, ex);
            }

            return attachmentData;
        }

        /// <summary>
        /// Appends an increasing counter until no matching file exists, e.g. "report" with ".pdf"
        /// tries report0.pdf, report1.pdf and so on, and returns the first free name through
        /// f_fileName; even a free base name gets "0" appended.
        /// </summary>
        private void RenameFileWithNewName(string f_oldFileName, ref string f_fileName, string p_previewFolderPath, string f_fileExtention)
        {
            int i = 0;
            string strNewFileName = string.Empty;
            try
            {
                while (true)
                {
                    strNewFileName = f_oldFileName;
                    strNewFileName += i.ToString();
                    if (!File.Exists(p_previewFolderPath + "\\" + strNewFileName + f_fileExtention))
                    {
                        break;
                    }
                    i++;
                }

                f_fileName = strNewFileName;
               
            }
            catch (Exception ex)
            {
				MainUserControl.LogError(CLASS_NAME, "RenameFileWithNewName", ex);
            }
            finally { p_previewFolderPath = null; f_oldFileName = null; strNewFileName = null; }
        }

        /// <summary>
        /// Releases the native icon handle returned by the shell once a managed copy has been made.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        private System.Drawing.Icon GetIcon(string fileName, string PathToStoreIcons)
        {
            Helper.SHFILEINFO shinfo = new Helper.SHFILEINFO();
           
            string strExtension = null;

            const SHGFI SMALL_ICON_FLAGS = SHGFI.Icon | SHGFI.SmallIcon;
            const uint NO_FILE_ATTRIBUTES = 0x00;

            string strIconFolder = PathToStoreIcons;

            // When the folder next to the assembly cannot be written, a folder under the user's
            // temp path is used instead.
            try
            {
                Directory.CreateDirectory(strIconFolder);
                // "Archiving.C" is an empty template file that is copied once per extension, so
                // the shell has a real file to query.
                if (!File.Exists(strIconFolder + "Archiving.C"))
                {
                    File.Create(strIconFolder + "Archiving.C").Close();
                }
            }
            catch (Exception)
            {
                strIconFolder = Path.Combine(Path.GetTempPath(), "Icons") + "\\";
            }

            // These steps run outside any try, so if the temp fallback folder cannot be created
            // either, the exception reaches AddAttachment's catch.
            DirectoryInfo objIconFolderInfo = new DirectoryInfo(strIconFolder);
            if (objIconFolderInfo.Exists == false)
            {
                objIconFolderInfo.Create();
            }

            FileInfo objFileInfo = new FileInfo(strIconFolder + "Archiving.C");
            if (objFileInfo.Exists == false)
            {
                objFileInfo.Create().Close();
            }


            try
            {
                // The extension is taken from the last dot, e.g. "a.b.pdf" gives ".pdf"; a name
                // with no dot uses just ".".
                if (fileName.Contains("."))
                    strExtension = fileName.Substring(fileName.LastIndexOf('.'));
                else
                {
                    strExtension = ".";
                }
                if (!File.Exists(strIconFolder + "Archiving" + strExtension))
                {
                    File.Copy(strIconFolder + "Archiving.C", strIconFolder + "Archiving" + strExtension);
                }

                // The shell returns the small icon associated with the empty file's extension; if
                // this fails, the failure is ignored and shinfo.hIcon stays zero.
                Helper.SHGetFileInfo(strIconFolder + "Archiving" + strExtension, NO_FILE_ATTRIBUTES, out shinfo,
                                     (uint)Marshal.SizeOf(shinfo), SMALL_ICON_FLAGS);

                
            }
            catch (Exception)
            {
                
            }
            
			try
            {
                // Icon.FromHandle does not take ownership, so the icon is cloned and the original
                // handle is freed; a zero handle throws here, and the method then returns null.
                Icon objShellIcon = Icon.FromHandle(shinfo.hIcon);
                Icon objIconCopy = (Icon)objShellIcon.Clone();
                objShellIcon.Dispose();
                DestroyIcon(shinfo.hIcon);
                return objIconCopy;
            }
            catch
            {
                return null;
            }
        }


    }
}
