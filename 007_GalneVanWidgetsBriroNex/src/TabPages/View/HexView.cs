/*
 * Opens a file from disk in a hex viewer control, taking its path as the view details.
 * LoadViewDetails checks that the file exists, then shows the viewer and opens the file; a missing
 * file becomes an exception that is caught and logged, and false is returned. ResetControl only
 * hides the viewer, and LoadViewDetails makes it visible again.
 */
using System;
using System.IO;
using System.Windows.Forms;

using GalneVan.Tools;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    internal partial class HexView : ViewUserControl
    {
        #region Fields
        /// <summary>
        /// Name used as the source in error logs; replaced in the constructor by the runtime type
        /// name.
        /// </summary>
        String CLASS_NAME = "HexView";
        #endregion

        #region Constructor
        /// <summary>
        /// Public Default Constructor
        /// </summary>
        public HexView()
        {
            // Construction errors are logged, not thrown, so a failure leaves a partly built
            // control.
            try
            {
                CLASS_NAME = this.GetType().Name;
                InitializeComponent();
                this.Dock = DockStyle.Fill;
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", objException);
            }
        }

        #endregion

        /// <summary>
        /// To create object of Presenter.
        /// </summary>
        protected override void createPresenter()
        {
            try
            {
                // Creates the presenter for this view as a HexViewPresenter.
                ObjViewPresenter = new GalneVan.Widgets.BriroNex.TabPages.Presenter.HexViewPresenter();
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", objException);
            }
        }

        /// <summary>
        /// To load the view details,
        /// </summary>
        /// <param name="p_filePath"></param>
        internal override bool LoadViewDetails(object p_filePath)
        {
            bool bStatus = false;
            String filePath;
            try
            {
                SetNoPreviewImage();
                // A null path becomes an empty string, for which File.Exists is false, so null
                // input ends in the logged missing-file error.
                filePath = Convert.ToString(p_filePath);
                // File.Exists is also false for a directory, a badly formed path or a file the
                // process cannot see, and all of these take the error branch.
                if (File.Exists(filePath))
                {
                    // The viewer is made visible before the file is opened because ResetControl
                    // hid it.
                    m_sysHexViewer.Visible = true;
                    m_sysHexViewer.OpenFile(filePath);
                    bStatus = true;
                }
                else
                {
                    // Thrown only to reach the catch below, which logs the message with the path;
                    // viewer visibility is left as it was and false is returned.
                    throw new Exception("File does not exists at location:'" + p_filePath + "'");
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", objException);
            }
            finally
            {
                p_filePath = null;
                filePath = null;
            }
            return bStatus;
        }

        /// <summary>
        /// To reset the controls
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                // Only visibility changes here; the base reset then runs.
                m_sysHexViewer.Visible = false;
                base.ResetControl();
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", objException);
            }
        }

        #region Dispose
        /// <summary>
        /// To Dispose the members.
        /// </summary>
        protected void DisposeMembers()
        {
            try
            {
               // The null check covers a control whose construction failed before the viewer was
               // created.
               if(m_sysHexViewer != null)
               {
                   m_sysHexViewer.Dispose();
               }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", objException);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components go first, then the hex viewer, then the base class; errors in
            // DisposeMembers are logged so base.Dispose still runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                DisposeMembers();
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "  Dispose", objException);
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
