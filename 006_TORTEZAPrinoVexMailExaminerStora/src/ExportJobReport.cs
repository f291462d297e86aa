using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    /// <summary>
    /// ExportJobReport Table Information
    /// </summary>
    public class ExportJobReport
    {
        ///<summary>
        ///Primary Key of Item Info table
        ///</summary>
        [Custom(false, typeof(string))]
        public const string ITEM_ID = "ITEM_ID";

        ///<summary>
        ///MD5 of the Entity
        ///</summary>
        [Custom(false, typeof(string))]
        public const string MD5 = "MD5";

        ///<summary>
        ///Source EDB FileName of the Entity
        ///</summary>
        [Custom(false, typeof(string))]
        public const string SOURCE_FILE = "SOURCE_FILE";

        ///<summary>
        ///Entity Folder
        ///</summary>
        [Custom(false, typeof(string))]
        public const string FOLDER = "FOLDER";

        ///<summary>
        ///Subject of Mail Entity, else CAPTION of Entity
        ///</summary>
        [Custom(false, typeof(string))]
        public const string SUBJECT = "SUBJECT";

        ///<summary>
        ///Type of the Entity
        ///</summary>
        [Custom(false, typeof(string))]
        public const string ITEM_TYPE = "ITEM_TYPE";

        ///<summary>
        ///Success or Failed
        ///</summary>
        [Custom(false, typeof(string))]
        public const string EXPORT_STATUS = "EXPORT_STATUS";

        ///<summary>
        ///Exported path of the Entity
        ///</summary>
        [Custom(false, typeof(string))]
        public const string EXPORTED_PATH = "EXPORTED_PATH";

        ///<summary>
        ///Excluded Type of the Entity
        ///</summary>
        [Custom(false, typeof(string))]
        public const string EXCLUDE_TYPE = "EXCLUDE_TYPE";

        ///<summary>
        ///Is the Entity exported to Long path or not
        ///</summary>
        [Custom(false, typeof(bool))]
        public const string ISLONG_PATH = "ISLONG_PATH";

        ///<summary>
        ///original path of the Entity
        ///</summary>
        [Custom(false, typeof(string))]
        public const string ORIGINAL_PATH = "ORIGINAL_PATH";
    }
}
