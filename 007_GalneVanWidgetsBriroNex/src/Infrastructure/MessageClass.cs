using System.Collections.Generic;
using System.Drawing;

namespace GalneVan
{
    /// <summary>
    /// Settings shared by every widget of the process: host names, preview and output folders,
    /// start and no-preview images, display switches, and the file types the preview can show.
    /// </summary>
    public static class MessageClass
    {
        public static string CompanyName;
        public static string ProductName;
        public static string ProductVersion;

        /// <summary>Folder for the files written to preview an item (attachments, the reader's .mht).</summary>
        public static string str_AppFilePreviewPath;
        /// <summary>Folder for the .eml files written from mails.</summary>
        public static string str_AppDestinationPath;
        public static string str_DSOFramerDllPath;

        public static string str_Image_HomePageFilePath;
        public static string str_Image_NoPreviewAvailableFilePath;
        public static Bitmap bit_Image_HomePage;
        /// <summary>True: views show the start image, else the no-preview image.</summary>
        public static bool IsSatrtImage;
        /// <summary>Cache of the start image, once loaded.</summary>
        public static Image StartImage;
        /// <summary>Cache of the no-preview image, once loaded.</summary>
        public static Image PreviewImage;
        /// <summary>Image of a ticked "Select All" cell in the mail list.</summary>
        public static string SelectImagePath;

        public static bool ShowTagListInContrl;
        public static bool ShowMAPContrl;
        public static Color m_tabPageBackColor = Color.FromArgb(190, 218, 255);

        /// <summary>The encrypted XML of attachment categories and their icons.</summary>
        public static string m_AttachIconPathXML;

        /// <summary>Upper-case extensions, with the dot, of the files the preview can show.</summary>
        public static List<string> m_objSupportedPrevieFileExtention;

        /// <summary>
        /// Fills the list of extensions the preview can show: documents, sheets, slides, PDF,
        /// text, web pages, mails and images.
        /// </summary>
        public static void AddSupportedExtension()
        {
            m_objSupportedPrevieFileExtention = new List<string>(new string[] {
                ".DOC", ".DOCX", ".DOCM", ".DOT", ".DOTX", ".RTF", ".ODT",
                ".XLS", ".XLSX", ".XLSM", ".XLT", ".CSV", ".ODS",
                ".PPT", ".PPTX", ".PPS", ".PPSX", ".ODP",
                ".PDF", ".TXT", ".LOG", ".XML", ".HTM", ".HTML", ".MHT", ".EML", ".MSG",
                ".BMP", ".GIF", ".JPG", ".JPEG", ".PNG", ".TIF", ".TIFF", ".ICO" });
        }

        /// <summary>Names used in the attachment-category XML.</summary>
        public static class Attachment
        {
            public const string Sub_Category = "Sub_Category";
            public const string DISPLAY_NAME = "DISPLAY_NAME";
        }

        public static class constants
        {
            /// <summary>Column names of the attachment grid.</summary>
            public static class AttachmentsDTCols
            {
                public const string SELECT_ALL = "SELECT_ALL";
                public const string ATTACHMENT_ICON = "ATTACHMENT_ICON";
                public const string ATTACHMENT_NAME = "ATTACHMENT_NAME";
                public const string MAIL_SUBJECT = "MAIL_SUBJECT";
                public const string EXTENSION = "EXTENSION";
                public const string SOURCE_FILE_NAME = "SOURCE_FILE_NAME";
                public const string ATTACHMENT_SIZE = "ATTACHMENT_SIZE";
                public const string Mail_ID_CLASS_OBJECT = "Mail_ID_CLASS_OBJECT";
                public const string ATTACHMENT_ID_CLASS_OBJECT = "ATTACHMENT_ID_CLASS_OBJECT";
            }
        }
    }
}
