/*
 * Previews a mail attachment inside the view, with a PreviewHandlers.MainPreviewControl and a
 * SysPDFPreview sharing the same docked space. LoadViewDetails takes either a
 * TORTEZA.SysMessagingItems.Attachment or a PreviewAttachmentsDetails. Embedded messages, and
 * details without a file path, go to the handler's Preview_Object. PDF files go to the PDF
 * control, and other files go to the handler's Preview_File. The handler is built fresh for each
 * non-PDF load and torn down by Remove_axFramerOfficePreview, ResetControl or Dispose. Separate
 * helpers close Excel workbooks opened from the preview folder, end Excel processes, and register
 * a DLL through regsvr32.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using PreviewHandlers;

using Microsoft.Office.Interop.Excel;

using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using GalneVan.Widgets.BriroNex.TabControls;
using System.Drawing.Text;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    /// <summary>
    /// Class to display the preview of a mail attachment.
    /// </summary>
    public class NormalAttachmentView : ViewUserControl
    {
        /// <summary>
        /// Fixed log name. The constructor does not replace it with the runtime type name.
        /// </summary>
        private string CLASS_NAME = "NormalAttachmentView";
        private NormalAttachmentViewPresenter m_objPresenter = null;

        /// <summary>
        /// Null whenever no handler preview is active. A new instance is created on each
        /// embedded-message or non-PDF load.
        /// </summary>
        private PreviewHandlers.MainPreviewControl m_PreviewHandler = null;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created once in InitializeComponent and reused for every PDF. Only its input properties
        /// and Visible flag change between loads.
        /// </summary>
        private MailExaminer.UserControls.SysPDFPreview m_sysPDFPreview;

        #region -------- CONSTRUCTOR --------

        /// <summary>
        /// Constructor
        /// </summary>
        public NormalAttachmentView()
        {
            try
            {
                InitializeComponent();
                Dock = System.Windows.Forms.DockStyle.Fill;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex); 
            }
        }
        #endregion ------------(END)----------

        #region ------------ PUBLIC METHODS --------

        /// <summary>
        /// Function to create the presenter for the attachment view
        /// </summary>
        protected override void createPresenter()
        {
            try
            { 
                ObjViewPresenter = new NormalAttachmentViewPresenter();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", ex);
            }
        }

        /// <summary>
        /// Function to Load the details of the attachment and show the same to the user.
        /// </summary>
        /// <param name="p_viewDetails">Contains the details of the attachment in byte[]/filepath format</param>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool m_retVal = false;
            PreviewAttachmentsDetails atchInfo = null;
            TORTEZA.SysMessagingItems.Attachment objMailAttachment = null;
            try
            {
                SetNoPreviewImage();
                // An Attachment input sets objMailAttachment, and any other input is cast to
                // PreviewAttachmentsDetails. A null input leaves both variables null, and an
                // unrelated type throws InvalidCastException into the outer catch, which returns
                // false.
                if (p_viewDetails is TORTEZA.SysMessagingItems.Attachment)
                {
                    objMailAttachment = (TORTEZA.SysMessagingItems.Attachment)p_viewDetails;
                }
                else
                {
                    atchInfo = (PreviewAttachmentsDetails)p_viewDetails;
                }
                if (atchInfo != null || objMailAttachment != null)
                {
                    // Uses the in-memory object route when the attachment carries an embedded
                    // message, or when the details have no file path. Otherwise the file named in
                    // the details is previewed.
                    if ((objMailAttachment != null && objMailAttachment.EmbeddedMessage != null) ||
                        ((atchInfo != null && string.IsNullOrEmpty(atchInfo.FilePath))))
                    {
                        m_sysPDFPreview.Visible = false;

                        if (m_PreviewHandler != null)
                            m_PreviewHandler.Visible = false;

                        // The embedded message is passed as the preview object with a null path,
                        // so the handler is given no file on disk.
                        PreviewHandlers.Interfaces.PreviewParam objPreviewParam = new PreviewHandlers.Interfaces.PreviewParam();
                        objPreviewParam.m_Preview_object = objMailAttachment.EmbeddedMessage;
                        objPreviewParam.m_Preview_path = null;

                        // Extension fallback: the attachment's Extension first, then the extension
                        // of FileName, then .eml. For example, an empty Extension with FileName
                        // "notes.msg" gives ".msg", and a FileName without a dot gives ".eml".
                        if (!string.IsNullOrEmpty(objMailAttachment.Extension))
                            objPreviewParam.m_preview_extension = objMailAttachment.Extension;
                        else if (!string.IsNullOrEmpty(Path.GetExtension(objMailAttachment.FileName)))
                            objPreviewParam.m_preview_extension = Path.GetExtension(objMailAttachment.FileName);
                        else
                            objPreviewParam.m_preview_extension = ".eml";

                        // The previous handler is disposed before a new one is added and docked,
                        // so nothing from the last preview is reused.
                        if (m_PreviewHandler != null)
                        {
                            m_PreviewHandler.Dispose();
                            m_PreviewHandler = null;
                        }
                        m_PreviewHandler = new PreviewHandlers.MainPreviewControl();
                        this.Controls.Add(m_PreviewHandler);
                        m_PreviewHandler.Dock = DockStyle.Fill;
                        m_PreviewHandler.Visible = true;
                        m_PreviewHandler.ResetText();

                        // When Preview_Object reports failure, both preview surfaces are hidden
                        // and false is returned.
                        m_retVal = m_PreviewHandler.Preview_Object(objPreviewParam);
                        if (!m_retVal)
                        {
                            if (m_PreviewHandler != null)
                                m_PreviewHandler.Visible = false;
                            m_sysPDFPreview.Visible = false;
                        }
                    }
                    else
                    {
                        if (atchInfo.IsPDFFile)
                        {
                            // The handler is removed before the PDF control is shown, so only one
                            // of the two docked controls is active.
                            Remove_axFramerOfficePreview();
                            m_sysPDFPreview.FullPath = atchInfo.FilePath;
                            // The PDF control gets the preview folder and the raw bytes as well as
                            // the full path.
                            m_sysPDFPreview.PreviewFolderPath = MessageClass.str_AppFilePreviewPath;
                            m_sysPDFPreview.FileByteArray = atchInfo.AttachmentFileByteArray;
                            try
                            {
                                // Bytes are written to FilePath only when both the path and the
                                // bytes are present and no file exists there yet, so an existing
                                // file is not overwritten. A write failure is logged, and the PDF
                                // control is still shown.
                                if (!string.IsNullOrEmpty(atchInfo.FilePath) && atchInfo.AttachmentFileByteArray != null)
                                {
                                    if (!File.Exists(atchInfo.FilePath))
                                        File.WriteAllBytes(atchInfo.FilePath, atchInfo.AttachmentFileByteArray);
                                }
                            }
                            catch (Exception excp)
                            {
                                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails=> Creating file failed", excp);
                            }
                            // A PDF preview returns true once the PDF control is shown.
                            m_sysPDFPreview.Visible = true;
                            m_retVal = true;
                            if (m_PreviewHandler != null)
                                m_PreviewHandler.Visible = false;
                        }
                        else
                        {
                            // Non-PDF files: the PDF control is hidden, then a fresh handler is
                            // built and asked to preview the file on disk by its path.
                            Remove_axFramerOfficePreview();
                            m_sysPDFPreview.Visible = false;
                            try
                            {
                                if (m_PreviewHandler != null)
                                {
                                    m_PreviewHandler.Dispose();
                                    m_PreviewHandler = null;
                                }
                                m_PreviewHandler = new PreviewHandlers.MainPreviewControl();
                                this.Controls.Add(m_PreviewHandler);
                                m_PreviewHandler.Dock = DockStyle.Fill;
                                m_PreviewHandler.Visible = true;
                                m_PreviewHandler.ResetText();
                                m_retVal = m_PreviewHandler.Preview_File(atchInfo.FilePath);
                                if (!m_retVal)
                                {
                                    if (m_PreviewHandler != null)
                                        m_PreviewHandler.Visible = false;
                                    m_sysPDFPreview.Visible = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                // A handler failure is logged here, and the method carries on to
                                // return m_retVal, which is still false.
                                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", ex);
                            }

                        }
                    }
                }
                else
                {
                    // Neither input type produced a value, so both surfaces are hidden and false
                    // is returned.
                    if(m_PreviewHandler != null)
                    m_PreviewHandler.Visible = false;
                    m_sysPDFPreview.Visible = false;
                }
                return m_retVal;
            }
            catch (Exception m_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", m_ex);
                return m_retVal;
            }
            finally
            {
                atchInfo = null;
            }
        }

        /// <summary>
        /// Function to bring the control back to normal after loading the page
        /// </summary>
        private void m_webBrowserControl_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Re-enables the whole view once a WebBrowser document finishes loading.
            this.Enabled = true;
        }

        /// <summary>
        /// Function to clear the *-axInteropFramerOfficePreview control
        /// </summary>
        private void Remove_axFramerOfficePreview()
        {
            try
            {
                // The handler is taken out of Controls before disposal and the field is set to
                // null, so later loads and resets see no handler. Only COMException is caught
                // here; any other exception reaches the caller.
                if (m_PreviewHandler != null)
                {
                    if (Controls.Contains(m_PreviewHandler))
                    {
                        Controls.Remove(m_PreviewHandler);
                    }
                    m_PreviewHandler.Dispose();
                    m_PreviewHandler = null;
                }
            }
            catch (System.Runtime.InteropServices.COMException com_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Remove_axFramerOfficePreview", com_ex);
            }
        }

        /// <summary>
        /// Function to check for existing Excel Workbook related to the application
        /// </summary>
        public Microsoft.Office.Interop.Excel.Application TryGetExistingExcelApplication()
        {
            try
            {
                // GetActiveObject returns the running instance registered as "Excel.Application".
                // A COMException, as when no Excel is running, yields null.
                return (Microsoft.Office.Interop.Excel.Application)
                    System.Runtime.InteropServices.Marshal.GetActiveObject("Excel.Application");
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                return null;
            }
        }

        /// <summary>
        /// Function to kill Excel OpenedWorkBook
        /// </summary>
        public void KillExcelOpenedWorkBook()
        {
            try
            {
                Microsoft.Office.Interop.Excel.Application xApp = null;
                xApp = TryGetExistingExcelApplication();

                if (xApp != null)
                {
                    object missing = System.Reflection.Missing.Value;
                    Workbooks xWBS = xApp.Workbooks;
                    System.GC.Collect();
                    foreach (Workbook wb in xWBS)
                    {
                        string strValFullName = wb.FullName;
                        // Only workbooks whose folder matches str_AppFilePreviewPath by an
                        // ordinal, case-sensitive comparison are closed. The folder is the text
                        // before the last backslash of FullName. For example, "C:\Prev\a.xlsx" has
                        // its last backslash at index 7, giving "C:\Prev".
                        int idxSep = strValFullName.LastIndexOf("\\");
                        if (idxSep >= 0 && strValFullName.Substring(0, idxSep).Equals(MessageClass.str_AppFilePreviewPath))
                        {
                            // The true argument saves changes before closing. The two Missing
                            // values keep Excel's defaults for file name and routing.
                            wb.Close(true, missing, missing);
                        }
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "KillExcelOpenedWorkBook", ex);
                // Any failure, including COM errors while walking the workbooks, falls back to
                // ending Excel processes outright.
                KillExcelInstanceIfWorkBookZFailure();
                return;
            }
        }

        /// <summary>
        /// Function to kill Excel instance if WorkBookZFailure
        /// </summary>
        public void KillExcelInstanceIfWorkBookZFailure()
        {
            try
            {
                // Kills every process whose name is exactly "EXCEL", not only those holding
                // preview files. The comparison is case-sensitive.
                Process[] myproc = Process.GetProcesses();
                foreach (Process item in myproc)
                    if (item.ProcessName.Equals("EXCEL"))
                    {
                        item.Kill();
                    }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ShowAttachmentPreview", ex);
            }
        }

        /// <summary>
        /// Function to reset the control to the initial state
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                // The handler is hidden and removed. The PDF control is only hidden, because it is
                // kept for reuse.
                if (m_PreviewHandler != null)
                {
                    m_PreviewHandler.Visible = false;
                    Remove_axFramerOfficePreview();
                }

                if (m_sysPDFPreview != null)
                    m_sysPDFPreview.Visible = false;

                base.ResetControl();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", ex);
            }
        }

        /// <summary>
        /// DLL Re-registraion
        /// </summary>
        /// <param name="filePath"></param>
        internal void Registar_Dll(string filePath)
        {
            try
            {
                // Builds the argument /s "path", with any quotes stripped from the path and null
                // treated as empty. For example, C:\x\a.ocx becomes /s "C:\x\a.ocx". The /s switch
                // makes regsvr32 run without dialogs.
                string registerOcxCommand = "/s " + "\"" + (filePath ?? string.Empty).Replace("\"", string.Empty) + "\"";
                var process = new System.Diagnostics.Process()
                {
                    StartInfo = { FileName = "regsvr32.exe", 
                        Arguments = registerOcxCommand, 
                        UseShellExecute = false, 
                        CreateNoWindow = true,
                        RedirectStandardOutput = true
                        },
                }; process.Start();
                // Blocks the calling thread until regsvr32 exits. Any error, including a failed
                // start, is caught and not logged.
                process.WaitForExit();
                process.Close();

            }
            catch(Exception)
            {
            }
        }




        protected void DisposeMembers()
        {
            try
            {
                // Both preview surfaces are disposed, and the PDF control field is also set to
                // null.
                if (m_sysPDFPreview != null)
                    m_sysPDFPreview.Dispose();
                m_sysPDFPreview = null;

                if(m_PreviewHandler!=null)
                    m_PreviewHandler.Dispose();
            }
            catch (Exception ex)
            {

                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", ex);

            }
        }

        /// <summary>
        /// Disposes the components container only when disposing is true. DisposeMembers runs
        /// either way before the base class disposes the remaining controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                DisposeMembers();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "  Dispose", ex);
            }

            base.Dispose(disposing);
        }
        #endregion ------------(END)----------

        /// <summary>
        /// Creates only the PDF control, hidden and docked to fill, with its background image
        /// loaded from this class's resources. The preview handler is created later, in
        /// LoadViewDetails.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NormalAttachmentView));
            this.m_sysPDFPreview = new MailExaminer.UserControls.SysPDFPreview();
            this.SuspendLayout();
            this.m_sysPDFPreview.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.m_sysPDFPreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_sysPDFPreview.BackgroundImage")));
            this.m_sysPDFPreview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_sysPDFPreview.CurrentViewedPage = 1;
            this.m_sysPDFPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_sysPDFPreview.FileByteArray = null;
            this.m_sysPDFPreview.FullPath = "";
            this.m_sysPDFPreview.Location = new System.Drawing.Point(0, 0);
            this.m_sysPDFPreview.Margin = new System.Windows.Forms.Padding(0);
            this.m_sysPDFPreview.Name = "m_sysPDFPreview";
            this.m_sysPDFPreview.NumberOfPages = 0;
            this.m_sysPDFPreview.PreviewFilePath = "";
            this.m_sysPDFPreview.PreviewFolderPath = null;
            this.m_sysPDFPreview.Size = new System.Drawing.Size(0, 0);
            this.m_sysPDFPreview.TabIndex = 3;
            this.m_sysPDFPreview.Visible = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.Controls.Add(this.m_sysPDFPreview);
            this.Name = "NormalAttachmentView";
            this.Size = new System.Drawing.Size(0, 0);
            this.ResumeLayout(false);
        }
    }
}
