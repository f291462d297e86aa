/*
 * Holds one attachment for preview: its raw bytes, independent category flags, extension, path,
 * and plain, RTF and HTML body text. The constructor sets the flags to false and the strings to
 * empty, and leaves the byte array null until a caller assigns it.
 */
using System;



namespace GalneVan.Widgets.BriroNex
{
    internal class PreviewAttachmentsDetails
    {
        #region Members ---------------------------------
            /// <summary>
            /// An internal field reached directly. The public properties below only wrap private
            /// fields and do no checking.
            /// </summary>
            internal Byte[] AttachmentFileByteArray;
            /// <summary>
            /// The three category flags are set separately, so nothing stops more than one of them
            /// from being true.
            /// </summary>
            private bool m_isOfficeFile;
            private bool m_isPDFFile;
            private bool m_isMediaFile;
            private String m_fileExtension;
            private String m_filePath;
        #endregion Members ----------------------------

        public bool IsOfficeFile
        {
            get
            {
                return this.m_isOfficeFile;
            }
            set
            {
                this.m_isOfficeFile = value;
            }
        }

        public bool IsPDFFile
        {
            get
            {
                return this.m_isPDFFile;
            }
            set
            {
                this.m_isPDFFile = value;
            }
        }

        public bool IsMediaFile
        {
            get
            {
                return this.m_isMediaFile;
            }
            set
            {
                this.m_isMediaFile = value;
            }
        }

        public String FileExtension
        {
            get
            {
                return this.m_fileExtension;
            }
            set
            {
                this.m_fileExtension = value;
            }
        }

        public String FilePath
        {
            get
            {
                return this.m_filePath;
            }
            set
            {
                this.m_filePath = value;
            }
        }

        /// <summary>
        /// Field initialisers set the bodies to empty before the constructor body runs.
        /// </summary>
        internal string Body = String.Empty;
        internal string RtfBody = String.Empty;
        internal string HtmlBody = String.Empty;

        public PreviewAttachmentsDetails()
        {
            this.IsOfficeFile = false;
            this.IsPDFFile = false;
            this.IsMediaFile = false;
            this.FileExtension = String.Empty;
            this.FilePath = String.Empty;
            // A null array means no bytes have been loaded, so readers should check for null
            // before use.
            this.AttachmentFileByteArray = null;

        }
    }
}
