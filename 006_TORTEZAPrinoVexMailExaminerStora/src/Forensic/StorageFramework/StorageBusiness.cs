using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using Forensic.StorageFramework.Table_Column;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Threading;
using log4net;

namespace Forensic.StorageFramework
{
    /// <summary>
    /// Most methods open their own DataAccessLayer through ConnectToDataBase, then catch and log
    /// every exception to the "StorageFramework" log4net logger. They return a default result such
    /// as false, 0, null or an empty DataSet instead of throwing, so callers must check return
    /// values to detect failure.
    /// </summary>
    public class StorageBusiness
    {
        #region Global_Variables & Properties

        /// <summary>
        /// This constant is the password that every connection string and createDatabase call in
        /// this class uses. ConnectToDataBase is the only method that takes a password from its
        /// caller, and all internal callers pass this constant to it.
        /// </summary>
        private const string DBPassword = "DB_PASSWORD_PLACEHOLDER";

        internal List<ParamProperties> m_AppointmentInsertQuery;
        internal List<string> m_MD5AppointmentInsertQueryList;
        /// <summary>
        /// ReadEntriesFromDB and ExecuteQuery both assign this connection object, and
        /// GetPrevPageData and GetNextPageData read it. Paging therefore runs against whichever
        /// database one of those two methods opened most recently.
        /// </summary>
        private DataAccessLayer m_objDAL;
        internal List<ParamProperties> m_MailInsertQuery;
        /// <summary>
        /// This list holds MD5_Header INSERT statements queued by AddMD5ToTransaction.
        /// RunTransaction(TableType.MD5) clears it only after a successful commit. A failed batch
        /// stays queued and is sent again together with later statements on the next flush.
        /// </summary>
        internal List<String> m_MD5InsertQueryList;
        /// <summary>
        /// This list holds Attach_Header INSERT statements built by UpdateAttachTransaction.
        /// Appending to it and committing it both happen under p_objRunTransaction, so no statement
        /// can be added between a commit and the Clear that follows it.
        /// </summary>
        internal List<string> m_AttachInsertQueryList;
        /// <summary>
        /// This dictionary is keyed by CompAttachId. An entry holds either full attachment metadata
        /// that is still waiting for its file path, or a path-only placeholder left by
        /// UpdateAttachTransaction when the path arrived first. Adds and removes happen under
        /// p_objdata.
        /// </summary>
        internal Dictionary<string, AttachmentValue> m_AttachValuesDic;
        internal List<string> m_DupInsertQueryList;
        /// <summary>
        /// Keyed by CompAttachId, this dictionary holds further metadata records for an id whose
        /// first record is still waiting for a path, kept in arrival order. UpdateAttachTransaction
        /// consumes them from index 0 and drops the key once its list is empty. All access to it
        /// goes through p_objDupAttachLock.
        /// </summary>
        internal Dictionary<string, ArrayList> m_DupAttachmentVal;
        internal List<string> m_DupAppointmentInsertQueryList;
        /// <summary>
        /// This dictionary holds the in-memory DataSets, keyed by database file name without
        /// extension. The in-memory branch of Create_DataBase_Tables registers them. AddRecord,
        /// GetTable, the four-argument ReadRecords and UpdateTableRecord look them up by their
        /// p_ReaderMD5 argument, and EmptyDataset removes them.
        /// </summary>
        internal Dictionary<string, DataSet> m_DictCMDataset;
        /// <summary>
        /// This lock guards the Add and Remove calls on m_AttachValuesDic.
        /// </summary>
        private Object p_objdata = new Object();
        /// <summary>
        /// This lock guards every read and change of m_DupAttachmentVal and of the lists it holds.
        /// </summary>
        private Object p_objDupAttachLock = new Object();
        /// <summary>
        /// This lock makes appends to m_AttachInsertQueryList and the Attachment commit in
        /// RunTransaction mutually exclusive.
        /// </summary>
        private Object p_objRunTransaction = new Object();
        /// <summary>
        /// CreateTable and the plain-insert branch of CreateRecord overwrite this field with the
        /// last CREATE TABLE or INSERT text they rendered.
        /// </summary>
        public string m_strQuery = "";
        /// <summary>
        /// RunTransaction_Logs and InsertTagWiseMailsInTransaction append copies of tag-related
        /// statements to this list. The constructor does not create it, so a caller must assign a
        /// list before either of those methods reaches its append.
        /// </summary>
        public List<string> m_QueryList;
        /// <summary>
        /// This list holds parameterized RecordInfo commands queued by AddRecordsToTransaction. The
        /// list is committed by RunTransaction once it holds more than 500 entries.
        /// </summary>
        private List<ParamProperties> m_LstParamRecordInfo;
        /// <summary>
        /// This list is the RecordInfoProperty counterpart of m_LstParamRecordInfo and follows the
        /// same more-than-500 flush rule.
        /// </summary>
        private List<ParamProperties> m_LstParamRecordInfoProperty;
        private static ILog m_objLogFile = LogManager.GetLogger("StorageFramework");

        #endregion Global_Variables & Properties

        #region Constructor & Destructor

        // default cotr for StorageBusiness Class
        public StorageBusiness()
        {
            // All queues and dictionaries are created here so that the Add and Update methods can
            // append to them without null checks. m_QueryList and m_objDAL are left unassigned.
            try
            {
                m_MD5InsertQueryList = new List<string>();
                m_AttachInsertQueryList = new List<string>();
                m_AttachValuesDic = new Dictionary<string, AttachmentValue>();
                m_DupInsertQueryList = new List<string>();
                m_MailInsertQuery = new List<ParamProperties>();
                m_DupAttachmentVal = new Dictionary<string, ArrayList>();
                m_AppointmentInsertQuery = new List<ParamProperties>();
                m_MD5AppointmentInsertQueryList = new List<string>();
                m_DupAppointmentInsertQueryList = new List<string>();
                m_LstParamRecordInfo = new List<ParamProperties>();
                m_LstParamRecordInfoProperty = new List<ParamProperties>();
                m_DictCMDataset = new Dictionary<string, DataSet>();
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> StorageBusiness() [CTOR] :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        #endregion Constructor & Destructor

        #region StorageBusiness Funcitons

        //Create DataBase and returns DataAccessLayer object
        public DataAccessLayer Create_DataBase_Tables(string p_strDBPath, DatabaseType p_objDBType)
        {
            // This method builds a SQLite connection object for the path. Only when no file exists
            // at that path does it create the database file and then the tables listed for
            // p_objDBType. An existing file is returned as it is, with no schema check. The object
            // is returned even if creation fails, and is null only if its construction threw.
            string l_strConnStr = string.Empty;
            DataAccessLayer l_objDataBase = null;
            try
            {
                l_strConnStr = DataAccessLayer.CreateConnectionString(p_strDBPath, DBPassword, DataAccessLayer.StoreType.SQLite);

                if (l_objDataBase == null)
                {
                    l_objDataBase = new DataAccessLayer(l_strConnStr, DataAccessLayer.StoreType.SQLite);
                }
                else
                {
                    l_objDataBase.ConnectionString = l_strConnStr;
                }

                // Tables are created only for a file that did not exist before, so calling this
                // method again on an existing database never re-runs CREATE TABLE. If
                // createDatabase returns false, no tables are made.
                if (!File.Exists(p_strDBPath))
                {
                    if (l_objDataBase.createDatabase(p_strDBPath, DBPassword, DataAccessLayer.StoreType.SQLite))
                    {
                        CreateDatabaseWiseTables(p_objDBType, l_objDataBase);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ConnectToDataBase() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return l_objDataBase;
        }

        /// <summary>
        /// When IsDataBaseMode is true, this overload behaves like the two-argument version. When
        /// it is false, no file is touched: an in-memory DataSet holding the ReaderWise tables is
        /// built, registered in m_DictCMDataset, and null is returned.
        /// </summary>
        public DataAccessLayer Create_DataBase_Tables(string p_strDBPath, DatabaseType p_objDBType, bool IsDataBaseMode)
        {
            string strDBName = string.Empty;
            DataAccessLayer l_objDataBase = null;
            DataSet l_objReaderWiseDataSet = null;

            try
            {
                if (IsDataBaseMode)
                {
                    string l_strConnStr = DataAccessLayer.CreateConnectionString(p_strDBPath, DBPassword, DataAccessLayer.StoreType.SQLite);

                    if (l_objDataBase == null)
                    {
                        l_objDataBase = new DataAccessLayer(l_strConnStr, DataAccessLayer.StoreType.SQLite);
                    }
                    else
                    {
                        l_objDataBase.ConnectionString = l_strConnStr;
                    }

                    if (!File.Exists(p_strDBPath))
                    {
                        if (l_objDataBase.createDatabase(p_strDBPath, DBPassword, DataAccessLayer.StoreType.SQLite))
                        {
                            CreateDatabaseWiseTables(p_objDBType, l_objDataBase);
                        }
                    }
                }
                else
                {
                    // The DataSet key is the file name without directory or extension. For
                    // example, a path ending in "reader01.db" is stored under "reader01", and
                    // later in-memory calls must pass that same key.
                    strDBName = Path.GetFileNameWithoutExtension(p_strDBPath);
                    l_objReaderWiseDataSet = new DataSet();
                    AddTables(l_objReaderWiseDataSet);
                    // Dictionary.Add throws on a key that is already present. For a repeated file
                    // name the exception is logged and the existing DataSet is kept unchanged.
                    m_DictCMDataset.Add(strDBName, l_objReaderWiseDataSet);
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> Create_DataBase_Tables() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return l_objDataBase;
        }

        //This function returns DataAccessLayer objects
        public DataAccessLayer ConnectToDataBase(string p_strDBPath, string DBPassWord)
        {
            // This method only builds the connection string and the DataAccessLayer object. It
            // does not check that the file exists or open anything. It is the shared way every
            // other method here reaches a database, always with the DBPassword constant.
            string l_strConnStr = string.Empty;
            DataAccessLayer l_objDataBase = null;

            try
            {
                l_strConnStr = DataAccessLayer.CreateConnectionString(p_strDBPath, DBPassWord, DataAccessLayer.StoreType.SQLite);

                if (l_objDataBase == null)
                {
                    l_objDataBase = new DataAccessLayer(l_strConnStr, DataAccessLayer.StoreType.SQLite);
                }
                else
                {
                    l_objDataBase.ConnectionString = l_strConnStr;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ConnectToDataBase() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return l_objDataBase;
        }

        /// <summary>
        /// This method fills the in-memory DataSet with one DataTable per ReaderWise table type,
        /// with columns taken from each schema object. The four ReaderWise table names are spelled
        /// exactly like their TableType names, which is what lets GetTable find a table with
        /// Convert.ToString(TableType).
        /// </summary>
        private void AddTables(DataSet f_dataSet)
        {
            DataTable l_dataTable = null;
            TableType[] enumArr = null;

            try
            {
                enumArr = getDatabaseWiseTables(DatabaseType.ReaderWise);

                for (int i = 0; i < enumArr.Length; i++)
                {
                    string TableName = getTbNameFrmType(enumArr[i]);
                    object TableObj = getObjectFromTableType(enumArr[i]);
                    l_dataTable = new DataTable(TableName);
                    CreateTable(TableName, TableObj, ref l_dataTable);
                    f_dataSet.Tables.Add(l_dataTable);
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> AddTables() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        public List<string> Create_Fields_Data(object f_objValRecord, out string[] strFields, out string[] strData)
        {
            PropertyInfo[] l_objpropertyInfo = null;
            Attribute[] CustomAttributeArr = null;
            PropertyAttribute l_objPropertyAttribute = null;
            List<string> DataValue = null;
            strFields = null;
            strData = null;

            try
            {
                l_objpropertyInfo = f_objValRecord.GetType().GetProperties();

            if (l_objpropertyInfo.Length > 0)
            {
                strFields = new string[l_objpropertyInfo.Length];
                strData = new string[l_objpropertyInfo.Length];
                DataValue = new List<string>();
                for (int i = 0; i < l_objpropertyInfo.Length; i++)
                {
                    try
                    {
                        // Each property is wrapped in its own try block, so one bad property is
                        // logged and skipped while the rest are still filled.
                        CustomAttributeArr = Attribute.GetCustomAttributes(l_objpropertyInfo[i]);

                        if (CustomAttributeArr.Length > 0)
                        {
                            // Only the first custom attribute is read. If that attribute is not a
                            // PropertyAttribute, the cast throws and this property is skipped by
                            // the inner catch.
                            l_objPropertyAttribute = (PropertyAttribute)CustomAttributeArr[0];

                            if (!String.IsNullOrEmpty(l_objPropertyAttribute.PropertyColumnName))
                            {
                                strFields[i] = l_objPropertyAttribute.PropertyColumnName;

                                if (l_objpropertyInfo[i].GetValue(f_objValRecord, null) != null)
                                {
                                    if (l_objPropertyAttribute.TypeIsBlob)
                                    {
                                        // The placeholder is built from the property name, not the
                                        // column name, because GetValuesOfObject_GivenProperties
                                        // strips the "@" and looks up a property with exactly that
                                        // name.
                                        strData[i] = "@" + l_objpropertyInfo[i].Name;
                                        DataValue.Add(strData[i]);
                                    }
                                    else
                                    {
                                        // A non-blob value is written as text with
                                        // Convert.ToString, so the rendered INSERT carries it
                                        // inline.
                                        strData[i] = Convert.ToString(l_objpropertyInfo[i].GetValue(f_objValRecord, null));
                                    }
                                }
                                else
                                {
                                    // A null property value becomes an empty string even for a
                                    // blob column, so it never turns into a parameter.
                                    strData[i] = string.Empty;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Fatal("StorageBusiness -> Create_Fields_Data()[ForLoop] :: " + ex.Message);
                        m_objLogFile.Fatal(ex.StackTrace);
                    }
                }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> Create_Fields_Data() ::" + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                l_objpropertyInfo = null;
                CustomAttributeArr = null;
                l_objPropertyAttribute = null;
            }

            return DataValue;
        }

        /// <summary>
        /// This overload copies the dictionary's keys into the field array and its values into the
        /// data array, in enumeration order. For a non-empty dictionary the returned list is empty
        /// but not null, which sends callers down the plain-insert path. An empty dictionary leaves
        /// both arrays and the returned list null.
        /// </summary>
        public List<String> Create_Fields_Data(Dictionary<string, string> f_objValRecord, out string[] strFields, out string[] strData)
        {
            List<String> DataValue = null;
            strFields = null;
            strData = null;
            int count = 0;
            try
            {
                if (f_objValRecord.Count > 0)
                {
                    strFields = new string[f_objValRecord.Count];
                    strData = new string[f_objValRecord.Count];
                    DataValue = new List<string>();

                    foreach (KeyValuePair<string, string> IDandData in f_objValRecord)
                    {
                        try
                        {
                            // count advances after each pair even if the copy threw, so a failed
                            // slot is left null and the pairs that follow keep their own
                            // positions.
                            strFields[count] = IDandData.Key;
                            strData[count] = IDandData.Value;
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Fatal("StorageBusiness -> Create_Fields_Data()[ForLoop] :: " + ex.Message);
                            m_objLogFile.Fatal(ex.StackTrace);
                        }

                        count++;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> Create_Fields_Data() ::" + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);

            }

            return DataValue;
        }

        public List<String> Create_Fields_Data_Update(object f_objValRecord, out string[] strFields, out string[] strData)
        {
            List<String> DataValue = null;
            List<String> lstFields = null;
            List<string> lstData = null;
            strFields = null;
            strData = null;
            PropertyInfo[] l_objpropertyInfo = null;
            Attribute[] CustomAttributeArr = null;
            PropertyAttribute l_objPropertyAttribute = null;

            try
            {
                l_objpropertyInfo = f_objValRecord.GetType().GetProperties();

                if (l_objpropertyInfo.Length > 0)
                {
                    lstData = new List<string>();
                    lstFields = new List<string>();
                    DataValue = new List<string>();

                    for (int i = 0; i < l_objpropertyInfo.Length; i++)
                    {
                        try
                        {
                            CustomAttributeArr = Attribute.GetCustomAttributes(l_objpropertyInfo[i]);

                            if (CustomAttributeArr.Length > 0)
                            {
                                l_objPropertyAttribute = (PropertyAttribute)CustomAttributeArr[0];

                                // Both conditions are tested before anything is added, which keeps
                                // lstFields and lstData index-aligned.
                                if (!String.IsNullOrEmpty(l_objPropertyAttribute.PropertyColumnName) && l_objpropertyInfo[i].GetValue(f_objValRecord, null) != null)
                                {
                                    lstFields.Add(l_objPropertyAttribute.PropertyColumnName);
                                    if (l_objPropertyAttribute.TypeIsBlob)
                                    {
                                        lstData.Add("@" + l_objpropertyInfo[i].Name);
                                        DataValue.Add("@" + l_objpropertyInfo[i].Name);
                                    }
                                    else
                                    {
                                        lstData.Add(Convert.ToString(l_objpropertyInfo[i].GetValue(f_objValRecord, null)));
                                    }

                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Fatal("StorageBusiness -> Create_Fields_Data_Update()[ForLoop] :: " + ex.Message);
                            m_objLogFile.Fatal(ex.StackTrace);
                        }
                    }

                    // The lists are turned into arrays only after the whole loop, so an exception
                    // thrown outside the per-property try leaves both out parameters null.
                    strFields = lstFields.ToArray();
                    strData = lstData.ToArray();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> Create_Fields_Data_Update() ::" + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return DataValue;
        }

        /// <summary>
        /// To Get the values of the properties in a object for given set of Property name.
        /// </summary>
        internal object[] GetValuesOfObject_GivenProperties(object p_obj, List<String> PropertyNames)
        {
            // This method returns the property values in the same order as the placeholder names,
            // so they line up with the parameter list in ParamProperties. For example, [@Body,
            // @Raw] returns [obj.Body, obj.Raw].
            object[] returnValues = null;
            PropertyInfo[] l_objpropertyInfo = null;
            PropertyInfo l_PropertyInfo = null;
            Int32 j = 0;

            try
            {
                // The array is sized to the name count before any lookup. If a lookup fails part
                // way, the slots not yet filled stay null.
                returnValues = new object[PropertyNames.Count];
                l_objpropertyInfo = p_obj.GetType().GetProperties();

                for (int Count = 0; Count < PropertyNames.Count; Count++)
                {
                    // First throws InvalidOperationException when no property has the stripped
                    // name. The outer catch then logs it and returns the partly filled array.
                    l_PropertyInfo = l_objpropertyInfo.Where(p => p.Name.Equals(PropertyNames[Count].Replace("@", ""))).First();

                    if (l_PropertyInfo.Name.Equals(PropertyNames[Count].Replace("@", "")))
                    {
                        // The Where clause has already matched the name, so this branch always
                        // runs and j stays equal to Count.
                        returnValues[j++] = l_PropertyInfo.GetValue(p_obj, null);
                    }
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness Class -> GetValuesOfObject_GivenProperties() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return returnValues;
        }

        public string PrepareQuery(string tableName, string[] fields, string[] data)
        {
            // This method needs only the query text, so it uses a DataAccessLayer with no
            // connection string. It returns an empty string on failure, and callers test for that
            // before queueing.
            string strQuery = string.Empty;
            DataAccessLayer l_DAL = null;
            try
            {
                l_DAL = new DataAccessLayer();
                strQuery = l_DAL.PrepareInsertQuery(tableName, fields, data).ToString();
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(" StorageBusiness -> PrepareQuery()" + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                l_DAL = null;
            }
            return strQuery;
        }

        public string PrepareQuery(string tableName, string[] fields, string[] data, List<String> p_CmdParams)
        {
            // The placeholder list is passed through so the rendered INSERT keeps the "@Name"
            // markers, which ParamProperties later pairs with values from
            // GetValuesOfObject_GivenProperties.
            string strQuery = string.Empty;
            DataAccessLayer l_DAL = null;
            try
            {
                l_DAL = new DataAccessLayer();
                strQuery = l_DAL.PrepareInsertQuery(tableName, fields, data, p_CmdParams).ToString();
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(" StorageBusiness -> PrepareQuery()" + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                l_DAL = null;
            }
            return strQuery;
        }

        public bool RunTransAction_Privilege(string DBPath, List<string> p_objMailIds, Boolean IsPrivilege, Boolean IsCommit)
        {
            // This method sets IsPrivilege and IsCommitPriv on the MD5_Header row of each mail id,
            // one UPDATE per id. The updates are committed in batches, and the result of the last
            // commit is returned. A null or empty id list returns false without opening a
            // connection.
            List<string> l_QueryList = null;
            DataAccessLayer l_DAL = null;
            bool status = false;
            String UpdateQueryVal = string.Empty;
            string whereExpresn = string.Empty;
            string[] field = null;
            string[] data = null;

            try
            {
                if (p_objMailIds != null && p_objMailIds.Count > 0)
                {
                    l_QueryList = new List<String>();
                    l_DAL = ConnectToDataBase(DBPath, DBPassword);
                    field = new string[2];
                    field[0] = "IsPrivilege";
                    field[1] = "IsCommitPriv";
                    data = new string[2];

                    // Both flag texts come from the descriptions of SQLite_Bool_Status, and the
                    // same texts are used in the WHERE comparison. A row therefore matches only
                    // when at least one of its stored flags differs from the requested value.
                    if (IsPrivilege)
                    {
                        data[0] = Table_Column.MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.True);
                    }
                    else
                    {
                        data[0] = Table_Column.MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.False);
                    }

                    if (IsCommit)
                    {
                        data[1] = Table_Column.MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.True);
                    }
                    else
                    {
                        data[1] = Table_Column.MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.False);
                    }

                    foreach (string MailId in p_objMailIds)
                    {
                        // Rows that already hold both requested flags are skipped, so repeated
                        // calls do not rewrite them.
                        whereExpresn = "CompMailId = '" + EscapeSqlValue(MailId) + "' AND (IsPrivilege <> '" + data[0] + "' OR IsCommitPriv <> '" + data[1] + "')";
                        UpdateQueryVal = Convert.ToString(l_DAL.PrepareUpdateQuery("MD5_Header", field, data, whereExpresn));

                        // An id whose UPDATE could not be rendered adds nothing to the queue.
                        if (!String.IsNullOrEmpty(UpdateQueryVal))
                        {
                            l_QueryList.Add(UpdateQueryVal);
                        }

                        // A batch is committed once the queue holds 501 statements. If that commit
                        // fails, the statements stay in the list and are resent with the next
                        // batch or the final commit.
                        if (l_QueryList.Count > 500)
                        {
                            status = l_DAL.Run_TransAction(l_QueryList);

                            if (status)
                            {
                                l_QueryList.Clear();
                            }
                        }
                    }

                    // This final commit runs even when the list has just been emptied by a batch,
                    // and its result is the method's return value.
                    status = l_DAL.Run_TransAction(l_QueryList);

                    if (status)
                    {
                        l_QueryList.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness Class -> RunTransAction_Privilege() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                l_QueryList = null;
                l_DAL = null;
                UpdateQueryVal = null;
                whereExpresn = null;
                field = null;
                data = null;
            }

            return status;
        }

        public bool RunTransAction_Privilege(string DBPath, List<string> p_objItemIds, Boolean IsPrivilege, Boolean IsCommit, string p_TableType)
        {
            // This overload behaves like the one above, but the table and its id column are chosen
            // by p_TableType. MD5_Header matches on CompMailId and MD5_AppointmentHeader on
            // CompAppontmentId.
            List<string> l_QueryList = null;
            DataAccessLayer l_DAL = null;
            bool status = false;
            string UpdateQueryVal = string.Empty;
            string whereExpresn = string.Empty;
            string[] field = null;
            string[] data = null;

            try
            {
                if (p_objItemIds != null && p_objItemIds.Count > 0)
                {
                    l_QueryList = new List<String>();
                    l_DAL = ConnectToDataBase(DBPath, DBPassword);
                    field = new string[2];

                    // Both known tables use the same two flag columns. For any other table name
                    // the field slots stay null and no UPDATE is built below.
                    switch (p_TableType)
                    {
                        case "MD5_Header":
                            {
                                field[0] = "IsPrivilege";
                                field[1] = "IsCommitPriv";
                                break;
                            }
                        case "MD5_AppointmentHeader":
                            {
                                field[0] = "IsPrivilege";
                                field[1] = "IsCommitPriv";
                                break;
                            }
                    }
                    data = new string[2];

                    if (IsPrivilege)
                    {
                        data[0] = Table_Column.MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.True);
                    }
                    else
                    {
                        data[0] = Table_Column.MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.False);
                    }

                    if (IsCommit)
                    {
                        data[1] = Table_Column.MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.True);
                    }
                    else
                    {
                        data[1] = Table_Column.MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.False);
                    }

                    foreach (string MailId in p_objItemIds)
                    {

                        // For an unknown table type UpdateQueryVal keeps its initial empty string,
                        // so nothing is queued for that id.
                        switch (p_TableType)
                        {
                            case "MD5_Header":
                                {
                                    whereExpresn = "CompMailId = '" + EscapeSqlValue(MailId) + "' AND (IsPrivilege <> '" + data[0] + "' OR IsCommitPriv <> '" + data[1] + "')";
                                    UpdateQueryVal = Convert.ToString(l_DAL.PrepareUpdateQuery("MD5_Header", field, data, whereExpresn));
                                    break;
                                }
                            case "MD5_AppointmentHeader":
                                {
                                    // The column name is used exactly as spelled here and must
                                    // match the MD5_AppointmentHeader schema.
                                    whereExpresn = "CompAppontmentId = '" + EscapeSqlValue(MailId) + "' AND (IsPrivilege <> '" + data[0] + "' OR IsCommitPriv <> '" + data[1] + "')";
                                    UpdateQueryVal = Convert.ToString(l_DAL.PrepareUpdateQuery("MD5_AppointmentHeader", field, data, whereExpresn));
                                    break;
                                }
                        }

                        if (!String.IsNullOrEmpty(UpdateQueryVal))
                        {
                            l_QueryList.Add(UpdateQueryVal);
                        }

                        if (l_QueryList.Count > 500)
                        {
                            status = l_DAL.Run_TransAction(l_QueryList);

                            if (status)
                            {
                                l_QueryList.Clear();
                            }
                        }
                    }

                    status = l_DAL.Run_TransAction(l_QueryList);

                    if (status)
                    {
                        l_QueryList.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness Class -> RunTransAction_Privilege() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                l_QueryList = null;
                l_DAL = null;
                UpdateQueryVal = null;
                whereExpresn = null;
                field = null;
                data = null;
            }

            return status;
        }

        public bool RunTransaction(string DBPath, TableType p_objTableType)
        {
            // This method commits the pending queue for one table type. Only MD5,
            // RecordInfoProperty, RecordInfo and Attachment are handled, and any other type
            // returns false. An empty queue also returns false without connecting. Callers invoke
            // it after their last Add so that a tail below the batch threshold is still written.
            DataAccessLayer l_DAL = null;

            bool status = false;

            try
            {
                switch (p_objTableType)
                {
                    case TableType.MD5:
                        if (m_MD5InsertQueryList != null && m_MD5InsertQueryList.Count > 0)
                        {
                            l_DAL = ConnectToDataBase(DBPath, DBPassword);
                            // The list is cleared only when the transaction reports success, so a
                            // failed commit keeps every statement for the next call.
                            status = l_DAL.Run_TransAction(m_MD5InsertQueryList);

                            if (status)
                            {
                                m_MD5InsertQueryList.Clear();
                            }
                        }

                        break;

                    case TableType.RecordInfoProperty:
                        if (m_LstParamRecordInfoProperty != null && m_LstParamRecordInfoProperty.Count > 0)
                        {
                            l_DAL = ConnectToDataBase(DBPath, DBPassword);
                            // RecordInfo and RecordInfoProperty hold ParamProperties, so they go
                            // through the Run_TransAction overload that binds parameter values.
                            status = l_DAL.Run_TransAction(m_LstParamRecordInfoProperty);

                            if (status)
                            {
                                m_LstParamRecordInfoProperty.Clear();
                            }
                        }

                        break;

                    case TableType.RecordInfo:
                        if (m_LstParamRecordInfo != null && m_LstParamRecordInfo.Count > 0)
                        {
                            l_DAL = ConnectToDataBase(DBPath, DBPassword);
                            status = l_DAL.Run_TransAction(m_LstParamRecordInfo);

                            if (status)
                            {
                                m_LstParamRecordInfo.Clear();
                            }
                        }
                        break;

                    case TableType.Attachment:
                        // The lock is held across both the commit and the Clear. Without it,
                        // UpdateAttachTransaction could append a statement after the commit read
                        // the list but before Clear, and that statement would be lost.
                        Monitor.Enter(p_objRunTransaction);
                        try
                        {
                            if (m_AttachInsertQueryList != null && m_AttachInsertQueryList.Count > 0)
                            {
                                l_DAL = ConnectToDataBase(DBPath, DBPassword);
                                status = l_DAL.Run_TransAction(m_AttachInsertQueryList);

                                if (status)
                                {
                                    m_AttachInsertQueryList.Clear();
                                }
                            }
                        }
                        finally
                        {
                            Monitor.Exit(p_objRunTransaction);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(" StorageBusiness -> RunTransaction()" + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return status;
        }

        public bool RunTransaction_Logs(string DBPath, TableType p_objTableType, LogValue[] p_objValues)
        {
            // This method builds one INSERT per log entry for the table mapped from p_objTableType
            // and commits them all in a single transaction. Entries whose LogLabel equals the text
            // of EventLabel.Tag are also copied into m_QueryList. A bad entry is logged and
            // skipped, while the others are still written.
            DataAccessLayer l_DAL = null;
            List<string> QueryList = null;
            string TableName = string.Empty;
            string[] Fields;
            string[] Data;
            bool status = false;

            try
            {
                QueryList = new List<string>();
                TableName = getTbNameFrmType(p_objTableType);
                l_DAL = ConnectToDataBase(DBPath, DBPassword);

                for (int i = 0; i < p_objValues.Length; i++)
                {
                    try
                    {
                        Fields = null;
                        Data = null;

                        // The placeholder list returned here is discarded, and the INSERT is
                        // rendered with inline values.
                        Create_Fields_Data(p_objValues[i], out Fields, out Data);
                        QueryList.Add(l_DAL.PrepareInsertQuery(TableName, Fields, Data).ToString());

                        if (p_objValues[i].LogLabel == EventLabel.Tag.ToString())
                        {
                            // This line requires m_QueryList to have been assigned; if it is null,
                            // the append throws, the inner catch logs it, and the entry still
                            // stays in QueryList for the commit.
                            m_QueryList.Add(l_DAL.PrepareInsertQuery(TableName, Fields, Data).ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Fatal(" StorageBusiness -> RunTransaction_Logs()[For Loop]" + ex.Message);
                        m_objLogFile.Fatal(ex.StackTrace);
                    }
                }
                status = l_DAL.Run_TransAction(QueryList);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(" StorageBusiness -> RunTransaction()" + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return status;
        }

        public bool AddMD5ToTransaction(string DBPath, MD5Values p_objValues)
        {

            // This method queues one MD5_Header INSERT and returns true only when this call
            // triggered a flush that succeeded. DBPath is used only for that flush.
            bool status = false;
            string l_strQuery = string.Empty;
            string[] Fields = null;
            string[] Data = null;

            try
            {
                Create_Fields_Data(p_objValues, out Fields, out Data);
                l_strQuery = PrepareQuery("MD5_Header", Fields, Data);

                if (!String.IsNullOrEmpty(l_strQuery))
                {
                    m_MD5InsertQueryList.Add(l_strQuery);
                }

                // This threshold is inclusive, so the flush happens at the 500th queued statement,
                // one earlier than the more-than-500 rule used for RecordInfo queues.
                if (m_MD5InsertQueryList.Count >= 500)
                {
                    status = RunTransaction(DBPath, TableType.MD5);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(" StorageBusiness -> AddMD5ToTransaction()" + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                l_strQuery = null;
                Fields = null;
                Data = null;
            }

            return status;
        }

        public bool AddRecordsToTransaction(string DBPath, TableType p_TableType, object p_object)
        {
            // Records with blob properties become parameterized commands. RecordInfo and
            // RecordInfoProperty commands are queued, while every other table type is committed at
            // once as a one-command transaction. Records without blobs are inserted immediately
            // with inline values, and the ID that CreateRecord returns is discarded.
            bool status = false;
            string[] l_Fields = null;
            string[] l_Data = null;
            List<String> Fields = null;
            string l_Query = string.Empty;
            DataAccessLayer l_objDAL = null;
            ParamProperties l_objParamProp = null;
            Object[] values;
            String TableName = string.Empty;

            try
            {
                Fields = Create_Fields_Data(p_object, out l_Fields, out l_Data);
                TableName = getTbNameFrmType(p_TableType);

                // Fields is null when the object has no public properties. Reading Count then
                // throws, and the exception is logged with a false result.
                if (Fields.Count > 0)  // It is for Param Query
                {
                    l_Query = PrepareQuery(TableName, l_Fields, l_Data, Fields);
                    // The values are taken in placeholder order so they match the parameters
                    // embedded in l_Query.
                    values = GetValuesOfObject_GivenProperties(p_object, Fields);
                    l_objParamProp = new ParamProperties(Fields, l_Query, values);
                    switch (p_TableType)
                    {
                        case TableType.RecordInfo:
                            {
                                m_LstParamRecordInfo.Add(l_objParamProp);
                                // The queue is committed only when it exceeds 500 entries. Below
                                // that, status stays false even though the record was queued.
                                if (m_LstParamRecordInfo.Count > 500)
                                {
                                    status = RunTransaction(DBPath, p_TableType);
                                }
                                break;
                            }

                        case TableType.RecordInfoProperty:
                            {
                                m_LstParamRecordInfoProperty.Add(l_objParamProp);
                                if (m_LstParamRecordInfoProperty.Count > 500)
                                {
                                    status = RunTransaction(DBPath, p_TableType);
                                }
                                break;
                            }
                        default:
                            {
                                l_objDAL = ConnectToDataBase(DBPath, DBPassword);
                                List<ParamProperties> lstValues = new List<ParamProperties>();
                                lstValues.Add(l_objParamProp);
                                status = l_objDAL.Run_TransAction(lstValues);
                                break;
                            }
                    }
                }
                else
                {
                    l_objDAL = ConnectToDataBase(DBPath, DBPassword);
                    int ID;
                    status = l_objDAL.CreateRecord(TableName, l_Fields, l_Data, out ID);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(" StorageBusiness -> AddRecordsToTransaction()" + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return status;
        }

        public bool AddAttachToTransaction(String DBPath, AttachmentValue p_objValues)
        {
            // This method pairs attachment metadata with a file path that may arrive before or
            // after it. An unseen id is stored and waits for UpdateAttachTransaction. If the
            // stored entry has no path yet, the newcomer joins that id's duplicate list. If the
            // stored entry has a path, that is a placeholder from UpdateAttachTransaction, and the
            // INSERT is built at once. The method returns false in every case.
            bool status = false;
            bool IsIndexed = false;
            AttachmentValue l_objValues = null;

            try
            {
                if (p_objValues != null)
                {
                    if (m_AttachValuesDic.ContainsKey(p_objValues.CompAttachId))
                    {
                        m_AttachValuesDic.TryGetValue(p_objValues.CompAttachId, out l_objValues);

                        // An empty path means the stored entry is real metadata still waiting for
                        // its path, so this record is parked rather than overwriting it.
                        if (string.IsNullOrEmpty(l_objValues.AttachmentPath))
                        {
                            ArrayList l_dupAttachList = null;
                            Monitor.Enter(p_objDupAttachLock);
                            try
                            {
                                if (m_DupAttachmentVal.TryGetValue(p_objValues.CompAttachId, out l_dupAttachList))
                                {
                                    l_dupAttachList.Add(p_objValues);
                                    // Writing the list back is harmless because it is the same
                                    // ArrayList instance that TryGetValue returned.
                                    m_DupAttachmentVal[p_objValues.CompAttachId] = l_dupAttachList;
                                }
                                else
                                {
                                    l_dupAttachList = new ArrayList();
                                    l_dupAttachList.Add(p_objValues);
                                    m_DupAttachmentVal.Add(p_objValues.CompAttachId, l_dupAttachList);
                                }
                            }
                            finally
                            {
                                Monitor.Exit(p_objDupAttachLock);
                            }
                        }
                        else
                        {
                            // The path is copied onto the new record before it replaces the
                            // placeholder. The UpdateAttachTransaction call below then finds this
                            // record, removes it from the dictionary and inserts it with the path.
                            p_objValues.AttachmentPath = l_objValues.AttachmentPath;
                            m_AttachValuesDic[p_objValues.CompAttachId] = p_objValues;

                            // The placeholder stored its indexed state as the description text of
                            // SQLite_Bool_Status, so the comparison converts it back to a bool for
                            // the call below.
                            if (l_objValues.IsIndexed.Equals(MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.True)))
                            {
                                IsIndexed = true;
                            }
                            else
                            {
                                IsIndexed = false;
                            }

                            // An empty DBPath queues the INSERT but never starts a flush from
                            // here, even at 500 entries. The commit happens on a later call that
                            // has a path or on RunTransaction(TableType.Attachment).
                            UpdateAttachTransaction(string.Empty, p_objValues.CompAttachId, l_objValues.AttachmentPath, IsIndexed);
                        }
                    }
                    else
                    {
                        Monitor.Enter(p_objdata);
                        try
                        {
                            m_AttachValuesDic.Add(p_objValues.CompAttachId, p_objValues);
                        }
                        finally
                        {
                            Monitor.Exit(p_objdata);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(" StorageBusiness -> AddAttachToTransaction()" + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return status;
        }

        public bool UpdateAttachTransaction(string DBPath, string p_UniqAttachId, string p_AttachFilePath, bool p_IsIndexed)
        {
            // This method supplies the file path and indexed state for an attachment id. A waiting
            // metadata record is taken out of the shared dictionaries, completed, rendered as an
            // Attach_Header INSERT and queued, and true is returned when it was queued. If the id
            // is unknown, a path-only placeholder is stored so that AddAttachToTransaction can
            // complete the pairing later.
            bool status = false;
            string strQuery = string.Empty;
            String[] fields = null;
            string[] data = null;
            AttachmentValue l_objVal = null;
            string AttachPath = string.Empty;
            ArrayList l_DupAttachmentList = null;

            try
            {
                if (!string.IsNullOrEmpty(p_UniqAttachId))
                {
                    // Because || short-circuits, the duplicate list is looked up only when the
                    // main dictionary no longer holds the id. The main entry is therefore consumed
                    // first, and the parked duplicates follow oldest first.
                    if (m_AttachValuesDic.ContainsKey(p_UniqAttachId) || (m_DupAttachmentVal.TryGetValue(p_UniqAttachId, out l_DupAttachmentList) && l_DupAttachmentList.Count > 0))
                    {
                        // l_DupAttachmentList is non-null only when the right-hand TryGetValue ran
                        // and found a non-empty list.
                        if (l_DupAttachmentList != null)
                        {
                            Monitor.Enter(p_objDupAttachLock);
                            try
                            {
                                l_objVal = (AttachmentValue)l_DupAttachmentList[0];
                                // Clears the object for which value has been updated. This will reduce memory consumption
                                l_DupAttachmentList.RemoveAt(0);
                                if (l_DupAttachmentList.Count == 0)
                                {
                                    // Removing the emptied list lets a later call for the same id
                                    // fall through to the placeholder branch instead of finding an
                                    // empty list.
                                    m_DupAttachmentVal.Remove(p_UniqAttachId);
                                }
                            }
                            finally
                            {
                                Monitor.Exit(p_objDupAttachLock);
                            }
                        }
                        else
                        {
                            Monitor.Enter(p_objdata);
                            try
                            {
                                m_AttachValuesDic.TryGetValue(p_UniqAttachId, out l_objVal);
                                // Clears the object for which value has been updated. This will reduce memory consumption
                                m_AttachValuesDic.Remove(p_UniqAttachId);
                            }
                            finally
                            {
                                Monitor.Exit(p_objdata);
                            }
                        }

                        if (l_objVal == null)
                        {
                            m_objLogFile.Fatal(" StorageBusiness -> UpdateAttachTransaction()----- f_objVal object is null------");
                            return status;
                        }

                        // Formating Attachment Path so that it starts at the reader folder
                        AttachPath = p_AttachFilePath.Substring(p_AttachFilePath.IndexOf(l_objVal.ReaderID));
                        // assing the attachment path
                        l_objVal.m_AttachmentPath = AttachPath;

                        if (p_IsIndexed)
                        {
                            l_objVal.m_IsIndexed = Table_Column.MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.True);
                        }
                        else
                        {
                            l_objVal.m_IsIndexed = Table_Column.MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.False);
                        }

                        // The fields are rebuilt from the completed record, so the INSERT carries
                        // the new path and indexed flag.
                        Create_Fields_Data(l_objVal, out fields, out data);
                        strQuery = PrepareQuery("Attach_Header", fields, data);

                        Monitor.Enter(p_objRunTransaction);
                        try
                        {
                            if (!string.IsNullOrEmpty(strQuery))
                            {
                                m_AttachInsertQueryList.Add(strQuery);
                                status = true;
                            }
                        }
                        finally
                        {
                            Monitor.Exit(p_objRunTransaction);
                        }

                        // A flush from here happens only when a database path was given and at
                        // least 500 statements are queued.
                        if ((!string.IsNullOrEmpty(DBPath)) && m_AttachInsertQueryList.Count >= 500)
                        {
                            status = RunTransaction(DBPath, TableType.Attachment);
                        }
                    }
                    else
                    {
                        // The placeholder carries only the path and indexed flag.
                        // AddAttachToTransaction recognises it by its non-empty AttachmentPath.
                        l_objVal = new AttachmentValue();
                        l_objVal.AttachmentPath = p_AttachFilePath;
                        l_objVal.m_IsIndexed = Table_Column.MessageClass_DAL.GetEnumDescription(p_IsIndexed ? SQLite_Bool_Status.True : SQLite_Bool_Status.False);
                        Monitor.Enter(p_objdata);
                        try
                        {
                            m_AttachValuesDic.Add(p_UniqAttachId, l_objVal);
                        }
                        finally
                        {
                            Monitor.Exit(p_objdata);
                        }
                    }
                }
                else
                {
                    m_objLogFile.Fatal(" StorageBusiness -> UpdateAttachTransaction()----- p_UniqAttachId is null------");
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(" StorageBusiness -> UpdateAttachTransaction()" + ex.Message);
                m_objLogFile.Fatal("Attachment: " + p_AttachFilePath);
                m_objLogFile.Fatal(ex.StackTrace);
                return status;
            }

            return status;
        }

        public bool CreateTable(string p_strDBPath, StringBuilder p_strQuery)
        {
            // This method runs the caller's statement, usually CREATE TABLE text, against the
            // database at the given path and returns ExecuteQuery's result.
            DataAccessLayer l_objDataBase = null;
            bool boolStatus = false;
            string l_strConnStr = string.Empty;

            try
            {
                l_strConnStr = DataAccessLayer.CreateConnectionString(p_strDBPath, DBPassword, DataAccessLayer.StoreType.SQLite);
                if (l_objDataBase == null)
                {
                    l_objDataBase = new DataAccessLayer(l_strConnStr, DataAccessLayer.StoreType.SQLite);
                }
                else
                {
                    l_objDataBase.ConnectionString = l_strConnStr;
                }

                boolStatus = l_objDataBase.ExecuteQuery(p_strQuery);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer    ->  CreateTable    ->  " + ex.StackTrace + System.Environment.NewLine + ex.Message);
            }

            return boolStatus;
        }

        private bool CreateTable(string p_strTableName, object p_Obj, DataAccessLayer p_objDAL)
        {
            // Schema objects describe a table through public fields: each field's value is the
            // column name, and its CustomAttribute gives the column type and primary-key flag. For
            // example, a field holding "MD5ID" with type Int32 and IsPrimaryKey set yields "MD5ID
            // INTEGER PRIMARY KEY". Fields without an attribute are skipped.
            Attribute[] CustomAttributeArr = null;
            Forensic.StorageFramework.Table_Column.CustomAttribute l_CustomAttribute = null;
            FieldInfo[] fieldInfo = null;
            ArrayList DataValue = null;
            string strTextToAppend = string.Empty;
            string FieldDataType = string.Empty;
            bool CreateStatus = false;

            try
            {
                fieldInfo = p_Obj.GetType().GetFields();
                if (fieldInfo.Length > 0)
                {
                    DataValue = new ArrayList();

                    for (int i = 0; i < fieldInfo.Length; i++)
                    {
                        try
                        {
                            CustomAttributeArr = Attribute.GetCustomAttributes(fieldInfo[i]);

                            if (CustomAttributeArr.Length > 0)
                            {
                                l_CustomAttribute = (Forensic.StorageFramework.Table_Column.CustomAttribute)(CustomAttributeArr[0]);
                                // A type that GetStringFromType does not map gives an empty type
                                // name, which leaves the column definition without a declared
                                // type.
                                FieldDataType = GetStringFromType(l_CustomAttribute.ObjectType);
                                if (l_CustomAttribute.IsPrimaryKey)
                                {
                                    strTextToAppend = Convert.ToString(fieldInfo[i].GetValue(p_Obj));
                                    strTextToAppend = strTextToAppend + " " + FieldDataType + " " + "PRIMARY KEY";
                                }
                                else
                                {
                                    strTextToAppend = Convert.ToString(fieldInfo[i].GetValue(p_Obj));
                                    strTextToAppend = strTextToAppend + " " + FieldDataType;
                                }
                                DataValue.Add(strTextToAppend);
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Fatal("StorageBusiness -> CreateTable()[For Loop]:: " + ex.Message);
                            m_objLogFile.Fatal(ex.StackTrace);
                        }
                    }
                    // No table is created when no field carried an attribute.
                    if (DataValue != null && DataValue.Count > 0)
                    {
                        CreateStatus = p_objDAL.CreateTable(p_strTableName, DataValue);
                        // The DDL is rendered a second time only to record it in m_strQuery.
                        m_strQuery = p_objDAL.PrepareCreateTableQuery(p_strTableName, DataValue).ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> CreateTable() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                CustomAttributeArr = null;
                l_CustomAttribute = null;
                fieldInfo = null;
                DataValue = null;
                strTextToAppend = null;
                FieldDataType = null;
            }

            return CreateStatus;
        }

        private void CreateTable(string p_strTableName, object p_Obj, ref DataTable p_DataTable)
        {
            // This overload walks the same schema fields as the database version, but it adds
            // DataTable columns named after each field's value instead of emitting SQL. The
            // primary-key flag has no effect here.
            Attribute[] CustomAttributeArr = null;
            Forensic.StorageFramework.Table_Column.CustomAttribute l_CustomAttribute = null;
            FieldInfo[] fieldInfo = null;
            ArrayList DataValue = null;
            string strTextToAppend = string.Empty;
            string FieldDataType = string.Empty;
            DataColumn l_objDataColumn = null;

            try
            {
                fieldInfo = p_Obj.GetType().GetFields();
                if (fieldInfo.Length > 0)
                {
                    DataValue = new ArrayList();

                    for (int i = 0; i < fieldInfo.Length; i++)
                    {
                        try
                        {
                            CustomAttributeArr = Attribute.GetCustomAttributes(fieldInfo[i]);

                            if (CustomAttributeArr.Length > 0)
                            {
                                l_CustomAttribute = (Forensic.StorageFramework.Table_Column.CustomAttribute)(CustomAttributeArr[0]);
                                FieldDataType = GetStringFromType(l_CustomAttribute.ObjectType);
                                if (l_CustomAttribute.IsPrimaryKey)
                                {
                                    strTextToAppend = Convert.ToString(fieldInfo[i].GetValue(p_Obj));
                                }
                                else
                                {
                                    strTextToAppend = Convert.ToString(fieldInfo[i].GetValue(p_Obj));
                                }
                                DataValue.Add(strTextToAppend);
                                if (FieldDataType != "System.String")
                                {
                                    l_objDataColumn = new DataColumn(strTextToAppend, typeof(Object));
                                }
                                else
                                {
                                    l_objDataColumn = new DataColumn(strTextToAppend, typeof(String));
                                }

                                // A column whose name already exists makes Columns.Add throw, and
                                // the inner catch logs that field and skips it.
                                if (l_objDataColumn != null)
                                {
                                    p_DataTable.Columns.Add(l_objDataColumn);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Fatal("StorageBusiness:->CreateTable()[For Loop]:: " + ex.Message);
                            m_objLogFile.Fatal(ex.StackTrace);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness:=> CreateTable() :: " + ex);
                m_objLogFile.Fatal(ex.StackTrace);

            }
            finally
            {
                CustomAttributeArr = null;
                l_CustomAttribute = null;
                fieldInfo = null;
                DataValue = null;
                strTextToAppend = null;
                FieldDataType = null;
            }

        }

        private bool CreateRecord(object p_objRecord, DataAccessLayer p_objDAL, string TableName, out int ID)
        {
            // A record with blob properties is written as a one-command parameterized transaction,
            // and ID stays 0. Otherwise DataAccessLayer.CreateRecord inserts inline values and
            // reports ID, and the rendered INSERT is kept in m_strQuery.
            string[] strFields = null;
            string[] strData = null;
            bool CreateStatus = false;
            List<string> l_List = null;
            string l_Query = string.Empty;
            List<ParamProperties> param = null;
            ParamProperties val = null;
            ID = 0;
            try
            {
                l_List = Create_Fields_Data(p_objRecord, out strFields, out strData);
                // l_List is null for a type with no properties. Reading Count then throws, and the
                // exception is logged with a false result.
                if (l_List.Count > 0)
                {
                    l_Query = PrepareQuery(TableName, strFields, strData, l_List);
                    Object[] values = GetValuesOfObject_GivenProperties(p_objRecord, l_List);
                    val = new ParamProperties(l_List, l_Query, values);
                    param = new List<ParamProperties>();
                    param.Add(val);
                    CreateStatus = p_objDAL.Run_TransAction(param);
                }
                else
                {
                    CreateStatus = p_objDAL.CreateRecord(TableName, strFields, strData, out ID);
                    m_strQuery = p_objDAL.PrepareInsertQuery(TableName, strFields, strData).ToString();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> CreateRecord() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                strFields = null;
                strData = null;
            }

            return CreateStatus;
        }

        private bool CreateRecord(Dictionary<string, string> p_objRecord, DataAccessLayer p_objDAL, string TableName, out int ID)
        {
            // For any non-empty dictionary Create_Fields_Data returns an empty list, so the plain
            // CreateRecord branch runs. An empty dictionary gives a null list, which is logged as
            // an exception.
            string[] strFields = null;
            string[] strData = null;
            bool CreateStatus = false;
            List<string> l_List = null;
            string l_Query = string.Empty;
            List<ParamProperties> param = null;
            ParamProperties val = null;
            ID = 0;
            try
            {
                l_List = Create_Fields_Data(p_objRecord, out strFields, out strData);
                if (l_List.Count > 0)
                {
                    l_Query = PrepareQuery(TableName, strFields, strData, l_List);
                    Object[] values = GetValuesOfObject_GivenProperties(p_objRecord, l_List);
                    val = new ParamProperties(l_List, l_Query, values);
                    param = new List<ParamProperties>();
                    param.Add(val);
                    CreateStatus = p_objDAL.Run_TransAction(param);
                }
                else
                {
                    CreateStatus = p_objDAL.CreateRecord(TableName, strFields, strData, out ID);
                    m_strQuery = p_objDAL.PrepareInsertQuery(TableName, strFields, strData).ToString();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> CreateRecord() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                strFields = null;
                strData = null;
            }

            return CreateStatus;
        }

        public int InsertRecords(string p_databasePath, TableType p_enumTabType, object f_objTab)
        {
            // This method returns the ID reported by CreateRecord. It is 0 when the record went
            // down the parameterized path or the insert failed.
            int ID = 0;
            DataAccessLayer l_objDataBase = null;
            string l_Str_TbType = string.Empty;

            try
            {
                l_Str_TbType = getTbNameFrmType(p_enumTabType);
                l_objDataBase = ConnectToDataBase(p_databasePath, DBPassword);
                CreateRecord(f_objTab, l_objDataBase, l_Str_TbType, out ID);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> InsertRecords() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                l_objDataBase = null;
                l_Str_TbType = null;
            }

            return ID;
        }

        public int InsertRecords(string p_databasePath, string p_strTabName, Dictionary<string, string> f_objTableColumns)
        {
            // This overload takes the table name directly instead of mapping it from a TableType,
            // and the record is a column-to-value dictionary.
            int ID = 0;
            DataAccessLayer l_objDataBase = null;
            string l_Str_TbType = string.Empty;

            try
            {
                l_Str_TbType = p_strTabName;
                l_objDataBase = ConnectToDataBase(p_databasePath, DBPassword);
                CreateRecord(f_objTableColumns, l_objDataBase, l_Str_TbType, out ID);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> InsertRecords() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                l_objDataBase = null;
                l_Str_TbType = null;
            }

            return ID;
        }

        public void AddRecord(string p_ReaderMD5, TableType p_enumTabType, object p_objClass)
        {
            // This method adds one row to an in-memory table. Only the four ReaderWise types are
            // filled. For any other type, or an unknown key, GetTable returns no table, NewRow
            // throws, and nothing is added. The column names used here must match the field values
            // of the schema objects, because AddTables named the columns from those.
            DataTable l_dataTable = null;
            DataRow l_dataRow = null;

            try
            {
                GetTable(p_ReaderMD5, p_enumTabType, out l_dataTable);

                l_dataRow = l_dataTable.NewRow();

                switch (p_enumTabType)
                {
                    case TableType.TableInfo:
                        {
                            Table_Column.TableValue objClass = (Table_Column.TableValue)p_objClass;
                            l_dataRow["TableID"] = objClass.m_TableID;
                            l_dataRow["Table_Name"] = objClass.m_Table_Name;
                            l_dataRow["Table_Type"] = objClass.m_Table_Type;
                            l_dataRow["Table_Object"] = objClass.m_Table_Object;
                            break;
                        }
                    case TableType.TableInfoProperty:
                        {
                            Table_Column.TableInfoPropertyValue objClass = (Table_Column.TableInfoPropertyValue)p_objClass;
                            l_dataRow["TableID"] = objClass.m_TableItemID;
                            l_dataRow["Table_Name"] = objClass.m_TableItem_Name;
                            l_dataRow["Table_Object"] = objClass.m_Table_Object;
                            l_dataRow["Table_DataPageNoList"] = objClass.m_Table_DataPageNoList;
                            l_dataRow["Table_UnAllocatedRegionOffsetList"] = objClass.Table_UnAllocatedRegionOffsetList;
                            l_dataRow["Secured_Deleted_Count"] = objClass.m_SecuredDeletedCount;
                            l_dataRow["DeletedCount"] = objClass.m_DeletedCount;
                            l_dataRow["RecordCount"] = objClass.m_RecordCount;
                            l_dataRow["Table_StartOffset"] = objClass.m_TableStartOffset;
                            l_dataRow["Table_Type"] = objClass.m_TableItem_Type;
                            break;
                        }
                    case TableType.RecordInfo:
                        {
                            Table_Column.RecordInfoValue objClass = (Table_Column.RecordInfoValue)p_objClass;
                            l_dataRow["RecordItem_ID"] = objClass.m_RecordItem_ID;
                            l_dataRow["RecordItem_Object"] = objClass.m_RecordItem_Object;
                            l_dataRow["RecordItem_Type"] = objClass.m_RecordItem_Type;
                            l_dataRow["Table_ID"] = objClass.m_TableItem_ID;
                            l_dataRow["RecordDataBase_Type"] = objClass.m_RecordDataBase_Type;
                            break;
                        }
                    case TableType.RecordInfoProperty:
                        {
                            Table_Column.RecordInfoPropertyValue objClass = (Table_Column.RecordInfoPropertyValue)p_objClass;
                            l_dataRow["RecordItem_ID"] = objClass.Record_ID;
                            l_dataRow["Table_ID"] = objClass.Table_ID;
                            l_dataRow["RecordItem_Type"] = objClass.Record_Type;
                            l_dataRow["RecordItem_Object"] = objClass.Record_Object;
                            l_dataRow["RecordItem_IsOverFlowPage"] = objClass.Record_IsOverFlowPage;
                            l_dataRow["RecordItem_PayloadEnd"] = objClass.Record_PayloadEnd;
                            l_dataRow["RecordItem_StartOffset"] = objClass.Record_StartOffset;
                            l_dataRow["RecordItem_EndOffset"] = objClass.Record_EndOffset;
                            l_dataRow["RecordDataBase_Type"] = objClass.Database_Type;
                            break;
                        }
                }

                l_dataTable.Rows.Add(l_dataRow);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> AddRecord() [DataSet] -> " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

        }

        public DataSet ReadRecords(string DBFilePath, TableType p_objTablEtype, string[] fields, Filter[] filter, Logical_Operator p_log_Operator)
        {
            // This method reads rows from the SQLite file. Column types come from the schema
            // object, so the DAL can quote filter values per column. When the type has no table
            // name, for example Attachment, the empty DataSet created here is returned without any
            // query.
            DataSet ReturnDS = new DataSet();
            ListDictionary columnDataType = null;
            string prepareFilter = null;
            string TbName = string.Empty;
            Object l_obj = null;

            DataAccessLayer l_objDataBase = null;
            try
            {
                TbName = getTbNameFrmType(p_objTablEtype);
                l_obj = getObjectFromTableType(p_objTablEtype);
                columnDataType = getFieldsTypesFromObject(l_obj);
                if (!string.IsNullOrEmpty(TbName))
                {
                     l_objDataBase = ConnectToDataBase(DBFilePath, DBPassword);
                     prepareFilter = l_objDataBase.prepareFilter(filter, columnDataType, p_log_Operator);
                     ReturnDS = l_objDataBase.ReadRecords(TbName, fields, prepareFilter);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadRecords() [DataSet] -> " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                prepareFilter = null;
                TbName = null;
                columnDataType = null;
                l_obj = null;
            }
            return ReturnDS;
        }

        public bool ReadRecord(string DBFilePath, TableType p_objTablEtype, string[] p_Fields, Filter[] filter, Logical_Operator p_log_Operator, out object p_obj)
        {
            // This method works like ReadRecords, but the DAL fills a single result object through
            // p_obj and returns whether the read succeeded.
            p_obj = null;
            bool ReadStatus = false;
            string prepareFilter = null;
            string TbName = string.Empty;
            Object l_obj = null;
            DataAccessLayer l_objDataBase = null;
            ListDictionary columnDataType = null;
            try
            {
                TbName = getTbNameFrmType(p_objTablEtype);
                l_obj = getObjectFromTableType(p_objTablEtype);
                columnDataType = getFieldsTypesFromObject(l_obj);
                if (!string.IsNullOrEmpty(TbName))
                {
                    l_objDataBase = ConnectToDataBase(DBFilePath, DBPassword);
                    prepareFilter = l_objDataBase.prepareFilter(filter, columnDataType, p_log_Operator);
                    ReadStatus = l_objDataBase.ReadRecord(TbName, p_Fields, prepareFilter, out p_obj);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadRecord() [Object] -> " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                prepareFilter = null;
                TbName = null;
                columnDataType = null;
                l_obj = null;
            }
            return ReadStatus;
        }

        public object ReadRecords(string DBFilePath, string p_strTableName, string[] p_Fields, Filter[] filter, Logical_Operator p_log_Operator)
        {
            // This overload takes a raw table name, so there is no schema object for type
            // information. The filter is rendered by the DAL's one-argument prepareFilter.
            object p_obj = null;
            string prepareFilter = null;
            string TbName = string.Empty;
            DataAccessLayer l_objDataBase = null;
            try
            {
                TbName = p_strTableName;
                if (!string.IsNullOrEmpty(TbName))
                {
                    l_objDataBase = ConnectToDataBase(DBFilePath, DBPassword);
                    prepareFilter = l_objDataBase.prepareFilter(filter);
                    p_obj = l_objDataBase.ReadRecord(TbName, p_Fields, prepareFilter);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadRecord() [DataRow]-> " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                prepareFilter = null;
                TbName = null;
            }
            return p_obj;
        }

        public object ReadRecord(string DBFilePath, TableType p_objTablEtype, string[] p_Fields, Filter[] filter, Logical_Operator p_log_Operator)
        {
            // This method returns the DAL's single-record result as an object instead of a success
            // flag.
            object p_obj = null;
            string prepareFilter = null;
            string TbName = string.Empty;
            Object l_obj = null;
            DataAccessLayer l_objDataBase = null;
            ListDictionary columnDataType = null;
            try
            {
                TbName = getTbNameFrmType(p_objTablEtype);
                l_obj = getObjectFromTableType(p_objTablEtype);
                columnDataType = getFieldsTypesFromObject(l_obj);
                if (!string.IsNullOrEmpty(TbName))
                {
                    l_objDataBase = ConnectToDataBase(DBFilePath, DBPassword);
                    prepareFilter = l_objDataBase.prepareFilter(filter, columnDataType, p_log_Operator);
                    p_obj = l_objDataBase.ReadRecord(TbName, p_Fields, prepareFilter);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadRecord() [DataRow]-> " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                prepareFilter = null;
                TbName = null;
                columnDataType = null;
                l_obj = null;
            }
            return p_obj;
        }

        public DataSet ReadRecords(string DBFilePath, TableType p_objTablEtype, string[] fields, Filter[] filter, Logical_Operator p_log_Operator, Like_Placeholder p_LikeHolder)
        {
            // This overload passes a Like_Placeholder to the DAL's prepareFilter instead of column
            // types.
            DataSet ReturnDS = new DataSet();
            string prepareFilter = null;
            string TbName = string.Empty;
            DataAccessLayer l_objDataBase = null;
            try
            {
                TbName = getTbNameFrmType(p_objTablEtype);
                if (!string.IsNullOrEmpty(TbName))
                {
                    l_objDataBase = ConnectToDataBase(DBFilePath, DBPassword);
                    prepareFilter = l_objDataBase.prepareFilter(filter, p_log_Operator, p_LikeHolder);
                    ReturnDS = l_objDataBase.ReadRecords(TbName, fields, prepareFilter);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadRecords() [DataSet] -> " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                prepareFilter = null;
                TbName = null;
            }
            return ReturnDS;
        }

        public DataSet ReadRecords(string p_ReaderMD5, TableType p_TableType, Filter[] p_Filter, Logical_Operator p_log_Operator)
        {
            // This method filters an in-memory table. The filter is rendered by this class's
            // prepareFilter and evaluated by DataTable.Select, then matching rows are copied into
            // a new one-table DataSet. A null filter array renders as an empty expression, which
            // makes Select return every row. An unknown key or table makes this method return null
            // after logging.
            DataSet ReturnDS = null;
            DataSet l_DataSet = null;
            DataTable l_dataTable = null;
            DataTable p_dataTable = null;
            ListDictionary l_ListDict = null;
            Object l_Obj = null;
            String l_filter = string.Empty;

            try
            {
                m_DictCMDataset.TryGetValue(p_ReaderMD5, out l_DataSet);
                l_dataTable = l_DataSet.Tables[Convert.ToString(p_TableType)];
                l_Obj = getObjectFromTableType(p_TableType);
                l_ListDict = getFieldsTypesFromObject(l_Obj);

                // Clone copies only the structure, and ImportRow copies rows into it. Changes made
                // to the returned table therefore do not reach the stored DataSet.
                p_dataTable = l_dataTable.Clone();

                l_filter = prepareFilter(p_Filter, l_ListDict, p_log_Operator);

                foreach (DataRow dr in l_dataTable.Select(l_filter))
                {
                    p_dataTable.ImportRow(dr);
                }

                ReturnDS = new DataSet();
                ReturnDS.Tables.Add(p_dataTable);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadRecords() [DataSet] -> " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                p_dataTable = null;
                l_DataSet = null;
                l_dataTable = null;
                p_Filter = null;
            }

            return ReturnDS;
        }

        public void EmptyDataset(string p_strFileId)
        {
            try
            {
                if (m_DictCMDataset != null)
                {
                    // Remove on a key that is not present returns false and changes nothing.
                    m_DictCMDataset.Remove(p_strFileId);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> EmptyDataset() [DataSet] -> " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// To prepare the filter which is used in SQL Select Query
        /// </summary>
        public string prepareFilter(Filter[] filters, ListDictionary ColumnDataTypes, Logical_Operator p_objLogicalOpr)
        {
            // This method builds a WHERE clause from the filters, joined by the logical operator's
            // enum name. With MD5Text = "ab'c" (String column) and MD5ID > 10 (Int32 column)
            // joined by OR, the result is MD5Text = 'ab''c' OR MD5ID > 10. The returned text
            // serves both as an SQL filter and as a DataTable.Select expression.
            string prepareFilter = string.Empty;
            List<string> p_objMailIds = null;
            if (filters == null)
            {
                // A null filter array yields an empty string. SQL callers then omit the condition,
                // and Select treats it as "all rows".
                return string.Empty;
            }

            try
            {
                foreach (Filter filter in filters)
                {
                    // The separator is added before every filter except the first.
                    if (prepareFilter != "")
                    {
                        prepareFilter += " " + p_objLogicalOpr.ToString() + " ";
                    }

                    try
                    {
                        string TempFilter = null;
                        TempFilter = TempFilter + filter.FieldName + " ";

                        string strValue = null;
                        // An IN filter takes its values from ListValue instead of Value.
                        if (filter.Operator == Operator.IN)
                        {
                            p_objMailIds = filter.ListValue;
                        }
                        else if (filter.Value != null)
                        {
                            strValue = filter.Value.ToString();
                        }
                        else
                        {
                            strValue = null;
                        }

                        switch (filter.Operator)
                        {
                            case Operator.EQUALTO:
                                TempFilter += "= ";
                                break;
                            case Operator.GREATERTHAN:
                                TempFilter += "> ";
                                break;
                            case Operator.GREATERTHANEQUALTO:
                                TempFilter += ">= ";
                                break;
                            case Operator.LESSTHAN:
                                TempFilter += "< ";
                                break;
                            case Operator.LESSTHANEQUALTO:
                                TempFilter += "<= ";
                                break;
                            case Operator.NOTEQUALTO:
                                // No trailing space is added for <>, which still reads as a valid
                                // comparison when the value follows directly, as in Field <>'x'.
                                TempFilter += "<>";
                                break;
                            case Operator.LIKE:
                                TempFilter += " LIKE ";
                                break;
                            case Operator.IN:
                                TempFilter += " IN ";
                                break;
                            default:
                                TempFilter += "= ";
                                break;
                        }

                        // IN lists are always quoted as text, whatever the column type. For
                        // example, values a and b give CompMailId  IN  ('a','b').
                        if (filter.Operator == Operator.IN)
                        {
                            bool flag = true;
                            strValue = " (";

                            foreach (string MailID in p_objMailIds)
                            {
                                if (!flag)
                                {
                                    strValue += ",";
                                }

                                strValue = strValue + "'" + EscapeSqlValue(MailID) + "'";
                                flag = false;
                            }

                            strValue += ")";
                        }

                        if (strValue == null)
                        {
                            strValue = null;
                        }


                        if (filter.Operator != Operator.IN)
                        {
                            // Quoting depends on the column's CLR type as recorded in
                            // ColumnDataTypes. Int32 and Double values are inserted bare. Strings,
                            // dates and columns not in the map are quoted. A null string value
                            // becomes '' because concatenation treats null as empty.
                            switch (Convert.ToString(ColumnDataTypes[filter.FieldName]))
                            {
                                case "System.Int32":
                                    break;

                                case "System.Double":
                                    break;

                                case "System.String":
                                    if (filter.Operator == Operator.LIKE)
                                    {
                                        // For a string column, LIKE wraps the value in % on both
                                        // sides, so it matches anywhere in the column. For
                                        // example, abc becomes '%abc%'.
                                        strValue = "'%" + EscapeSqlValue(strValue) + "%'";
                                    }
                                    else
                                    {
                                        strValue = "'" + EscapeSqlValue(strValue) + "'";
                                    }
                                    break;

                                case "System.DateTime":
                                    strValue = "'" + EscapeSqlValue(strValue) + "'";
                                    break;
                                default:
                                    strValue = "'" + EscapeSqlValue(strValue) + "'";
                                    break;
                            }

                        }

                        // The IS form is reached only for an Int32 or Double column whose value
                        // text is exactly "null", because quoted types never equal "null" here.
                        // That case renders Field Is null.
                        if (TempFilter.EndsWith(" = ") && strValue == "null")
                        {
                            prepareFilter = prepareFilter + TempFilter.Replace(" = ", " Is ") + strValue;
                        }
                        else
                        {
                            prepareFilter = prepareFilter + TempFilter + strValue;
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter -> " + ex.StackTrace + System.Environment.NewLine + ex.Message);
                    }

                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter ->  " + ex.StackTrace + System.Environment.NewLine + ex.Message);
            }

            return prepareFilter;
        }

        private static string EscapeSqlValue(string p_strValue)
        {
            // This method doubles each single quote so the value stays within a quoted SQL
            // literal; for example, it's becomes it''s. Null passes through unchanged.
            return p_strValue == null ? null : p_strValue.Replace("'", "''");
        }

        public int ReadCount(String DBPath, TableType p_TbType, Filter[] p_Filter, Logical_Operator p_objOperator)
        {
            // This method counts rows in the mapped table, bracketing the table name. With filters
            // it builds SELECT COUNT(*) AS NUM FROM [Table] WHERE followed by the filter; with a
            // null filter it counts the whole table. It returns 0 on failure.
            StringBuilder readEntryparam = null;
            string TableName = string.Empty;
            string strFilter = string.Empty;
            int Count = 0;
            object objReturn = null;
            object p_obj = null;
            ListDictionary l_objFieldsByTypes = null;
            DataAccessLayer l_DAL = null;

            try
            {
                TableName = getTbNameFrmType(p_TbType);
                readEntryparam = new StringBuilder();

                if (p_Filter != null)
                {
                    p_obj = getObjectFromTableType(p_TbType);
                    l_objFieldsByTypes = getFieldsTypesFromObject(p_obj);
                    // This DataAccessLayer has no connection and is used only to render the
                    // filter; it is replaced by a connected one before the query runs.
                    l_DAL = new DataAccessLayer();
                    strFilter = l_DAL.prepareFilter(p_Filter, l_objFieldsByTypes, p_objOperator);
                    readEntryparam.Append("SELECT COUNT(*) AS NUM FROM " + "[" + TableName + "]" + " WHERE " + strFilter);
                }
                else
                {
                    readEntryparam.Append("SELECT COUNT(*) AS NUM FROM " + "[" + TableName + "]");
                }

                l_DAL = ConnectToDataBase(DBPath, DBPassword);

                if (l_DAL != null)
                {
                    l_DAL.ExecuteScalar(readEntryparam, out objReturn);
                    Count = Convert.ToInt32(objReturn);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadCount() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                readEntryparam = null;
                TableName = null;
                p_obj = null;
                l_objFieldsByTypes = null;
            }

            return Count;
        }

        public int ReadCount(String DBPath, TableType p_TbType, List<String> p_ListFilter, string p_ColumnName)
        {
            // This overload builds a filter from a list of values for one column and runs the
            // count through ReadEntriesFromDB, which also replaces m_objDAL. The count is read
            // from the NUM column of the first row.
            string strQuery = string.Empty;
            string l_strErrorMsg = string.Empty;
            string TableName = string.Empty;
            string strFilter = string.Empty;
            int Count = 0;
            DataTable dt = null;
            DataSet l_DataSet = null;
            DataAccessLayer l_DAL = null;

            try
            {
                TableName = getTbNameFrmType(p_TbType);

                if (p_ListFilter != null)
                {
                    l_DAL = new DataAccessLayer();
                    strFilter = l_DAL.prepareFilter(p_ListFilter, p_ColumnName);
                    strQuery = "SELECT COUNT(*) AS NUM FROM " + "[" + TableName + "]" + " WHERE " + strFilter;
                }
                else
                {
                    strQuery = "SELECT COUNT(*) AS NUM FROM " + "[" + TableName + "]";
                }

                l_DataSet = ReadEntriesFromDB(DBPath, strQuery, out l_strErrorMsg);

                if (l_DataSet != null && l_DataSet.Tables.Count > 0)
                {
                    dt = l_DataSet.Tables[0];
                    Count = Convert.ToInt32(dt.Rows[0]["NUM"]);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadCount() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return Count;
        }

        //Deletes particular items
        public bool DeleteRecords(string DBPath, TableType p_objTableType, Filter[] objFilter, Logical_Operator p_objOperator)
        {
            // Column types here come from the live table through getDataTypes rather than from a
            // schema object, so the filter is quoted according to the table as it exists in the
            // file.
            bool status = false;
            DataAccessLayer l_DAL = null;
            ListDictionary fieldsType = null;
            string tableName = string.Empty;
            string prepareFilter = string.Empty;

            try
            {
                tableName = getTbNameFrmType(p_objTableType);
                l_DAL = ConnectToDataBase(DBPath, DBPassword);
                fieldsType = l_DAL.getDataTypes(tableName);
                prepareFilter = l_DAL.prepareFilter(objFilter, fieldsType, p_objOperator);
                status = l_DAL.DeleteRecord(tableName, prepareFilter);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> DeleteRecords() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return status;
        }

        public bool UpdateRecord(String p_dbPath, TableType p_enumTabType, string[] fields, string[] data, Filter[] p_objFilters, Logical_Operator p_objLog_Oper)
        {

            // This method updates the given fields with inline data on rows matched by the
            // filters, with types read from the live table.
            string TableName = string.Empty;
            string prepareFilter = string.Empty;
            DataAccessLayer l_DAL = null;
            ListDictionary fieldsType = null;
            bool status = false;

            try
            {
                l_DAL = ConnectToDataBase(p_dbPath, DBPassword);
                TableName = getTbNameFrmType(p_enumTabType);
                fieldsType = l_DAL.getDataTypes(TableName);
                prepareFilter = l_DAL.prepareFilter(p_objFilters, fieldsType, p_objLog_Oper);

                if (l_DAL != null)
                {
                    status = l_DAL.UpdateRecord(TableName, fields, data, prepareFilter);
                }


            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> UpdateRecord() (overloaded) [6 params] :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);

                status = false;
            }
            finally
            {
                TableName = null;
                prepareFilter = null;
                l_DAL = null;
                fieldsType = null;
            }

            return status;

        }

        public bool UpdateRecord(string p_dbPath, TableType p_enumTabType, string[] fields, string[] data, string WhereExpresn)
        {
            // This overload uses the caller's WHERE expression as it is and returns true only when
            // the DAL reports a successful update.
            bool status = false;
            string TableName = string.Empty;
            DataAccessLayer l_DAL = null;

            try
            {
                TableName = getTbNameFrmType(p_enumTabType);
                l_DAL = ConnectToDataBase(p_dbPath, DBPassword);
                if (l_DAL != null && l_DAL.UpdateRecord(TableName, fields, data, WhereExpresn))
                {
                    status = true;
                }
                else
                {
                    status = false;
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> UpdateRecord() (overloaded) [5 params] :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                status = false;
            }

            return status;
        }

        public void UpdateTableRecord(string p_ReaderMD5, string p_CaseId, TableType p_TableType, string[] Field, byte[] Values, Filter[] p_Filter, Logical_Operator p_log_Operator)
        {
            // This method replaces the object column of the first in-memory row that matches the
            // filter. TableInfo and TableInfoProperty write Table_Object, and RecordInfo and
            // RecordInfoProperty write RecordItem_Object. If no row matches, indexing dataRows[0]
            // throws, the exception is logged and nothing changes.
            DataSet l_DataSet = null;
            ListDictionary ListDict = null;
            DataTable l_datatable = null;
            DataRow[] dataRows = null;
            object p_objTableType = null;
            string l_Filter = string.Empty;

            try
            {
                m_DictCMDataset.TryGetValue(p_ReaderMD5, out l_DataSet);
                l_datatable = l_DataSet.Tables[Convert.ToString(p_TableType)];
                p_objTableType = getObjectFromTableType(p_TableType);
                ListDict = getFieldsTypesFromObject(p_objTableType);
                l_Filter = prepareFilter(p_Filter, ListDict, p_log_Operator);
                dataRows = l_datatable.Select(l_Filter);

                switch (p_TableType)
                {
                    case TableType.TableInfo:
                        dataRows[0]["Table_Object"] = Values;
                        break;
                    case TableType.TableInfoProperty:
                        dataRows[0]["Table_Object"] = Values;
                        break;
                    case TableType.RecordInfo:
                        dataRows[0]["RecordItem_Object"] = Values;
                        break;
                    case TableType.RecordInfoProperty:
                        dataRows[0]["RecordItem_Object"] = Values;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> UpdateTableRecord()  :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        public bool UpdateRecord(String p_dbPath, TableType p_enumTabType, object p_ObjValues, Filter[] p_objFilters, Logical_Operator p_objLog_Oper)
        {

            // This method updates rows from a record object. Only properties with a value become
            // SET columns, and blob placeholders get their values through ParamProperties.
            string TableName = string.Empty;
            string prepareFilter = string.Empty;
            string l_Query = string.Empty;
            string[] strFields = null;
            string[] strData = null;
            object[] values = null;
            Forensic.StorageFramework.Table_Column.ParamProperties val = null;
            List<string> l_List = null;
            DataAccessLayer l_DAL = null;
            ListDictionary fieldsType = null;
            bool status = false;

            try
            {
                l_DAL = ConnectToDataBase(p_dbPath, DBPassword);
                TableName = getTbNameFrmType(p_enumTabType);
                fieldsType = l_DAL.getDataTypes(TableName);
                prepareFilter = l_DAL.prepareFilter(p_objFilters, fieldsType, p_objLog_Oper);
                l_List = Create_Fields_Data_Update(p_ObjValues, out strFields, out strData);
                values = GetValuesOfObject_GivenProperties(p_ObjValues, l_List);
                // The query text slot of ParamProperties is left empty, because UpdateParamRecord
                // receives the table, fields, data and filter as separate arguments.
                val = new Forensic.StorageFramework.Table_Column.ParamProperties(l_List, l_Query, values);


                if (l_DAL != null)
                {
                    l_DAL.UpdateParamRecord(TableName, strFields, strData, val, prepareFilter);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> UpdateRecord() (overloaded) [6 params] :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);

                status = false;
            }
            finally
            {
                TableName = null;
                prepareFilter = null;
                l_DAL = null;
                fieldsType = null;
            }

            return status;

        }

        public bool UpdateRecordINClause(string p_dbPath, TableType p_enumTabType, string[] p_Fields, string[] p_Data, List<string> p_objFilters, string p_ColumnName)
        {

            // This method updates the rows whose column value is in p_objFilters, issuing one
            // UPDATE per group of 20 ids. The result of the last UPDATE is returned. A list of
            // fewer than 20 ids is sent as a single statement.
            string TableName = string.Empty;
            string prepareFilter = string.Empty;
            DataAccessLayer l_DAL = null;
            bool status = false;
            List<string> ListString = null;

            try
            {
                l_DAL = ConnectToDataBase(p_dbPath, DBPassword);
                TableName = getTbNameFrmType(p_enumTabType);

                if (p_objFilters.Count >= 20)
                {
                    ListString = new List<string>();

                    int StartIndex = 0;
                    int EndIndex = 20;
                    int Count = 20;

                    // Tracing 45 ids: the groups are indexes 0 to 19, 20 to 39 and 40 to 44. After
                    // the third group StartIndex and EndIndex both equal 45, and the loop breaks.
                    while (EndIndex <= p_objFilters.Count)
                    {
                        try
                        {
                            ListString = p_objFilters.GetRange(StartIndex, Count);
                            prepareFilter = l_DAL.prepareFilter(ListString, p_ColumnName);

                            if (l_DAL != null)
                            {
                                status = l_DAL.UpdateRecord(TableName, p_Fields, p_Data, prepareFilter);
                            }

                            StartIndex = EndIndex;
                            EndIndex = EndIndex + 20;

                            // Once the next window would reach or pass the end, the window is
                            // clamped so the last group takes only the remaining ids.
                            if (EndIndex >= p_objFilters.Count)
                            {
                                EndIndex = p_objFilters.Count;
                                Count = (p_objFilters.Count - StartIndex);
                            }

                            // Equal indexes mean every id has been sent. This check also ends the
                            // loop when the count is an exact multiple of 20.
                            if (StartIndex == EndIndex)
                            {
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Fatal("StorageBusiness -> UpdateRecordINClause() [While Loop] :: " + ex.Message);
                            m_objLogFile.Fatal(ex.StackTrace);
                        }
                    }
                }
                else
                {
                    prepareFilter = l_DAL.prepareFilter(p_objFilters, p_ColumnName);

                    if (l_DAL != null)
                    {
                        status = l_DAL.UpdateRecord(TableName, p_Fields, p_Data, prepareFilter);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> UpdateRecordINClause() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);

                status = false;
            }

            return status;

        }

        public DataSet GetFilteredTable(string p_dataBasePath, TableType p_enumTabType, Filter[] p_objFilter)
        {
            // This method reads all columns, since null fields are passed, from the mapped table,
            // using the DAL's prepare_Filter with column types taken from the schema object.
            string prepareFilter = string.Empty;
            string TableName = string.Empty;
            DataSet returnDs = null;
            object p_obj = null;
            DataAccessLayer l_DAL = null;
            ListDictionary fieldsType = new ListDictionary();

            try
            {
                TableName = getTbNameFrmType(p_enumTabType);
                p_obj = getObjectFromTableType(p_enumTabType);
                fieldsType = getFieldsTypesFromObject(p_obj);
                l_DAL = ConnectToDataBase(p_dataBasePath, DBPassword);
                prepareFilter = l_DAL.prepare_Filter(p_objFilter, fieldsType);
                returnDs = l_DAL.ReadRecords(TableName, null, prepareFilter);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness Class -> GetFilteredTable");
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                fieldsType = null;
                l_DAL = null;
                prepareFilter = null;
                TableName = null;
                p_obj = null;
            }
            return returnDs;
        }

        public DataTable GetDuplicateMD5FromDB(string p_strDBPath)
        {
            // This method reads MD5ID, MD5Text, FilePath and CaseID from MD5_Header with no filter
            // and returns the first result table, or null on failure.
            string KeyValue = string.Empty;
            string[] Fields = null;
            DataSet l_DataSet = null;
            DataTable p_DataTable = null;

            try
            {
                Fields = new string[4];
                Fields[0] = "MD5ID";
                Fields[1] = "MD5Text";
                Fields[2] = "FilePath";
                Fields[3] = "CaseID";
                l_DataSet = ReadRecords(p_strDBPath, TableType.MD5, Fields, null, Logical_Operator.OR);

                if (l_DataSet != null)
                {
                    p_DataTable = l_DataSet.Tables[0];
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> GetDuplicateMD5FromDB() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return p_DataTable;
        }

        public DataTable GetLastNRecords(string p_DBPath, TableType p_TBType, string p_OrderbyCol, string[] Fields, int NumberOfRecord)
        {
            // This method returns the top rows by the order column, largest first. For example,
            // fields MD5ID and MD5Text ordered by MD5ID with 10 gives SELECT MD5ID,MD5Text FROM
            // MD5_Header order by MD5ID DESC LIMIT 10. The table name is not bracketed here.
            StringBuilder l_query = null;
            string l_strErrorMsg = string.Empty;
            string TableName = string.Empty;
            DataSet l_DataSet = null;
            DataTable p_DataTable = null;

            try
            {
                TableName = getTbNameFrmType(p_TBType);
                l_query = new StringBuilder();
                l_query.Append("SELECT ");
                l_query.Append(string.Join(",", Fields));
                l_query.Append(" FROM ");
                l_query.Append(TableName);
                l_query.Append(" order by ");
                l_query.Append(p_OrderbyCol);
                l_query.Append(" DESC LIMIT ");
                l_query.Append(NumberOfRecord);

                l_DataSet = ReadEntriesFromDB(p_DBPath, l_query.ToString(), out l_strErrorMsg);

                if (l_DataSet != null && l_DataSet.Tables.Count > 0)
                {
                    p_DataTable = l_DataSet.Tables[0];
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> GetLastNRecords() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return p_DataTable;
        }

        public DataSet GetPrevPageData(String DBPath, string p_strQuery)
        {
            // This method pages through m_objDAL, so ReadEntriesFromDB or ExecuteQuery must run
            // first. Until then m_objDAL is null, the call is logged and null is returned.
            DataSet l_DataSet = null;

            try
            {
                l_DataSet = m_objDAL.PrevDataSet(p_strQuery);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadEntriesFromDB() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return l_DataSet;
        }

        public DataSet GetNextPageData(String DBPath, string p_strQuery)
        {
            // Like GetPrevPageData, this method depends on m_objDAL having been set by an earlier
            // ReadEntriesFromDB or ExecuteQuery.
            DataSet l_DataSet = null;

            try
            {
                l_DataSet = m_objDAL.NextDataSet(p_strQuery);

            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadEntriesFromDB() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return l_DataSet;
        }

        public DataSet ReadEntriesFromDB(String DBPath, string p_strSelectQuery, out string p_strErrorMsg)
        {
            DataSet ds = null;
            String l_strError = string.Empty;

            try
            {
                // The new connection replaces m_objDAL, which is what the paging methods use
                // afterwards.
                m_objDAL = ConnectToDataBase(DBPath, DBPassword);
                StringBuilder readEntryparam = new StringBuilder(p_strSelectQuery);
                ds = m_objDAL.ExecuteRead(readEntryparam, false, out l_strError);

            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadEntriesFromDB() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            // The out message is assigned after the try block, so it is set even when an exception
            // occurred, and is then empty.
            p_strErrorMsg = l_strError;
            return ds;
        }

        public byte[] ReadSingleEntryFromDB(String DBPath, string p_strSelectQuery)
        {
            // This method runs a query whose result the DAL returns as one byte array.
            DataAccessLayer l_objDAL = null;
            byte[] p_objByteValue = null;

            try
            {
                l_objDAL = ConnectToDataBase(DBPath, DBPassword);
                StringBuilder readEntryparam = new StringBuilder(p_strSelectQuery);
                p_objByteValue = l_objDAL.ExecuteSingleValueRead(readEntryparam);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadEntriesFromDB() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return p_objByteValue;
        }

        private void GetTable(string p_ReaderMD5, TableType p_enumTabType, out DataTable p_dataTable)
        {
            // This method looks up an in-memory table by key and by the TableType's enum name. It
            // yields null when the key is unknown or the DataSet has no table of that name.
            DataSet l_dataSet = null;
            DataTable l_DataTable = null;

            try
            {
                m_DictCMDataset.TryGetValue(p_ReaderMD5, out l_dataSet);

                if (l_dataSet != null)
                {
                    l_DataTable = l_dataSet.Tables[Convert.ToString(p_enumTabType)];
                }

                p_dataTable = l_DataTable;

            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> GetTable() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            p_dataTable = l_DataTable;
        }

        public bool UpdateDeDupEntries(string DBPath)
        {
            // This method first calls DeleteRecord on Temp with a null filter. It then sets IsDup
            // to the true description on every Duplicate_MD5 row whose MD5Text occurs more than
            // once. For example, texts a, a, b mark both a rows and leave the b row untouched.
            DataAccessLayer l_DAL = null;
            StringBuilder query = null;
            bool status = false;

            try
            {
                l_DAL = ConnectToDataBase(DBPath, DBPassword);
                l_DAL.DeleteRecord("Temp", null);
                query = new StringBuilder();
                query.Append("UPDATE [");
                query.Append("Duplicate_MD5");
                query.Append("] SET ");
                query.Append("IsDup");
                query.Append(" = ");
                query.Append(MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.True));
                query.Append(" WHERE ");
                query.Append("MD5Text");
                query.Append(" IN (SELECT ");
                query.Append("MD5Text");
                query.Append(" FROM ");
                query.Append("Duplicate_MD5");
                query.Append(" GROUP BY ");
                query.Append("MD5Text");
                query.Append(" Having Count(*) > 1)");
                l_DAL.ExecuteQuery(query);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> UpdateDeDupEntries() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                l_DAL = null;
                query = null;
            }


            return status;
        }

        private bool UpdateParentChildStatus(DataTable DTMD5Entries, DataAccessLayer p_objDal)
        {
            // This method runs two UPDATEs for each row. The first sets Parent to 1 on that row's
            // MD5ID. The second marks every other row with the same MD5Text as IsDup.
            string[] field;
            string[] data;
            string whereExpresn = string.Empty;
            string UpdateQueryVal = string.Empty;
            List<string> UpdateQueryList = null;
            bool status = false;
            int i = 0;

            try
            {
                UpdateQueryList = new List<string>();

                if (DTMD5Entries.Rows.Count > 0)
                {
                    foreach (DataRow IndividualRecord in DTMD5Entries.Rows)
                    {
                        try
                        {
                            i++;
                            field = new string[] { "Parent" };
                            data = new string[] { "1" };
                            whereExpresn = "Parent <> 1 AND MD5ID = " + Convert.ToString(IndividualRecord["MD5ID"]);
                            // Statements are joined with semicolons into one string, so each list
                            // entry holds a whole group of statements.
                            UpdateQueryVal = UpdateQueryVal + p_objDal.PrepareUpdateQuery("Duplicate_MD5", field, data, whereExpresn).ToString() + ";";

                            field = new string[] { "IsDup" };
                            data = new string[] { MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.True) };
                            whereExpresn = "MD5Text" + " = '" + EscapeSqlValue(Convert.ToString(IndividualRecord["MD5Text"])) + "'" + " AND MD5ID <> " + Convert.ToString(IndividualRecord["MD5ID"]);
                            UpdateQueryVal = UpdateQueryVal + p_objDal.PrepareUpdateQuery("Duplicate_MD5", field, data, whereExpresn).ToString() + ";";

                            // Every 30 rows, which is 60 statements, the accumulated string
                            // becomes one list entry. For example, 65 rows give entries of 30, 30
                            // and 5 rows, all committed together in one Run_TransAction call
                            // below.
                            if (i >= 30)
                            {
                                UpdateQueryList.Add(UpdateQueryVal);
                                UpdateQueryVal = string.Empty;
                                i = 0;
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Fatal("StorageBusiness -> UpdateParentChildStatus()[For Loop] :: " + ex.Message);
                            m_objLogFile.Fatal(ex.StackTrace);
                        }
                    }

                    // The last partial group is added only when it holds at least one statement.
                    if (!string.IsNullOrEmpty(UpdateQueryVal))
                    {
                        UpdateQueryList.Add(UpdateQueryVal);
                    }

                    p_objDal.Run_TransAction(UpdateQueryList);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> UpdateParentChildStatus() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return status;
        }

        public bool UpdateMailDupStatus(List<int> p_objUpdateMd5Id, string p_strDBPath)
        {
            // This method sets IsDup to the true description on MD5_Header rows by MD5ID, skipping
            // rows that are already marked. Statements are committed in batches of 500, and a
            // failed batch stays queued for the next commit.
            bool status = false;
            string whereExpresn = string.Empty;
            List<string> UpdateQueryList = null;
            DataAccessLayer l_DAL = null;
            string[] field;
            string[] data;

            try
            {
                UpdateQueryList = new List<String>();

                if (p_objUpdateMd5Id.Count > 0)
                {
                    l_DAL = ConnectToDataBase(p_strDBPath, DBPassword);
                    field = new string[] { "IsDup" };
                    data = new string[] { MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.True) };
                    // The WHERE clause is built from the enum descriptions of the operators, and
                    // each row's ID is appended directly after the equality operator's text.
                    whereExpresn = "IsDup" + MessageClass_DAL.GetEnumDescription(Operator.NOTEQUALTO) + MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.True) + " AND " + "MD5ID" + MessageClass_DAL.GetEnumDescription(Operator.EQUALTO);

                    foreach (int md5Id in p_objUpdateMd5Id)
                    {
                        try
                        {
                            UpdateQueryList.Add(l_DAL.PrepareUpdateQuery("MD5_Header", field, data, whereExpresn + md5Id.ToString()).ToString());

                            if (UpdateQueryList.Count >= 500)
                            {
                                bool l_blnBatchStatus = l_DAL.Run_TransAction(UpdateQueryList);

                                if (l_blnBatchStatus)
                                {
                                    UpdateQueryList.Clear();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Fatal("StorageBusiness -> UpdateParentChildStatus()[For Loop] :: " + ex.Message);
                            m_objLogFile.Fatal(ex.StackTrace);
                        }
                    }

                    l_DAL.Run_TransAction(UpdateQueryList);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> UpdateParentChildStatus() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                field = null;
                data = null;
                whereExpresn = null;
                UpdateQueryList = null;
                l_DAL = null;
            }

            return status;
        }

        public bool CreateIndex(string p_strDBPath, TableType p_TBType, string p_IndexName, string[] ColumnNames)
        {
            // This method renders a CREATE INDEX statement for the mapped table and columns
            // through the DAL and executes it.
            string TableName = string.Empty;
            bool status = false;
            DataAccessLayer l_DAL = null;
            StringBuilder l_Query = null;

            try
            {
                l_DAL = ConnectToDataBase(p_strDBPath, DBPassword);
                TableName = getTbNameFrmType(p_TBType);
                l_Query = l_DAL.PrepareIndexQuery(TableName, p_IndexName, ColumnNames);
                status = l_DAL.ExecuteQuery(l_Query);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> CreateIndex() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return status;
        }

        public bool CreateDatabaseWiseTables(DatabaseType p_objDBType, DataAccessLayer p_objDAL)
        {
            // This method creates every table listed for the database type from its schema object.
            // A table that fails is logged and the others are still created, so true is returned
            // even when some tables are missing. False is returned only when the table list itself
            // could not be read.
            bool status = false;
            TableType[] enumArr = null;
            string TableName = string.Empty;
            object l_obj = null;

            try
            {
                enumArr = getDatabaseWiseTables(p_objDBType);

                if (enumArr.Length > 0)
                {
                    for (int i = 0; i < enumArr.Length; i++)
                    {
                        try
                        {
                            TableName = getTbNameFrmType(enumArr[i]);
                            l_obj = getObjectFromTableType(enumArr[i]);
                            CreateTable(TableName, l_obj, p_objDAL);
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Fatal("StorageBusiness -> CreateDatabaseWiseTables()[ForLoop] :: " + ex.Message);
                            m_objLogFile.Fatal(ex.StackTrace);
                        }
                    }
                }
                else
                {
                    m_objLogFile.Fatal("StorageBusiness -> CreateDatabaseWiseTables() :: Given database is 0 tables");
                }

                status = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> CreateCaseWiseTables() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                enumArr = null;
                TableName = null;
                l_obj = null;

            }


            return status;
        }

        private string getTbNameFrmType(TableType p_enumTabType)
        {
            // This method maps each table type to its table name. The four ReaderWise types map to
            // names equal to their enum names, which GetTable relies on. A type with no case, such
            // as Attachment, yields an empty string, which the read methods check before querying.
            string TableName = string.Empty;

            switch (p_enumTabType)
            {
                case TableType.Case:
                    TableName = "CaseTab";
                    break;
                case TableType.TableInfo:
                    TableName = "TableInfo";
                    break;
                case TableType.RecordInfo:
                    TableName = "RecordInfo";
                    break;
                case TableType.ReaderArchive:
                    TableName = "ReaderArchive";
                    break;
                case TableType.SearchFilters:
                    TableName = "SearchFilters";
                    break;
                case TableType.SearchIndexArchive:
                    TableName = "SearchIndexArchive";
                    break;
                case TableType.SourceFiles:
                    TableName = "SourceFiles";
                    break;
                case TableType.SearchTable:
                    TableName = "SearchTable";
                    break;
                case TableType.Log:
                    TableName = "LogTab";
                    break;
                case TableType.MD5:
                    TableName = "MD5_Header";
                    break;
                case TableType.Tag:
                    TableName = "Tag_Item";
                    break;
                case TableType.Tag_offlineTrans:
                    TableName = "Tag_offlineTrans";
                    break;
                case TableType.RecordInfoProperty:
                    TableName = "RecordInfoProperty";
                    break;
                case TableType.TableInfoProperty:
                    TableName = "TableInfoProperty";
                    break;
                case TableType.CustodianInfo:
                    TableName = "Custodian";
                    break;
                case TableType.SourceFileProperty:
                    TableName = "SourceFileProperty";
                    break;
            }
            return TableName;
        }

        private Object getObjectFromTableType(TableType p_enumTabType)
        {
            // This method returns a fresh schema object whose field values name the table's
            // columns. Attachment is mapped here even though it has no table name above. An
            // unmapped type returns null, and getFieldsTypesFromObject then returns null as well.
            Object p_obj = null;
            switch (p_enumTabType)
            {
                case TableType.Attachment:
                    p_obj = new AttachmentInfo();
                    break;
                case TableType.Case:
                    p_obj = new CaseTabInfo();
                    break;
                case TableType.TableInfo:
                    p_obj = new TableInfo();
                    break;
                case TableType.RecordInfo:
                    p_obj = new RecordInfo();
                    break;
                case TableType.ReaderArchive:
                    p_obj = new ReaderArchiveInfo();
                    break;
                case TableType.SearchFilters:
                    p_obj = new SearchFiltersInfo();
                    break;
                case TableType.SearchIndexArchive:
                    p_obj = new SearchIndexArchiveInfo();
                    break;
                case TableType.SourceFiles:
                    p_obj = new SourceFilesInfo();
                    break;
                case TableType.SearchTable:
                    p_obj = new SearchTableInfo();
                    break;
                case TableType.Log:
                    p_obj = new LogInfo();
                    break;
                case TableType.MD5:
                    p_obj = new MD5TableInfo();
                    break;
                case TableType.Tag:
                    p_obj = new TagItem();
                    break;
                case TableType.Tag_offlineTrans:
                    p_obj = new Tag_offlineTrans();
                    break;
                case TableType.SourceFileProperty:
                    p_obj = new SourceFilePropertyInfo();
                    break;
                case TableType.RecordInfoProperty:
                    p_obj = new RecordInfoProperty();
                    break;
                case TableType.TableInfoProperty:
                    p_obj = new TableInfoProperty();
                    break;
                case TableType.CustodianInfo:
                    p_obj = new CustodianInfo();
                    break;
            }
            return p_obj;
        }

        private ListDictionary getFieldsTypesFromObject(Object p_obj)
        {
            // This method builds a map from column name, taken as the field's value, to the full
            // CLR type name from its CustomAttribute. For example, "MD5ID" maps to "System.Int32".
            // prepareFilter uses this map to decide how to quote values.
            ListDictionary l_ListDict = null;
            FieldInfo[] fieldInfo = null;
            Attribute[] CustomAttributeArr = null;

            Forensic.StorageFramework.Table_Column.CustomAttribute l_CustomAttribute = null;
            string fieldName = string.Empty;
            string fieldType = string.Empty;

            try
            {
                if (p_obj != null)
                {
                    l_ListDict = new ListDictionary();
                    fieldInfo = p_obj.GetType().GetFields();

                    if (fieldInfo.Length > 0)
                    {
                        for (int i = 0; i < fieldInfo.Length; i++)
                        {
                            try
                            {
                                fieldName = Convert.ToString(fieldInfo[i].GetValue(p_obj));
                                CustomAttributeArr = Attribute.GetCustomAttributes(fieldInfo[i]);

                                if (CustomAttributeArr.Length > 0)
                                {
                                    l_CustomAttribute = (Forensic.StorageFramework.Table_Column.CustomAttribute)(CustomAttributeArr[0]);
                                    fieldType = l_CustomAttribute.ObjectType.FullName;
                                }

                                // ListDictionary.Add throws on a repeated column name. The inner
                                // catch logs it and keeps the first entry.
                                l_ListDict.Add(fieldName, fieldType);
                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.Fatal("StorageBusiness -> getFieldsTypesFromObject()[ForLoop] :: " + ex.Message);
                                m_objLogFile.Fatal(ex.StackTrace);
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> GetFieldsTypesFromObject() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                fieldInfo = null;
                CustomAttributeArr = null;
                l_CustomAttribute = null;
                fieldName = null;
                fieldType = null;
            }

            return l_ListDict;
        }

        private string GetStringFromType(Type p_objType)
        {
            // This method maps CLR types to SQLite column types. Any type not listed returns an
            // empty string.
            string strFieldDataType = string.Empty;

            try
            {
                switch (p_objType.FullName)
                {
                    case "System.String":
                        strFieldDataType = "TEXT";
                        break;
                    case "System.Int32":
                        strFieldDataType = "INTEGER";
                        break;
                    case "System.Double":
                        strFieldDataType = "REAL";
                        break;
                    case "System.Boolean":
                        strFieldDataType = "BOOLEAN";
                        break;
                    case "System.DateTime":
                        strFieldDataType = "TIMESTAMP";
                        break;
                    case "System.Object":
                        strFieldDataType = "BLOB";
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> GetStringFromType() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return strFieldDataType;
        }

        internal TableType[] getDatabaseWiseTables(DatabaseType p_objDBType)
        {
            // This method returns the table types to create for each database kind. Global returns
            // a one-element array holding the default TableType value. A kind not listed returns
            // null, which callers reading Length then report as an exception.
            TableType[] enumArr = null;

            try
            {
                switch (p_objDBType)
                {
                    case DatabaseType.Global:
                        TableType[] l_objEnumGlobalArr = new TableType[1];
                        enumArr = l_objEnumGlobalArr;
                        break;
                    case DatabaseType.ReaderWise:
                        TableType[] l_objEnumReaderWiseArr = { TableType.TableInfo, TableType.RecordInfo, TableType.RecordInfoProperty, TableType.TableInfoProperty };
                        enumArr = l_objEnumReaderWiseArr; ;
                        break;
                    case DatabaseType.CaseWise:
                        TableType[] l_objEnumCaseWiseArr = { TableType.SourceFiles, TableType.SourceFileProperty, TableType.CustodianInfo };
                        enumArr = l_objEnumCaseWiseArr; ;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> getDatabaseWiseTables() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return enumArr;

        }


        public bool CreateTagWiseTable(string p_strDBPath, TagWiseTable f_objTagWiseTable)
        {
            // The TagWiseTable instance is its own schema object, and its TableName property names
            // the table.
            DataAccessLayer l_objDataBase = null;
            bool status = false;

            try
            {
                l_objDataBase = ConnectToDataBase(p_strDBPath, DBPassword);
                status = CreateTable(f_objTagWiseTable.TableName, f_objTagWiseTable, l_objDataBase);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> GetStringFromType() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return status;
        }

        public bool InsertTagWiseMailsInTransaction(String DBPath, string p_strTableName, Dictionary<string, string> f_strList, string ColumnName, bool p_blInsertQuery, int p_itemType)
        {
            // This method writes or removes tag rows in one transaction. Each dictionary entry
            // supplies an item id as its key and a reader MD5 as its value. With p_blInsertQuery
            // set, it inserts (ColumnName, ReaderMD5, TagItemType); otherwise it deletes rows
            // whose ColumnName equals the id. Every statement is also copied into m_QueryList,
            // which must already be assigned.
            bool status = false;
            DataAccessLayer l_objDataBase = null;
            StringBuilder Query = null;
            List<string> QueryList = null;
            string[] l_DataFeilds;
            string[] l_DataValues;

            try
            {
                l_objDataBase = ConnectToDataBase(DBPath, DBPassword);
                QueryList = new List<string>();
                int l_tagType = p_itemType;

                l_DataFeilds = new string[] { ColumnName, "ReaderMD5", "TagItemType" };

                foreach (KeyValuePair<string, string> MailID in f_strList)
                {
                    // The same item type is written for every entry.
                    l_DataValues = new string[] { MailID.Key, MailID.Value, Convert.ToString(l_tagType) };

                    if (p_blInsertQuery)
                    {
                        Query = l_objDataBase.PrepareInsertQuery(p_strTableName, l_DataFeilds, l_DataValues);
                    }
                    else
                    {
                        Query = l_objDataBase.PrepareDeleteQuery(p_strTableName, ColumnName, MailID.Key);
                    }

                    QueryList.Add(Query.ToString());
                    m_QueryList.Add(Query.ToString());
                    l_DataValues = null;
                }

                status = l_objDataBase.Run_TransAction(QueryList);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> GetStringFromType() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return status;
        }

        public bool ExecuteQuery(string DBPath, string Query)
        {
            // This method runs any single statement against the database at the path and stores
            // the connection in m_objDAL for later paging calls.
            StringBuilder strquery = null;
            bool status = false;

            try
            {
                strquery = new StringBuilder(Query);
                m_objDAL = ConnectToDataBase(DBPath, DBPassword);
                status = m_objDAL.ExecuteQuery(strquery);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ExecuteQuery() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return status;
        }
        #endregion StorageBusiness Funcitons
    }
}
