/*
 * Gives the program one class for building and running SQL text against SQL Server, Oracle, SQLite
 * or Access stores, and the store type decides which provider classes getConnection, getCommand,
 * getParameter and getDataAdapter create. The Prepare* and prepareFilter methods assemble INSERT,
 * UPDATE, DELETE, SELECT, CREATE and WHERE text as plain strings with single quotes doubled. The
 * Execute*, Run_TransAction and record methods run that text on a new connection per call and
 * close it in finally, except when a reader is handed out. Each private worker passes SQLite lock
 * messages back unlogged through an out parameter, and its public wrapper loops with waits of 5 to
 * 10 ms until the message no longer matches. First-page reads, NextDataSet and PrevDataSet share
 * the m_currentIndex cursor and move through results 500 rows at a time, while most failures are
 * logged through a static log4net logger and come back as false, null or an empty builder.
 */
using Forensic.StorageFramework;
using Finisar.SQLite;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;

namespace Forensic.StorageFramework
{
    /// <summary>
    /// An instance keeps no open connection between calls. Only the store type, the connection
    /// string, the paging cursor and the last adapter persist, so one instance can run many
    /// unrelated queries, but every paged read on it shares a single cursor.
    /// </summary>
    public class DataAccessLayer
    {
        #region Data Member Declaration
        /// <summary>
        /// Selects the provider classes that getConnection, getCommand and getParameter create.
        /// SQLite is the default for m_DatabaseType and is the only type that getDataAdapter builds
        /// an adapter for.
        /// </summary>
        public enum StoreType
        {
            SqlServer,
            Oracle,
            SQLite,
            MSAccess
        }
        /// <summary>
        /// Rows per page for ExecuteRead, NextDataSet and PrevDataSet, and the step by which
        /// m_currentIndex moves after a full page.
        /// </summary>
        int m_pagesize = 500;
        /// <summary>
        /// Start offset of the next page. ExecuteRead sets it to 0 and then to m_pagesize,
        /// NextDataSet raises it only after a full page, and PrevDataSet lowers it by the rows it
        /// read.
        /// </summary>
        int m_currentIndex;
        /// <summary>
        /// Replaced on every paged or single read by a new adapter over that call's command, so
        /// nothing from an earlier call is reused through it.
        /// </summary>
        SQLiteDataAdapter m_objadapter;
        /// <summary>
        /// Static, so every instance writes to the same logger named DAL_Logger. Lock errors that
        /// the retry wrappers handle are not written here.
        /// </summary>
        public static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("DAL_Logger");

        #endregion

        #region Propery

        /// <summary>
        /// Defaults to SQLite, so an instance built with the parameterless constructor acts as a
        /// SQLite accessor until DatabaseType is set.
        /// </summary>
        StoreType m_DatabaseType = StoreType.SQLite;
        public StoreType DatabaseType
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_DatabaseType; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { m_DatabaseType = value; }
        }
        /// <summary>
        /// Empty until it is set through the constructor or the property, or overwritten by a
        /// successful SQLite createDatabase. Every call reads it afresh, so changing it redirects
        /// the next query.
        /// </summary>
        string m_ConnectionString = "";

        public string ConnectionString
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_ConnectionString; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { m_ConnectionString = value; }
        } 
        #endregion

        #region Constructor

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DataAccessLayer(string ConnectString, StoreType Database)
        {
            m_ConnectionString = ConnectString;
            m_DatabaseType = Database;           
            // Loads the log4net settings from the application's configuration on every
            // construction, so each new instance reads that configuration again.
            log4net.Config.XmlConfigurator.Configure();
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DataAccessLayer()
        {            
            // Leaves ConnectionString empty, so it has to be set, or a SQLite createDatabase has
            // to succeed, before any query can open a connection.
            log4net.Config.XmlConfigurator.Configure();
        }

        #endregion

        # region Private Methods
        /// <summary>
        /// Returns an unopened connection of the provider class for m_DatabaseType, and callers
        /// open and close it themselves. It returns null for a store type outside the four cases,
        /// and the callers then fail on their first use of the connection.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private IDbConnection getConnection()
        {
            try
            {
                IDbConnection connection = null;

                switch (m_DatabaseType)
                {
                    case StoreType.SqlServer:
                        connection = new SqlConnection(m_ConnectionString);
                        break;
                    case StoreType.SQLite:
                        connection = new SQLiteConnection(m_ConnectionString);
                        break;
                    case StoreType.Oracle:
                        connection = new OracleConnection(m_ConnectionString);
                        break;
                    case StoreType.MSAccess:
                        connection = new OleDbConnection(m_ConnectionString);
                        break;
                    default:
                        break;
                }
                return connection;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  getConnection    ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Only the SQLite branch applies p_objType. The other providers receive just the value and
        /// infer the parameter type from it, so the DbType.Binary that the parameterised callers
        /// pass affects SQLite only.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private IDataParameter getParameter(string Name, object value,DbType p_objType)
        {
            try
            {
                IDataParameter parameter = null;

                switch (m_DatabaseType)
                {
                    case StoreType.SqlServer:
                        parameter = new SqlParameter(Name, value);
                        break;
                    case StoreType.SQLite:
                        parameter = new SQLiteParameter(Name, p_objType);
                        parameter.Value = value;
                        break;
                    case StoreType.Oracle:
                        parameter = new OracleParameter(Name, value);
                        break;
                    case StoreType.MSAccess:
                        parameter = new OleDbParameter(Name, value);
                        break;
                    default:
                        break;
                }
                return parameter;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  getConnection    ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Casts Connection to the provider's own connection class, so Connection must come from
        /// getConnection under the same store type. A mismatch throws InvalidCastException, which
        /// is logged here and turns into a null command.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private IDbCommand getCommand(string CmdText, IDbConnection Connection)
        {
            try
            {
                IDbCommand command = null;

                switch (m_DatabaseType)
                {
                    case StoreType.SqlServer:
                        command = new SqlCommand(CmdText, (SqlConnection)Connection);
                        break;
                    case StoreType.SQLite:
                        command = new SQLiteCommand(CmdText, (SQLiteConnection)Connection);
                        break;
                    case StoreType.Oracle:
                        command = new OracleCommand(CmdText, (OracleConnection)Connection);
                        break;
                    case StoreType.MSAccess:
                        command = new OleDbCommand(CmdText, (OleDbConnection)Connection);
                        break;
                    default:
                        break;
                }
                return command;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> getCommand()->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Builds an adapter only for SQLite and returns null for every other store type.
        /// getDataTypes, ExecuteRead, NextDataSet, PrevDataSet and ExecuteSingleRead all fill
        /// through it and so need a SQLite store.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private SQLiteDataAdapter getDataAdapter(IDbCommand command)
        {
            try
            {
                SQLiteDataAdapter adapter = null;

                switch (m_DatabaseType)
                {                    
                    case StoreType.SQLite:
                        adapter = new SQLiteDataAdapter((SQLiteCommand)command);
                        break;
                    default:
                        break;
                }
                return adapter;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  getDataAdapter    ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return null;
        }
 
        /// <summary>
        /// Joins the column definitions with commas inside CREATE TABLE, with the table name
        /// upper-cased and bracketed. For example, table log with entries ID INTEGER and NAME TEXT
        /// gives CREATE TABLE [LOG](ID INTEGER,NAME TEXT). Entries go in verbatim, so each one must
        /// already hold a column name and its type. A null columnInfo or tableName is logged and
        /// leaves the returned builder empty.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public StringBuilder PrepareCreateTableQuery(string tableName, ArrayList columnInfo)
        {
            StringBuilder query = new StringBuilder();
            string columns = string.Empty;
            try
            {

                for (int cntr = 0; cntr < columnInfo.Count; cntr++)
                {
                    // Only entries after the first get a leading comma, so the list has no
                    // separator at its end and an empty list gives an empty pair of parentheses.
                    if (cntr != 0)
                        columns = columns + "," + columnInfo[cntr];
                    else
                        columns = columns + columnInfo[cntr];

                }

                // ToUpper makes the stored table name upper case. The read, insert, update and
                // delete builders upper-case their table names the same way, so they refer to the
                // same table.
                query.Append("CREATE TABLE [" + tableName.ToUpper() + "]" + "(" + columns + ")");
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> PrepareCreateTableQuery() ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return query;
        }

        /// <summary>
        /// Static, so it can be called without an instance. An Access string carries the Jet
        /// provider and the password, a SQLite string points at an existing file with New=false and
        /// leaves PassWord out entirely, and any other store type gives an empty string.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string CreateConnectionString(string FilePath, string PassWord, StoreType _StoreType)
        {
            string connectionstring = string.Empty;
            try
            {
                switch (_StoreType)
                {
                    case DataAccessLayer.StoreType.MSAccess:
                        connectionstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FilePath + ";Jet OLEDB:Database Password=" + PassWord + ";";
                        break;
                    case DataAccessLayer.StoreType.SQLite:
                        connectionstring = "Data Source=" + FilePath + ";Version=3; DateTimeFormat = CurrentCulture; New=false;";
                        break;
                    default:
                        connectionstring = string.Empty;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness Class -> CreateConnectionString()");
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return connectionstring;

        }
        /// <summary>
        /// Opening a connection with New=True creates the file at dbPath. The connection is then
        /// closed at once, and m_ConnectionString is switched to the New=false form from
        /// CreateConnectionString, so later queries on this instance open that file rather than
        /// create it again. Returns true only when both steps succeed.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private Boolean createSQLitedb(string dbPath, string PassWord)
        {
            Boolean isDBFile = false;

            try
            {
                string connectionstring = "Data Source=" + dbPath + ";Version=3;New=True;Compress=True;";
                SQLiteConnection DatabaseName = new SQLiteConnection(connectionstring);
                DatabaseName.Open();
                if (DatabaseName != null)
                {
                    DatabaseName.Close();
                    DatabaseName = null;
                }
                // PassWord goes to CreateConnectionString, but that method leaves passwords out of
                // SQLite strings, so the new file is opened without one.
                connectionstring = CreateConnectionString(dbPath, PassWord, StoreType.SQLite);
                m_ConnectionString = connectionstring;
                isDBFile = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("Class : StorageBusiness , Fun : createSQLitedb");
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return isDBFile;

        }

        /// <summary>
        /// Creates the Access file through ADOX, using the password and engine settings in the
        /// provider string. Unlike the SQLite path it does not change m_ConnectionString, so
        /// ConnectionString has to be set, for example from CreateConnectionString, before this
        /// instance can query the new file. Returns false only when ADOX throws.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool CreateAccessDatabase(string p_strDatabasePath, string DBPassword)
        {
            bool isDBFile = true;

            try
            {
                ADOX.CatalogClass Cat = new ADOX.CatalogClass();
                Cat.Create("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + p_strDatabasePath + ";Jet OLEDB:Database Password=" + DBPassword + ";Jet OLEDB:Engine Type  =   5");
                m_objLogFile.Debug("Class : DatabaseAccessLayer , Fun : CreateDataBase , Msg : DataBase created successfully");
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  CreateDatabase    ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
                isDBFile = false;
            }
            return isDBFile;
        }

        /// <summary>
        /// Dispatches on the storeType argument, not on DatabaseType. SqlServer, Oracle and any
        /// other value fall through and return false without creating anything.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool createDatabase(string p_sDbPath, string PassWord, StoreType storeType)
        {
            bool b_IsDB = false;
            try
            {
                switch (storeType)
                {
                    case StoreType.SQLite:
                        b_IsDB = createSQLitedb(p_sDbPath, PassWord);
                        break;
                    case StoreType.MSAccess:
                        b_IsDB = CreateAccessDatabase(p_sDbPath, PassWord);
                        break;
                    case StoreType.SqlServer:
                        break;
                    case StoreType.Oracle:
                        break;
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("Class : StorageBusiness , Fun : createSQLitedb");
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return b_IsDB;
        }

        /// <summary>
        /// Runs the built statement on this instance's connection through the retrying
        /// ExecuteQuery. The CREATE prefix makes that call report true even though no rows change,
        /// so false means the statement failed.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool CreateTable(string tableName, ArrayList columnInfo)
        {
            bool returnValue = false;
            try
            {

                // A failure inside PrepareCreateTableQuery is logged there and returns an empty
                // builder, and running that empty text then fails in ExecuteQuery and yields
                // false.
                StringBuilder tableCreationQuery = PrepareCreateTableQuery(tableName, columnInfo);

               returnValue=ExecuteQuery(tableCreationQuery);
                tableCreationQuery = null;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> CreateTable() :" + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return returnValue;

        }

        /// <summary>
        /// Creates the table.
        /// </summary>
        /// <param name="p_strDBPath">The p_str DB path.</param>
        /// <param name="p_strQuery">The p_str query.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool CreateTable(string p_strDBPath, StringBuilder p_strQuery)
        {
            // Works on the file at p_strDBPath rather than on this instance's store. It builds a
            // SQLite connection string for that path and runs p_strQuery through a new instance,
            // so this instance's store type and connection string stay unchanged.
            DataAccessLayer objDAL = null;
            bool returnValue = false;
            string connectionstring = string.Empty;
            try
            {
                // The password argument has no effect because CreateConnectionString leaves
                // passwords out of SQLite strings.
                connectionstring = CreateConnectionString(p_strDBPath,"C#NET",StoreType.SQLite);
                if (objDAL == null)
                    objDAL = new DataAccessLayer(connectionstring, StoreType.SQLite);
                else
                    objDAL.ConnectionString = connectionstring;
                // The new instance's ExecuteQuery reports true for any text starting with CREATE,
                // and for other text only when rows changed.
                returnValue = objDAL.ExecuteQuery(p_strQuery);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  CreateTable    ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return returnValue;
        }
        #endregion

        #region Public Methods
        #region InsertQuery

        /// <summary>
        /// Builds a literal INSERT with PrepareInsertQuery and returns whether the retrying
        /// ExecuteQuery affected at least one row. A failed build gives empty text, which makes the
        /// execution fail and return false.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool CreateRecord(string tableName, string[] fields, string[] data)
        {
            bool returnVal = false;
            try
            {
                StringBuilder query = PrepareInsertQuery(tableName, fields, data);

                returnVal = ExecuteQuery(query);
                query = null;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  CreateRecord    ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return returnVal;

        }

        /// <summary>
        /// fields and data are parallel arrays: data[i] goes to fields[i], and a null name in
        /// fields skips that pair. Int32 values go in unquoted, except multi-digit values that are
        /// 0 or start with 0, which are quoted to keep their text. Every other value is quoted with
        /// its single quotes doubled. For example, fields Id, Code and Name with data 12, 007 and
        /// it's give INSERT INTO [T]([Id],[Code],[Name]) values(12,'007','it''s' ).
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public StringBuilder PrepareInsertQuery(string tableName, string[] fields, string[] data)
        {
            StringBuilder query = new StringBuilder();
            string columnsPart = null;
            string valuesPart = null;
            int dummy = 0;
            try
            {
                for (int cnt = 0; cnt < fields.Length; cnt++)
                {
                    if (fields[cnt] != null)
                    {
                        columnsPart = columnsPart + "[" + fields[cnt] + "],";
                        // TryParse accepts only whole numbers in the Int32 range, with an optional
                        // sign and surrounding spaces. Decimals, larger integers and null values
                        // therefore take the quoted branch.
                        if (Int32.TryParse(data[cnt], out dummy) == true)//numeric
                        {
                            //Condition wille execute here if Number values is Zero[Filename is 0]...!
                            if ((dummy == 0 || data[cnt].StartsWith("0")) && data[cnt].Length > 1 && (!data[cnt].Contains(".")))
                                valuesPart = valuesPart + "'" + data[cnt] + "',";
                            else
                                valuesPart = valuesPart + data[cnt] + ",";

                        }
                        else
                        {
                            // A null value becomes the empty literal '' rather than SQL NULL,
                            // because concatenating null adds nothing between the quotes.
                            string p_strData = null;
                            if(data[cnt]!=null)
                                p_strData = data[cnt].Replace("'", "''");
                            valuesPart = valuesPart + "'" + p_strData + "' ,";
                        }

                    }
                }

                // Cuts the trailing comma from the column list. If every field name is null,
                // columnsPart is still null here, Substring throws and the catch returns an empty
                // builder.
                columnsPart = columnsPart.Substring(0, (columnsPart.Length - 1));
                columnsPart = columnsPart + ") values(";
                // Removing one character cuts the final comma. A quoted value ends in a quote, a
                // space and a comma, so a space is left before the closing parenthesis, and SQL
                // ignores it.
                valuesPart = valuesPart.Substring(0, (valuesPart.Length - 1));
                query.Append("INSERT INTO [" + tableName.ToUpper() + "]" + "(");
                query.Append(columnsPart + valuesPart + ")");
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer ->  prepareInsertQuery    ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return query;

        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public StringBuilder PrepareInsertQuery(string tableName, string[] fields, string[] data,List<string> p_CmdParam)
        {
            StringBuilder query = new StringBuilder();
            string columnsPart = null;
            string valuesPart = null;
            int dummy = 0;
            try
            {
                for (int cnt = 0; cnt < fields.Length; cnt++)
                {
                    if (fields[cnt] != null)
                    {
                        columnsPart = columnsPart + "[" + fields[cnt] + "],";
                        if (Int32.TryParse(data[cnt], out dummy) == true)//numeric
                        {
                            //Condition wille execute here if Number values is Zero[Filename is 0]...!
                            if ((dummy == 0 || data[cnt].StartsWith("0")) && data[cnt].Length > 1 && (!data[cnt].Contains(".")))
                                valuesPart = valuesPart + "'" + data[cnt] + "',";
                            else
                                valuesPart = valuesPart + data[cnt] + ",";

                        }
                        else
                        {
                            string p_strData = null;
                            if (data[cnt] != null)
                                p_strData = data[cnt].Replace("'", "''");
                            // The lookup uses the value after its quotes were doubled, and
                            // List.Contains compares strings exactly and with case. A null
                            // p_CmdParam throws on the first non-numeric value, and the catch then
                            // returns an empty builder.
                            if (p_CmdParam.Contains(p_strData))
                                valuesPart = valuesPart + p_strData + ",";
                            else
                                valuesPart = valuesPart + "'" + p_strData + "' ,";
                        }

                    }
                }

                columnsPart = columnsPart.Substring(0, (columnsPart.Length - 1));
                columnsPart = columnsPart + ") values(";
                valuesPart = valuesPart.Substring(0, (valuesPart.Length - 1));
                query.Append("INSERT INTO [" + tableName.ToUpper() + "]" + "(");
                query.Append(columnsPart + valuesPart + ")");
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer ->  prepareInsertQuery    ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return query;

        }


        #endregion

        #region Prepare Create Index query & Table Query
        /// <summary>
        /// Create Index Query.
        /// </summary>
        /// <param name="TableName">Table Name</param>
        /// <param name="p_IndexName">Index Name</param>
        /// <param name="ColumnName">Column Names</param>
        /// <returns>StringBuilder</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal StringBuilder PrepareIndexQuery(string TableName, string p_IndexName, string[] ColumnName)
        {
            // Builds CREATE INDEX name ON [Table] (a, b) from the arguments. Unlike the other
            // builders it keeps TableName's case. With a null ColumnName, string.Join throws, and
            // the catch returns the builder holding the text appended up to that point.
            StringBuilder query = null;
            try
            {
                query = new StringBuilder();
                query.Append("CREATE INDEX ");
                query.Append(p_IndexName);
                query.Append(" ON [" + TableName + "] (");
                query.Append(string.Join(", ", ColumnName) + ")");
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("DataAccessLayer -> PrepareIndexQuery() :: " + ex.Message);
                m_objLogFile.Error("DataAccessLayer -> PrepareIndexQuery() :: " + ex.StackTrace);
            }
            return query;
        }
        #endregion

        # region UpdateQuery		 and ListRecord

        /// <summary>
        /// Uses the four-argument PrepareUpdateQuery, so values go in as literals. p_strWhereExpr
        /// is raw SQL placed after WHERE, and an empty one updates every row of the table. Returns
        /// true when at least one row changed.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool UpdateRecord(string tableName, string[] fields, string[] data, string p_strWhereExpr)
        {
            StringBuilder query = null;
            bool returnVal = false;
            try
            {
                query = PrepareUpdateQuery(tableName, fields, data, p_strWhereExpr);
                returnVal = ExecuteQuery(query);
                query = null;
            }
            catch (Exception ex)
            {
                // The built query is added to the log entry so that a failed update can be traced
                // to its exact SQL text.
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer ->  UpdateRecord ->  " + ex.StackTrace + Environment.NewLine + ex.Message + Environment.NewLine + query);
            }
            finally
            {
                query = null;
            }
            return returnVal;

        }
        /// <summary>
        /// Updates the record.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="fields">The fields.</param>
        /// <param name="data">The data.</param>
        /// <param name="p_objParamProp">The p_obj param prop.</param>
        /// <param name="p_strWhereExpr">The p_str where expr.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal bool UpdateParamRecord(string tableName, string[] fields, string[] data
            ,Table_Column.ParamProperties p_objParamProp ,string p_strWhereExpr)
        {
            // Values equal to one of p_objParamProp.strParamName go into the UPDATE bare, as
            // placeholders. The finished text is written into p_objParamProp.Query, replacing what
            // the caller had there, and that single entry runs through the retrying parameterised
            // Run_TransAction, which binds objParamValues under those names.
            StringBuilder query = null;
            bool returnVal = false;
            List<Table_Column.ParamProperties> p_objParamList=null;
            try
            {
                //To Get Query
                query = PrepareUpdateQuery(tableName, fields, data, p_objParamProp.strParamName, p_strWhereExpr);
                //To Get ParamProrerty
                p_objParamProp.Query = query.ToString();
                // Wrapped in a one-item list so that the update reuses the transactional,
                // parameter-binding path instead of a separate executor.
                p_objParamList = new List<Table_Column.ParamProperties>();
                p_objParamList.Add(p_objParamProp); 
                //To Execute
                returnVal = Run_TransAction(p_objParamList);
                query = null;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> UpdateParamRecord() ->  " + ex.StackTrace + Environment.NewLine + ex.Message + Environment.NewLine + query);
            }
            return returnVal;

        }
        #endregion

        # region Out param to Insert Query Property.!
        /// <summary>
        /// if primary key is added, it will be returned
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fields"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool CreateRecord(string tableName, string[] fields, string[] data, out int id)
        {
            // Runs the same literal insert as the three-argument CreateRecord, but ExecuteQuery
            // also reads back the new row's identity on the same connection. id stays 0 when
            // nothing was inserted or an error occurred.
            bool returnVal = false;
            id = 0;
            try
            {
                StringBuilder query = PrepareInsertQuery(tableName, fields, data);

                returnVal = ExecuteQuery(query, out id);
                query = null;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  CreateRecord    ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return returnVal;

        }
        #endregion


        #region Read-Get Data types
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ListDictionary getDataTypes(string tableName)
        {
            // Starts empty so that the first Contains check has a string to test even before the
            // first read attempt returns.
            string p_ErrorMsg=string.Empty;
            ListDictionary dataTypes = null;
            try
            {
                // Retry logic for error handling.
                while (true)
                {
                    // Retries until the read's error message no longer names a SQLite lock, with
                    // no limit on attempts, so a store that stays locked keeps this call looping.
                    dataTypes = getDataTypes(tableName, out p_ErrorMsg);
                    if (DatabaseType == DataAccessLayer.StoreType.SQLite && p_ErrorMsg.Contains("unable to open database file"))
                    {
                        // WaitOne on an event that nothing ever sets just blocks for its timeout,
                        // here 5 milliseconds, before the next attempt.
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(5);
                    }
                    else if (DatabaseType == DataAccessLayer.StoreType.SQLite && p_ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(5);
                    }
                    else
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> getDataTypes -> " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return dataTypes;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ListDictionary getDataTypes(string tableName, out string p_ErrorMsg)
        {
            // Reads at most one row so that the adapter builds the table's columns, then maps each
            // column name to its CLR type name, for example a text column to System.String. The
            // result is the ColumnDataTypes argument that prepareFilter and prepare_Filter use to
            // decide quoting. The adapter adds the columns even when the table is empty.
            ListDictionary dataTypes = new ListDictionary();

            IDbConnection cnn = null;
            IDbCommand cmd = null;
            IDataAdapter da = null;
            DataSet ds = new DataSet();
            DataTable dt = null;
            string query = null;
            p_ErrorMsg = string.Empty;
            try
            {
                if (m_DatabaseType == StoreType.MSAccess)
                {
                    // Access has no LIMIT clause, so it takes TOP 1. Every other store type gets
                    // LIMIT 1.
                    query = "SELECT TOP 1 * FROM [" + tableName + "]";
                }
                else
                {
                    query = @"SELECT * FROM [" + tableName + "] Limit 1";
                }
                cnn = getConnection();
                cmd = getCommand(query, cnn);
                da = getDataAdapter(cmd);
                da.Fill(ds);
                dt = ds.Tables[0];
                // Keys are the column names as the store reports them, and a duplicate name would
                // make ListDictionary.Add throw, which the catch below logs.
                foreach (DataColumn c in dt.Columns)
                    dataTypes.Add(c.ColumnName, c.DataType.FullName);

            }
            catch (Exception ex)
            {
                // ChecDatabaseLockedOrOpen then overwrites p_ErrorMsg, so it keeps a value only
                // when the message equals one of the two SQLite lock texts exactly. Any other
                // error is logged here and reaches the caller as an empty message, which ends its
                // retry loop.
                p_ErrorMsg = ex.Message;
                if (!ChecDatabaseLockedOrOpen(ex, out p_ErrorMsg))
                {
                    m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> getDataTypes [With Out message] -> " + ex.StackTrace + Environment.NewLine + ex.Message);
                }
            }
            finally
            {
                try
                {
                    // Fill opens a closed connection itself and closes it again afterwards, so
                    // this branch runs only if the connection is still open at this point.
                    if (cnn != null && cnn.State == ConnectionState.Open)
                    {
                        cnn.Close();
                        cnn.Dispose();
                    }
                    if (cmd != null)
                    {
                        cmd.Dispose();
                    }                   
                }
                catch (Exception closeEx)
                {
                    ChecDatabaseLockedOrOpen(closeEx, out p_ErrorMsg);
                }
            }
            return dataTypes;
        }
        #endregion
        
        #region Filter
        /// <summary>
        /// Doubles every single quote so that the value can sit inside '...' in SQL text; for
        /// example it's becomes it''s. It adds no surrounding quotes, and a null value stays null,
        /// which then concatenates as nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static string QuoteLiteral(string p_strValue)
        {
            return p_strValue == null ? null : p_strValue.Replace("'", "''");
        }

        /// <summary>
        /// Builds the body of a WHERE clause, without the WHERE keyword, joining the filters in
        /// array order. Values are formatted by filter.value_Type: Number as is, DateTime inside #
        /// for Access and quotes otherwise, and String and every other type quoted with quotes
        /// doubled. For example, Size &gt; 100 as a Number followed by Name LIKE abc as a String
        /// gives Size &gt; 100 AND Name  LIKE '%abc%' when the second filter's Conjunction prints
        /// as AND.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public string prepareFilter(Filter[] filters)
        {
            string whereClause = string.Empty;
            List<string> valueList = null;
            try
            {
                // A null array gives an empty string. An empty array gives one too, because the
                // loop never runs.
                if (filters == null)
                    return string.Empty;

                foreach (Filter filter in filters)
                {
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        // Added before every filter except the first, using that filter's own
                        // Conjunction, so the first filter's Conjunction never appears.
                        whereClause = whereClause + " " + filter.Conjunction + " ";
                    }
                    try
                    {
                        String ConditionStr = null;
                        ConditionStr = ConditionStr + filter.FieldName + " ";

                        String FilterValue = null;
                        // IN takes its values from ListValue and ignores Value. Every other
                        // operator uses Value's ToString, or null when Value is null.
                        if (filter.Operator == Operator.IN)
                        {
                            valueList = filter.ListValue;
                        }
                        else if (filter.Value != null)
                        {
                            FilterValue = filter.Value.ToString();
                        }
                        else
                            FilterValue = null;

                        switch (filter.Operator)
                        {
                            case Operator.EQUALTO:
                                ConditionStr += "= ";
                                break;

                            case Operator.GREATERTHAN:
                                ConditionStr += "> ";
                                break;

                            case Operator.GREATERTHANEQUALTO:
                                ConditionStr += ">= ";
                                break;

                            case Operator.LESSTHAN:
                                ConditionStr += "< ";
                                break;

                            case Operator.LESSTHANEQUALTO:
                                ConditionStr += "<= ";
                                break;

                            case Operator.NOTEQUALTO:
                                // No space follows the operator here, so the text reads Field
                                // <>value, which SQL accepts.
                                ConditionStr += "<>";
                                break;
                            case Operator.LIKE:
                                // The leading space adds to the one after the field name, giving
                                // Field  LIKE value.
                                ConditionStr += " LIKE ";
                                break;
                            case Operator.IN:
                                ConditionStr += " IN ";
                                break;
                            default:
                                ConditionStr += "= ";
                                break;
                        }
                        if (filter.Operator == Operator.IN)
                        {
                            bool lstFirstRun = true;
                            FilterValue = " (";
                            // Each list item is quoted with its quotes doubled and the items are
                            // comma-joined: a and b'c give Field  IN  ('a','b''c'). An empty list
                            // gives (), and a null ListValue throws here, so that filter is logged
                            // and skipped.
                            foreach (string p_strRow in valueList)
                            {
                                if (!lstFirstRun)
                                    FilterValue += ",";
                                FilterValue += "'" + QuoteLiteral(p_strRow) + "'";
                                lstFirstRun = false;
                            }
                            FilterValue += ")";
                        }

                        if (filter.Operator != Operator.IN)
                        {
                            switch (filter.value_Type)
                            {
                                // Number leaves the text unquoted, so it must already be a valid
                                // SQL value. A null Value under Number adds nothing after the
                                // operator.
                                case ValueType.Number: break;
                                case ValueType.String:
                                    if (filter.Operator == Operator.LIKE)
                                    {
                                        // LIKE on a String wraps the value in % on both sides, so
                                        // it matches the text anywhere in the column.
                                        FilterValue = "'%" + QuoteLiteral(FilterValue) + "%'";
                                    }
                                    else
                                    {
                                        FilterValue = "'" + QuoteLiteral(FilterValue) + "'";
                                    }
                                    break;
                                case ValueType.DateTime:
                                    if (this.DatabaseType == StoreType.MSAccess)
                                    {
                                        // Access reads date literals between # marks. Other stores
                                        // get the date as a quoted string, in whatever form
                                        // Value's ToString produced.
                                        FilterValue = "#" + FilterValue + "#";
                                    }
                                    else
                                    {
                                        FilterValue = "'" + QuoteLiteral(FilterValue) + "'";
                                    }
                                    break;
                                default: FilterValue = "'" + QuoteLiteral(FilterValue) + "'"; break;
                            }
                        }
                        // Turns an equality against the bare text null into IS NULL, so Field =
                        // null becomes Field Is null. This happens only when FilterValue is
                        // exactly null in lower case and unquoted, as with a Number filter whose
                        // Value is the string null.
                        if (ConditionStr.EndsWith(" = ") && FilterValue == "null")
                            whereClause = whereClause + ConditionStr.Replace(" = ", " Is ") + FilterValue;
                        else
                            whereClause = whereClause + ConditionStr + FilterValue;
                    }
                    catch (Exception ex)
                    {
                        // A filter that throws is logged and left out, and the conjunction already
                        // added before it stays in the clause.
                        m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter -> " + ex.StackTrace + Environment.NewLine + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return whereClause;
        }
        /// <summary>
        /// Works like the first overload, but every filter is joined by the same p_objLogicalOpr,
        /// and quoting follows the column's CLR type name in ColumnDataTypes as produced by
        /// getDataTypes. System.Int32 and System.Double go unquoted. Any other type name, such as
        /// System.Int64 or System.Boolean, and any field missing from the map take the quoted
        /// default.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public string prepareFilter(Filter[] filters, ListDictionary ColumnDataTypes, Logical_Operator p_objLogicalOpr)
        {
            string whereClause = string.Empty;
            List<string> valueList = null;
            try
            {
                if (filters == null)
                    return string.Empty;

                foreach (Filter filter in filters)
                {
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        whereClause = whereClause + " " + p_objLogicalOpr + " ";
                    }
                    try
                    {
                        String ConditionStr = null;
                        ConditionStr = ConditionStr + filter.FieldName + " ";

                        String FilterValue = null;
                        if (filter.Operator == Operator.IN)
                        {
                            valueList = filter.ListValue;
                        }
                        else if (filter.Value != null)
                        {
                            FilterValue = filter.Value.ToString();
                        }
                        else
                            FilterValue = null;

                        switch (filter.Operator)
                        {
                            case Operator.EQUALTO:
                                ConditionStr += "= ";
                                break;

                            case Operator.GREATERTHAN:
                                ConditionStr += "> ";
                                break;

                            case Operator.GREATERTHANEQUALTO:
                                ConditionStr += ">= ";
                                break;

                            case Operator.LESSTHAN:
                                ConditionStr += "< ";
                                break;

                            case Operator.LESSTHANEQUALTO:
                                ConditionStr += "<= ";
                                break;

                            case Operator.NOTEQUALTO:
                                ConditionStr += "<>";
                                break;
                            case Operator.LIKE:
                                ConditionStr += " LIKE ";
                                break;
                            case Operator.IN:
                                ConditionStr += " IN ";
                                break;
                            default:
                                ConditionStr += "= ";
                                break;
                        }
                        if (filter.Operator == Operator.IN)
                        {
                            bool lstFirstRun = true;
                            FilterValue = " (";
                            foreach (string p_strRow in valueList)
                            {
                                if (!lstFirstRun)
                                    FilterValue += ",";
                                FilterValue += "'" + QuoteLiteral(p_strRow) + "'";
                                lstFirstRun = false;
                            }
                            FilterValue += ")";
                        }

                        if (filter.Operator != Operator.IN)
                        {
                            // The ListDictionary indexer returns null for an unknown key, and a
                            // null switch value falls to default, so fields missing from
                            // ColumnDataTypes are quoted as strings.
                            switch (ColumnDataTypes[filter.FieldName] as string)
                            {
                                case "System.Int32": break;
                                case "System.Double": break;
                                case "System.String":
                                    if (filter.Operator == Operator.LIKE)
                                    {
                                        FilterValue = "'%" + QuoteLiteral(FilterValue) + "%'";
                                    }
                                    else
                                    {
                                        FilterValue = "'" + QuoteLiteral(FilterValue) + "'";
                                    }
                                    break;
                                case "System.DateTime":
                                    if (this.DatabaseType == StoreType.MSAccess)
                                        FilterValue = "#" + FilterValue + "#";
                                    else
                                        FilterValue = "'" + QuoteLiteral(FilterValue) + "'";
                                    break;
                                default: FilterValue = "'" + QuoteLiteral(FilterValue) + "'"; break;
                            }
                        }

                        if (ConditionStr.EndsWith(" = ") && FilterValue == "null")
                            whereClause = whereClause + ConditionStr.Replace(" = ", " Is ") + FilterValue;
                        else
                            whereClause = whereClause + ConditionStr + FilterValue;
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter -> " + ex.StackTrace + Environment.NewLine + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return whereClause;
        }

        /// <summary>
        /// Uses the same type-driven quoting as the previous overload, but joins with each filter's
        /// own Conjunction, and for IN reads its list from Value instead of ListValue.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public string prepareFilter(Filter[] filters, ListDictionary ColumnDataTypes)
        {
            string whereClause = string.Empty;
            List<string> valueList =null;
            try
            {
                if (filters == null)
                    return string.Empty;

                foreach (Filter filter in filters)
                {
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        whereClause = whereClause + " " + filter.Conjunction + " ";
                    }
                    try
                    {
                        String ConditionStr = null;
                        ConditionStr = ConditionStr + filter.FieldName + " ";

                        String FilterValue = null;
                        if (filter.Operator == Operator.IN)
                        {
                            // Value must hold a List<string> here. Any other type makes the cast
                            // throw, the catch logs it, and this filter adds nothing beyond the
                            // conjunction written before it.
                            valueList = (List<string>)filter.Value;
                        }
                        else if (filter.Value != null)
                        {
                            FilterValue = filter.Value.ToString();
                        }
                        else
                            FilterValue = null;
                        
                        switch (filter.Operator)
                        {
                            case Operator.EQUALTO:
                                ConditionStr += "= ";
                                break;

                            case Operator.GREATERTHAN:
                                ConditionStr += "> ";
                                break;

                            case Operator.GREATERTHANEQUALTO:
                                ConditionStr += ">= ";
                                break;

                            case Operator.LESSTHAN:
                                ConditionStr += "< ";
                                break;

                            case Operator.LESSTHANEQUALTO:
                                ConditionStr += "<= ";
                                break;

                            case Operator.NOTEQUALTO:
                                ConditionStr += "<>";
                                break;
                            case Operator.LIKE:
                                ConditionStr += " LIKE ";
                                break;
                            case Operator.IN:
                                ConditionStr += " IN ";
                                break;
                            default:
                                ConditionStr += "= ";
                                break;
                        }
                        if (filter.Operator == Operator.IN)
                        {
                            bool lstFirstRun = true;
                            FilterValue = " (";
                            foreach (string p_strRow in valueList)
                            {
                                if (!lstFirstRun)
                                    FilterValue += ",";
                                FilterValue += "'" + QuoteLiteral(p_strRow) + "'";
                                lstFirstRun = false;
                            }
                            FilterValue += ")";
                        }

                        if (filter.Operator != Operator.IN)
                        {
                            switch (ColumnDataTypes[filter.FieldName] as string)
                            {
                                case "System.Int32": break;
                                case "System.Double": break;
                                case "System.String":
                                    if (filter.Operator == Operator.LIKE)
                                    {
                                        FilterValue = "'%" + QuoteLiteral(FilterValue) + "%'";
                                    }
                                    else
                                    {
                                        FilterValue = "'" + QuoteLiteral(FilterValue) + "'";
                                    }
                                    break;
                                case "System.DateTime":
                                    if (this.DatabaseType == StoreType.MSAccess)
                                        FilterValue = "#" + FilterValue + "#";
                                    else
                                        FilterValue = "'" + QuoteLiteral(FilterValue) + "'";
                                    break;
                                default: FilterValue = "'" + QuoteLiteral(FilterValue) + "'"; break;
                            }
                        }

                        if (ConditionStr.EndsWith(" = ") && FilterValue == "null")
                            whereClause = whereClause + ConditionStr.Replace(" = ", " Is ") + FilterValue;
                        else
                            whereClause = whereClause + ConditionStr + FilterValue;
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter -> " + ex.StackTrace + Environment.NewLine + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return whereClause;
        }


        /// <summary>
        /// Formats each filter like the ColumnDataTypes overload, but writes the conjunction after
        /// every filter except the last, taken from that filter itself. With filters A, B and C the
        /// text is A conjA B conjB C, whereas prepareFilter puts conjB between A and B and conjC
        /// between B and C.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public string prepare_Filter(Filter[] filters, ListDictionary ColumnDataTypes)
        {
            string whereClause = string.Empty;
            List<string> valueList = null;
            int count = 0;
            try
            {
                if (filters == null)
                    return string.Empty;

                foreach (Filter filter in filters)
                {
                    // count numbers the filters from 1, so the last one, where count equals
                    // filters.Length, gets no trailing conjunction.
                    count++;                    
                    try
                    {
                        String ConditionStr = null;
                        ConditionStr = ConditionStr + filter.FieldName + " ";

                        String FilterValue = null;
                        if (filter.Operator == Operator.IN)
                        {
                            valueList = (List<string>)filter.Value;
                        }
                        else if (filter.Value != null)
                        {
                            FilterValue = filter.Value.ToString();
                        }
                        else
                            FilterValue = null;

                        switch (filter.Operator)
                        {
                            case Operator.EQUALTO:
                                ConditionStr += "= ";
                                break;

                            case Operator.GREATERTHAN:
                                ConditionStr += "> ";
                                break;

                            case Operator.GREATERTHANEQUALTO:
                                ConditionStr += ">= ";
                                break;

                            case Operator.LESSTHAN:
                                ConditionStr += "< ";
                                break;

                            case Operator.LESSTHANEQUALTO:
                                ConditionStr += "<= ";
                                break;

                            case Operator.NOTEQUALTO:
                                ConditionStr += "<>";
                                break;
                            case Operator.LIKE:
                                ConditionStr += " LIKE ";
                                break;
                            case Operator.IN:
                                ConditionStr += " IN ";
                                break;
                            default:
                                ConditionStr += "= ";
                                break;
                        }
                        if (filter.Operator == Operator.IN)
                        {
                            bool lstFirstRun = true;
                            FilterValue = " (";
                            foreach (string p_strRow in valueList)
                            {
                                if (!lstFirstRun)
                                    FilterValue += ",";
                                FilterValue += "'" + QuoteLiteral(p_strRow) + "'";
                                lstFirstRun = false;
                            }
                            FilterValue += ")";
                        }

                        if (filter.Operator != Operator.IN)
                        {
                            switch (ColumnDataTypes[filter.FieldName] as string)
                            {
                                case "System.Int32": break;
                                case "System.Double": break;
                                case "System.String":
                                    if (filter.Operator == Operator.LIKE)
                                    {
                                        FilterValue = "'%" + QuoteLiteral(FilterValue) + "%'";
                                    }
                                    else
                                    {
                                        FilterValue = "'" + QuoteLiteral(FilterValue) + "'";
                                    }
                                    break;
                                case "System.DateTime":
                                    if (this.DatabaseType == StoreType.MSAccess)
                                        FilterValue = "#" + FilterValue + "#";
                                    else
                                        FilterValue = "'" + QuoteLiteral(FilterValue) + "'";
                                    break;
                                default: FilterValue = "'" + QuoteLiteral(FilterValue) + "'"; break;
                            }
                        }
                        
                        if (ConditionStr.EndsWith(" = ") && FilterValue == "null")
                            whereClause = whereClause + ConditionStr.Replace(" = ", " Is ") + FilterValue;
                        else
                            whereClause = whereClause + ConditionStr + FilterValue;
                        // A filter that throws before this line adds nothing, but the conjunction
                        // written after the filter before it stays in the clause.
                        if (count != filters.Length)
                            whereClause = whereClause + " " + filter.Conjunction + " ";
                    }
                    #region CATCH

                    catch (Exception ex)
                    {
                        m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter -> " + ex.StackTrace + Environment.NewLine + ex.Message);
                    }

                    #endregion                      
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return whereClause;
        }

        /// <summary>
        /// Builds Column IN ('a','b') from the list, quoting each item with its quotes doubled; for
        /// example x and it's on Tag give Tag IN ('x','it''s'). A null or empty list gives an empty
        /// string, so the caller must leave WHERE out in that case.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public string prepareFilter(List<string> p_objFilters, string p_ColumnName)
        {
            string whereClause = string.Empty;
            try
            {

                if (p_objFilters == null || p_objFilters.Count == 0)
                    return string.Empty;


                whereClause = p_ColumnName+" IN (";
                foreach (string p_strColVal in p_objFilters)
                {
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        whereClause = whereClause +"'"+ QuoteLiteral(p_strColVal) + "',";
                    }

                }
                // Removes the comma after the last item. Every item ends in a closing quote, so
                // only that one comma goes before the closing parenthesis is added.
                whereClause = whereClause.TrimEnd(',');
                whereClause = whereClause + ")";

            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter [InClause] ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return whereClause;
        }

        /// <summary>
        /// Turns every filter into a LIKE test whatever its Operator, joined by p_objLogicalOpr,
        /// and p_objPlaceHold decides where the % wildcards go. For example, Name with abc gives
        /// Name  LIKE 'abc%' under END, '%abc' under START and '%abc%' under BOTH.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public string prepareFilter(Filter[] filters, Logical_Operator p_objLogicalOpr, Like_Placeholder p_objPlaceHold)
        {
            string whereClause = string.Empty;
            try
            {
                if (filters == null)
                    return string.Empty;

                foreach (Filter filter in filters)
                {
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        whereClause = whereClause + " " + p_objLogicalOpr + " ";
                    }
                    try
                    {
                        String ConditionStr = null;
                        ConditionStr = ConditionStr + filter.FieldName + " ";

                        // Convert.ToString turns a null Value into an empty string, so under BOTH
                        // the pattern becomes '%%', which matches every non-null value.
                        String FilterValue = QuoteLiteral(System.Convert.ToString(filter.Value));
                        
                            ConditionStr += " LIKE ";
                               
                                switch (p_objPlaceHold)
                                {
                                    case Like_Placeholder.BOTH:
                                        FilterValue = "'%" + FilterValue + "%'";
                                        break;
                                    case Like_Placeholder.END:
                                        FilterValue = "'" + FilterValue + "%'";
                                        break;
                                    case Like_Placeholder.START:
                                        FilterValue = "'%" + FilterValue + "'";
                                        break;
                                       
                                }
                            
                        whereClause = whereClause + ConditionStr + FilterValue;
                    }
                    #region CATCH
                   
                    catch (Exception ex)
                    {
                        m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter [Like Filter] -> " + ex.StackTrace + Environment.NewLine + ex.Message);
                    }

                    #endregion  
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter [Like Filter] ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return whereClause;

        }
        #endregion
        # region ----- Execute Query Methodss ----- 
        
        #region Method.ExecuteQuery + Multiple Out Params
        /// <summary>
        /// Opens a new connection for this one statement. It reports true when the statement
        /// changed at least one row, or when the text starts with CREATE, since DDL reports no
        /// affected rows; an UPDATE that matches nothing returns false. SQLite lock messages go
        /// back through p_ErrorMsg unlogged so the public wrapper can retry, and other errors are
        /// logged together with the query.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool ExecuteQuery(StringBuilder query,out string p_ErrorMsg)
        {
            IDbConnection cnn = null;
            IDbCommand cmd = null;
            bool returnVal = false;
            p_ErrorMsg = string.Empty;
            try
            {                            
                cnn = getConnection();
                cmd = getCommand(query.ToString(), cnn);
                // Opened after the command is built. The finally block closes it on every path,
                // including the early return from the catch.
                cnn.Open();

                if (cmd.ExecuteNonQuery() > 0 || query.ToString().TrimStart().StartsWith("CREATE ", StringComparison.OrdinalIgnoreCase))
                {
                    returnVal = true;
                }
                else
                {
                    returnVal = false;
                }
            }            
            catch (Exception ex)
            {
                p_ErrorMsg = ex.Message;
                if (DatabaseType == StoreType.SQLite)
                {
                    if (ex.Message.Contains("unable to open database file") || ex.Message.Contains("database is locked"))
                    {   
                        returnVal = false;
                        return returnVal;
                    }
                }
                returnVal = false;
                m_objLogFile.Error(" DataAccessLayer -> ExecuteQuery() [StringBuilder query, out string p_ErrorMsg]: " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + Environment.NewLine + query);
            }
            finally
            {
                try
                {
                    if (cnn != null && cnn.State == ConnectionState.Open)
                    {
                        cnn.Close();
                        cnn.Dispose();
                        cnn = null;
                    }
                    if (cmd != null)
                    {
                        cmd.Dispose();
                        cmd = null;
                    }                    
                }
                catch (Exception ex)
                {
                    // An exception while closing replaces p_ErrorMsg with either the lock text or
                    // an empty string, so a lock hit during close also makes the wrapper run the
                    // whole statement again.
                    ChecDatabaseLockedOrOpen(ex, out p_ErrorMsg);
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Executes the query.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool ExecuteQuery(StringBuilder query)
        {
            // Repeats the private ExecuteQuery while SQLite reports that the file cannot be opened
            // or is locked, pausing 5 ms each time with no limit on attempts. Any other outcome,
            // success or failure, ends the loop and its result is returned. Other store types run
            // exactly once.
            string p_ErrorMsg =string.Empty;
            // Retry logic for error handling.

            bool b_Ret = false;
            try
            {
                while (true)
                {

                    b_Ret = ExecuteQuery(query, out p_ErrorMsg);
                    if (DatabaseType == DataAccessLayer.StoreType.SQLite && p_ErrorMsg.Contains("unable to open database file"))
                    {
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(5);
                    }
                    else if (this.DatabaseType == StoreType.SQLite && p_ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(5);
                    }
                    else
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> ExecuteQuery() : " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + Environment.NewLine + query);
            }
            return b_Ret;
        }

        /// <summary>
        /// executes the query and returns the inserted row identifier.
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool ExecuteQuery(StringBuilder query, out int id, out string p_ErrorMsg)
        {
            // After a successful insert it reuses the same command and still-open connection to
            // read the generated key, because last_insert_rowid() and @@Identity report the last
            // insert made on the current connection. id stays 0 when no row was affected.
            bool returnVal = false;
            id = 0;
            p_ErrorMsg = string.Empty;
            IDbConnection cnn = null;
            IDbCommand cmd = null;
            try
            {
                cnn = getConnection();
                cmd = getCommand(query.ToString(), cnn);
                cnn.Open();

                if (cmd.ExecuteNonQuery() > 0)
                {
                    // Chooses the identity query from the connection's runtime type, not from
                    // DatabaseType.
                    string p_strLastRowQuery = GetLastRowIDQuery_ViaConn(cnn.GetType());

                    cmd.CommandText = p_strLastRowQuery;
                    // ExecuteScalar returns the key as an object, which is converted to int here.
                    id = System.Convert.ToInt32(cmd.ExecuteScalar());
                    returnVal = true;
                }
                else
                {
                    returnVal = false;
                }
            }
            catch (Exception ex)
            {
                p_ErrorMsg =ex.Message;
                if (DatabaseType == StoreType.SQLite)
                {
                    if (ex.Message.Contains("unable to open database file") || ex.Message.Contains("database is locked"))
                    {
                        returnVal = false;
                        return returnVal;
                    }
                }
                m_objLogFile.Error(" DataAccessLayer -> ExecuteQuery() [Execute and out Row Id] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + Environment.NewLine + query);
                returnVal = false;
            }
            finally
            {
                try
                {
                    if (cnn != null && cnn.State == ConnectionState.Open)
                    {
                        cnn.Close();
                        cnn.Dispose();
                        cnn = null;
                    }
                    if (cmd != null)
                    {
                        cmd.Dispose();
                        cmd = null;
                    }
                }
                catch (Exception ex)
                {
                    ChecDatabaseLockedOrOpen(ex, out p_ErrorMsg);
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Executes the query.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool ExecuteQuery(StringBuilder query, out int id)
        {
            // Uses the same retry loop as ExecuteQuery(query) and passes id through, so the id
            // returned comes from the last attempt.
            string p_ErrorMsg = string.Empty;
            bool b_Ret = false;
            id = 0;
            try
            {
                while (true)
                {
                    b_Ret = ExecuteQuery(query, out id, out p_ErrorMsg);
                    if (DatabaseType == DataAccessLayer.StoreType.SQLite && p_ErrorMsg.Contains("unable to open database file"))
                    {
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(5);
                    }
                    else if (this.DatabaseType == StoreType.SQLite && p_ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(5);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> ExecuteQuery() [StringBuilder query, out int id] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + Environment.NewLine + query);
                b_Ret = false;
            }
            return b_Ret;
        }
        #endregion

        #region Method.ExecuteRead + Multival Return Param

        /// <summary>
        /// Steps the paging cursor back one page. It fills up to m_pagesize rows starting at
        /// m_currentIndex minus m_pagesize and lowers the cursor by the rows read. At 1000 it
        /// returns rows 500 to 999 and moves to 500, at 500 it returns rows 0 to 499 and moves to
        /// 0, and at 0 it returns an empty DataSet without touching the store. Exceptions are
        /// rethrown once the connection is closed.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DataSet PrevDataSet(string p_strQuery)
        {
            DataSet dsReturn = null;
            IDbConnection cnn = null;
            IDbCommand cmd = null;
            int rowsRead = 0;
            try
            {
                dsReturn = new DataSet();
                if (m_currentIndex != 0)
                {
                    cnn = getConnection();
                    // Opened before Fill, so the adapter leaves the connection open and the
                    // finally block closes it.
                    cnn.Open();
                    cmd = getCommand(p_strQuery, cnn);
                    m_objadapter = getDataAdapter(cmd);
                    m_objadapter.Fill(dsReturn, m_currentIndex - m_pagesize, m_pagesize, "Table");
                    rowsRead = dsReturn.Tables[0].Rows.Count;
                    // The cursor drops only when rows came back, so an empty page leaves it where
                    // it was.
                    if (dsReturn.Tables[0].Rows.Count > 0)
                    {
                        m_currentIndex -= (rowsRead);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (cnn != null && cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                    cnn.Dispose();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            return dsReturn;

        }

        /// <summary>
        /// Fills up to m_pagesize rows starting at m_currentIndex and advances the cursor only when
        /// a full page came back. For a 1200-row result after ExecuteRead, the first call returns
        /// rows 500 to 999 and moves to 1000, and the next returns rows 1000 to 1199 and stays at
        /// 1000, so a further call returns those same 200 rows. p_strQuery must be the text
        /// ExecuteRead ran, because only the cursor carries over.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DataSet NextDataSet(string p_strQuery)
        {
            DataSet dsReturn = null;
            IDbConnection cnn = null;
            IDbCommand cmd = null;
            int resultSize = 0;
            int returnRowsCnt = 0;
            try
            {
                dsReturn = new DataSet();
                cnn = getConnection();
                cnn.Open();
                cmd = getCommand(p_strQuery, cnn);
                m_objadapter = getDataAdapter(cmd);

                // Saved start offset. A short or empty page sets the cursor back to it, which
                // leaves the cursor unchanged.
                returnRowsCnt = m_currentIndex;
                m_objadapter.Fill(dsReturn, m_currentIndex, m_pagesize, "Table");
                resultSize = dsReturn.Tables[0].Rows.Count;
                if (resultSize > 0 && resultSize == m_pagesize)
                {
                    m_currentIndex += resultSize;

                }
                else
                {
                    m_currentIndex = returnRowsCnt;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (cnn != null && cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                    cnn.Dispose();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            return dsReturn;
        }
        #endregion

        #region ExecuteRead + Out Params
        /// <summary>
        /// Reads only the first page: at most m_pagesize rows into a table named Table, after which
        /// m_currentIndex is set to m_pagesize whatever the row count, for NextDataSet and
        /// PrevDataSet to step from. A SQLite lock returns null with the message in p_ErrorMsg.
        /// Other errors are logged, and ds is returned as it stands, which is null if the failure
        /// came before it was created.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private DataSet ExecuteRead(StringBuilder selectQuery,out string p_ErrorMsg)
        {
            DataSet ds = null;
            IDbConnection cnn = null;
            IDbCommand cmd = null;
            p_ErrorMsg = string.Empty;
            try
            {
                // Resetting before the read means a failed read leaves the cursor at 0.
                m_currentIndex = 0;
                cnn = getConnection();
                cnn.Open();
                cmd = getCommand(selectQuery.ToString(), cnn);

                m_objadapter = getDataAdapter(cmd);
                ds = new DataSet();
                // The table is named Table here and in both paging methods, so callers always find
                // the rows in Tables[0].
                m_objadapter.Fill(ds, 0, m_pagesize, "Table");

                m_currentIndex += m_pagesize;
            }
            catch (Exception ex)
            {
                p_ErrorMsg = ex.Message;
                if (DatabaseType == StoreType.SQLite)
                {
                    if (ex.Message.Contains("unable to open database file") || ex.Message.Contains("database is locked"))
                    {
                        return null;          
                    }
                }
                m_objLogFile.Error(" DataAccessLayer -> ExecuteRead : [StringBuilder selectQuery, out string p_ErrorMsg] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + Environment.NewLine + selectQuery);
            }
            finally
            {
                try
                {
                    if (cnn != null && cnn.State == ConnectionState.Open)
                    {
                        cnn.Close();
                        cnn.Dispose();
                        cnn = null;
                    }
                    if (cmd != null)
                    {
                        cmd.Dispose();
                        cmd = null;
                    }
                }
                catch (Exception ex)
                {
                    ChecDatabaseLockedOrOpen(ex, out p_ErrorMsg);
                }
            }
            return ds;

        }

        /// <summary>
        /// Joins the first column of every row, read as raw bytes, into one array in row order; two
        /// rows holding 3 and 5 bytes give 8 bytes. The first column has to be readable through
        /// IDataReader.GetBytes. Both a SQLite lock and any other error return null, and only the
        /// other errors are logged.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private byte[] ExecuteSingleRead(StringBuilder selectQuery)
        {
            DataSet ds = null;
            IDbConnection cnn = null;
            SQLiteDataAdapter adapter = null;
            IDbCommand cmd = null;
            byte[] resultBytes = null;
            MemoryStream mems = new MemoryStream();
            try
            {
                cnn = getConnection();
                cnn.Open();
                cmd = getCommand(selectQuery.ToString(), cnn);

                adapter = getDataAdapter(cmd);

                // The using block closes the reader before the same connection is used again.
                using (IDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        var bytes = GetBytes(rdr);
                        mems.Write(bytes, 0, bytes.Length);
                    }
                }
                ds = new DataSet();
                adapter.Fill(ds);

                resultBytes = mems.ToArray();
            }
            catch (Exception ex)
            {

                if (DatabaseType == StoreType.SQLite)
                {
                    if (ex.Message.Contains("unable to open database file") || ex.Message.Contains("database is locked"))
                    {
                        return null;
                    }
                }
                m_objLogFile.Error(" DataAccessLayer -> ExecuteRead : [StringBuilder selectQuery, out string p_ErrorMsg] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + Environment.NewLine + selectQuery);
            }
            finally
            {
                try
                {
                    if (cnn != null && cnn.State == ConnectionState.Open)
                    {
                        cnn.Close();
                        cnn.Dispose();
                        cnn = null;
                    }
                    if (cmd != null)
                    {
                        cmd.Dispose();
                        cmd = null;
                    }
                }
                catch (Exception)
                {
                   
                }
            }
            return resultBytes;

        }

        /// <summary>
        /// Copies column 0 of the reader's current row in 2048-byte chunks until GetBytes reports
        /// no more data. A 5000-byte value takes reads of 2048, 2048 and 904 bytes, and the next
        /// read, which returns 0, ends the loop. The reader must already sit on a row after Read.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal byte[] GetBytes(IDataReader reader)
        {
            byte[] buffer = new byte[2048];
            long bytesRead;
            long fieldOffset = 0;
            using (MemoryStream stream = new MemoryStream())
            {
                while ((bytesRead = reader.GetBytes(0, fieldOffset, buffer, 0, buffer.Length)) > 0) // 0 is the index of first field of the reader
                {
                    stream.Write(buffer, 0, (int)bytesRead);
                    // fieldOffset is where in the value the next chunk starts, so each read
                    // continues from where the previous one stopped.
                    fieldOffset += bytesRead;
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Executes the read.
        /// </summary>
        /// <param name="selectQuery">The select query.</param>
        /// <param name="p_bval">if set to <c>true</c> [p_bval].</param>
        /// <param name="p_strErrorMSG">The p_str error MSG.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DataSet ExecuteRead(StringBuilder selectQuery, bool p_bval, out string p_strErrorMSG)
        {
            // Retries the first-page read while SQLite reports a lock, pausing 5 ms, or cannot
            // open the file, pausing 10 ms, with no limit on attempts. The last message, empty on
            // success, is passed out through p_strErrorMSG. Each attempt resets the paging cursor.
            string p_ErrorMsg = string.Empty;
            DataSet p_objDataSet = null;
            try
            {
                while (true)
                {
                    p_objDataSet = ExecuteRead(selectQuery, out p_ErrorMsg);
                    if (DatabaseType == StoreType.SQLite && p_ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(5);
                    }
                    else if (DatabaseType == StoreType.SQLite && p_ErrorMsg.Contains("unable to open database file"))
                    {
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(10);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> ExecuteRead : [StringBuilder selectQuery] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message);
            }
            p_strErrorMSG = p_ErrorMsg;
            return p_objDataSet;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public byte[] ExecuteSingleValueRead(StringBuilder selectQuery)
        {
            // Returns the joined first-column bytes from ExecuteSingleRead as they are; null means
            // that read failed.
            string p_ErrorMsg =string.Empty;
            byte[] resultBytes = null;
            try
            {
                while (true)
                {
                    resultBytes = ExecuteSingleRead(selectQuery);
                    if (DatabaseType == StoreType.SQLite && p_ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(5);
                    }
                    else if (DatabaseType == StoreType.SQLite && p_ErrorMsg.Contains("unable to open database file"))
                    {
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(10);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> ExecuteRead : [StringBuilder selectQuery] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message);
            }
            return resultBytes;
        }

        #endregion

        #region ExecuteReader
        /// <summary>
        /// Executes the reader.
        /// </summary>
        /// <param name="selectQuery">The select query.</param>
        /// <param name="p_ErrorMsg">The p_ error MSG.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private object ExecuteReader(StringBuilder selectQuery,out string p_ErrorMsg)
        {
            #region DECLARATIONS
            // Returns an open IDataReader limited to one row, typed as object.
            // CommandBehavior.CloseConnection ties the connection to the reader, so the caller
            // must cast the result, read it and close it to release the connection. The finally
            // block closes the connection and the command only when no reader was produced.
            IDbCommand cmd = null;
            IDbConnection cnn = null;
            p_ErrorMsg = string.Empty;
            object p_objReader=null;
            #endregion
            try
            {
                cnn = getConnection();
                cnn.Open();
                cmd = getCommand(selectQuery.ToString(), cnn);
                //Set the behavior to retrieve only one record
                p_objReader = cmd.ExecuteReader(CommandBehavior.SingleRow | CommandBehavior.CloseConnection);
            }
            catch (Exception ex)
            {
                p_ErrorMsg = ex.Message;
                if (DatabaseType == StoreType.SQLite)
                {
                    if (ex.Message.Contains("unable to open database file") || ex.Message.Contains("database is locked"))
                    {
                        return null;
                    }
                }
                m_objLogFile.Error(" DataAccessLayer -> ExecuteReader : [StringBuilder selectQuery, out string p_ErrorMsg] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + Environment.NewLine + selectQuery);
            }
            finally
            { 
                try
                {
                    // A reader that was created still needs its connection, so the connection is
                    // closed here only when creating the reader failed.
                    if (p_objReader == null && cnn != null && cnn.State == ConnectionState.Open)
                    {
                        cnn.Close();
                        cnn.Dispose();
                        cnn = null;
                    }
                    if (p_objReader == null && cmd != null)
                    {
                        cmd.Dispose();
                        cmd = null;
                    }
                }
                catch (Exception ex)
                {
                    ChecDatabaseLockedOrOpen(ex, out p_ErrorMsg);
                }
            }
            return p_objReader;
        }

        /// <summary>
        /// Executes the reader and Get  only one record.
        /// </summary>
        /// <param name="selectQuery">The select query.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public object ExecuteReader(StringBuilder selectQuery)
        {
            // Retries on the two SQLite lock messages, pausing 5 ms when the store is locked and
            // 10 ms when the file cannot be opened. It returns the reader from the last attempt,
            // or null after a logged error.
            string p_ErrorMsg =string.Empty;
            object p_objReader = null;
            // Retry logic for error handling.
            try
            {
                while (true)
                {
                    p_objReader = ExecuteReader(selectQuery, out p_ErrorMsg);
                    if (DatabaseType == StoreType.SQLite && p_ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(5);
                    }
                    else if (DatabaseType == StoreType.SQLite && p_ErrorMsg.Contains("unable to open database file"))
                    {
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(10);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> ExecuteReader : [StringBuilder selectQuery] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message);
            }
            return p_objReader;
        }
        #endregion

        #region ExecuteScalar

        /// <summary>
        /// Executes the scalar.
        /// </summary>
        /// <param name="selectQuery">The select query.</param>
        /// <param name="p_obj">The value read.</param>
        /// <param name="p_ErrorMsg">The p_ error MSG.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool ExecuteScalar(StringBuilder selectQuery, out object p_obj, out string p_ErrorMsg)
        {
            #region DECLARATIONS
            // Reads the first column of the first row and returns true whenever a value came back.
            // No rows gives null and false, while a NULL column gives DBNull.Value, which is not
            // null, so it counts as true and arrives in p_obj.
            IDbCommand cmd = null;
            IDbConnection cnn = null;
            bool returnValue = false;
            p_obj = null;
            p_ErrorMsg = string.Empty;
            #endregion
            try
            {
                cnn = getConnection();
                cnn.Open();
                cmd = getCommand(selectQuery.ToString(), cnn);
                p_obj = cmd.ExecuteScalar();
                if (p_obj != null)
                {
                    returnValue = true;

                }
            }
            catch (Exception ex)
            {
                p_ErrorMsg = ex.Message;
                if (DatabaseType == StoreType.SQLite)
                {
                    if (ex.Message.Contains("unable to open database file") || ex.Message.Contains("database is locked"))
                    {
                        returnValue = false;
                        return returnValue;
                    }
                }
                returnValue = false;
                m_objLogFile.Error(" DataAccessLayer -> ExecuteScalar() [Read Single Value out errormsg] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + Environment.NewLine + selectQuery);

            }
            finally
            {
               
                try
                {
                    if (cnn != null && cnn.State == ConnectionState.Open)
                    {
                        cnn.Close();
                        cnn.Dispose();
                        cnn = null;
                    }
                    if (cmd != null)
                    {
                        cmd.Dispose();
                        cmd = null;
                    }
                }
                catch (Exception ex)
                {
                    ChecDatabaseLockedOrOpen(ex, out p_ErrorMsg);
                }

            }
            return returnValue;
        }

        /// <summary>
        /// Executes the scalar.
        /// </summary>
        /// <param name="selectQuery">The select query.</param>
        /// <param name="p_obj">The value read.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool ExecuteScalar(StringBuilder selectQuery, out object p_obj)
        {
            // Same retry pattern as ExecuteReader, with 5 and 10 ms pauses. p_obj carries the
            // value from the last attempt.
            string p_ErrorMsg = string.Empty;
            bool b_Ret = false;
            p_obj = null;
            try
            {
                while (true)
                {
                    b_Ret = ExecuteScalar(selectQuery, out p_obj, out p_ErrorMsg);
                    if (DatabaseType == StoreType.SQLite && p_ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(5);
                    }
                    else if (DatabaseType == StoreType.SQLite && p_ErrorMsg.Contains("unable to open database file"))
                    {
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(10);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                b_Ret = false;
                m_objLogFile.Error(" DataAccessLayer -> ExecuteScalar() [Read Single Value GoTo Loop] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + Environment.NewLine + selectQuery);
            }
            return b_Ret;
        }
        #endregion
        #endregion

        #region ExecuteParamQuery
        
        /// <summary>
        /// Executes the param query.
        /// </summary>
        /// <param name="p_objParam">The p_obj param.</param>
        /// <param name="p_ErrorMsg">The p_ error MSG.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool ExecuteParamQuery(Table_Column.ParamProperties p_objParam, out string p_ErrorMsg)
        {
            #region DECLARATIONS

            // Runs p_objParam.Query with one parameter per entry, pairing strParamName[i] with
            // objParamValues[i]. The loop length comes from objParamValues, so the name list needs
            // at least as many entries. Returns true when at least one row changed. SQLite lock
            // messages are passed out for retrying, and other errors are logged with the query.
            IDbConnection cnn = null;
            IDbCommand cmd = null;
            
            IDataParameter p_objParameter = null;
            bool returnVal = false;
            p_ErrorMsg = string.Empty;
            #endregion
            
            try
            {
                cnn = getConnection();
                cnn.Open();
                // The command comes from the connection itself, so the provider cast in getCommand
                // plays no part here.
                cmd = cnn.CreateCommand();
                cmd.CommandText = p_objParam.Query;
                for (int cnt = 0; cnt < p_objParam.objParamValues.Length; cnt++)
                {
                    // Every parameter is declared Binary, which only the SQLite branch of
                    // getParameter applies. Other providers type the parameter from its value.
                    p_objParameter = getParameter(p_objParam.strParamName[cnt], p_objParam.objParamValues[cnt],System.Data.DbType.Binary);
                    cmd.Parameters.Add(p_objParameter);
                }
                //To ExecuteQuery
                if (cmd.ExecuteNonQuery() > 0)
                {
                    returnVal = true;
                }
                else
                {
                    returnVal = false;
                }
            }
            catch (Exception ex)
            {
                p_ErrorMsg = ex.Message;
                if (DatabaseType == StoreType.SQLite)
                {
                    if (ex.Message.Contains("unable to open database file") || ex.Message.Contains("database is locked"))
                    {
                        returnVal = false;
                        return returnVal;
                    }
                }
                returnVal = false;
                m_objLogFile.Error(" DataAccessLayer -> ExecuteQuery() [StringBuilder query, out string p_ErrorMsg]: " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + Environment.NewLine + p_objParam.Query);
            }
            finally
            {
                try
                {
                    if (cnn != null && cnn.State == ConnectionState.Open)
                    {
                        cnn.Close();
                        cnn.Dispose();
                        cnn = null;
                    }
                    if (cmd != null)
                    {
                        cmd.Dispose();
                        cmd = null;
                    }
                }
                catch (Exception ex)
                {
                    ChecDatabaseLockedOrOpen(ex, out p_ErrorMsg);
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Executes the query.
        /// </summary>
        /// <param name="p_objParamProp">The query and its parameters.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal bool ExecuteParamQuery(Table_Column.ParamProperties p_objParamProp)
        {
            // Wraps the parameterised worker in the same unbounded retry with 5 ms pauses that
            // ExecuteQuery uses.
            string p_ErrorMsg = string.Empty;
            bool b_Ret = false;
            
            try
            {
                while (true)
                {
                   
                    b_Ret = ExecuteParamQuery(p_objParamProp, out p_ErrorMsg);
                    if (DatabaseType == DataAccessLayer.StoreType.SQLite && p_ErrorMsg.Contains("unable to open database file"))
                    {
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(5);
                    }
                    else if (this.DatabaseType == StoreType.SQLite && p_ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(5);
                    }
                    else
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> ExecuteQuery() : " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + Environment.NewLine + p_objParamProp.Query);
            }
            return b_Ret;
        }
   
        #endregion

        #region GetInsert Last Row Query Text

        /// <summary>
        /// getInsert Last Row Query Text
        /// </summary>
        /// <param name="p_objType">The actual DBConnetcion Type.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private string GetLastRowIDQuery_ViaConn(Type p_objType)
        {
            // Matches on the connection class's short name. SQLiteConnection gets SELECT
            // last_insert_rowid(), and every other class, including the SQL Server, Oracle and
            // OleDb ones, gets Select @@Identity.
            string p_strLastRowQuery = string.Empty;
            try
            {
                string p_strTypeName = p_objType.Name;
                switch (p_strTypeName)
                {
                    case "SQLiteConnection":
                        p_strLastRowQuery = "SELECT last_insert_rowid()";
                        break;
                    
                    default:
                        p_strLastRowQuery = "Select @@Identity";
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> GetLastRowIDQuery_ViaConn -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message);
            }
            return p_strLastRowQuery;
        }

        #endregion 

        #region Transation
        /// <summary>
        /// Runs the trans action.
        /// </summary>
        /// <param name="p_objList">The p_obj list.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool Run_TransAction(List<string> p_objList, out string p_ErrorMsg)
        {

            // Runs every statement in list order inside one transaction on one connection. A
            // statement failing with any error other than an exact SQLite lock message is logged
            // and skipped, and the rest still run and are committed, so true means the commit
            // succeeded, not that every statement did. An exact lock message returns false at once
            // without committing, and the finally block closes the connection.
            IDbConnection cnn = null;
            IDbCommand cmd = null;
            IDbTransaction transaction = null;
            bool returnVal = false;
            p_ErrorMsg = string.Empty;
            try
            {
                cnn = getConnection();
                cnn.Open();
                transaction = cnn.BeginTransaction();
                cmd = cnn.CreateCommand();
                // An empty list commits an empty transaction and returns true.
                for (int p_intCounter = 0; p_intCounter < p_objList.Count; p_intCounter++)
                {
                    try
                    {
                        string p_Query = p_objList[p_intCounter];
                        cmd.CommandText = p_Query;
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {          
                        if (DatabaseType == StoreType.SQLite)
                        {
                            // Uses exact Equals here, unlike the Contains checks in the outer
                            // catch, so a lock message with extra text is treated as an ordinary
                            // failure and skipped.
                            if (ex.Message.Equals("database is locked") || ex.Message.Equals("unable to open database file"))
                            {
                                p_ErrorMsg = ex.Message;
                                return returnVal;
                            }                      
                        }
                        m_objLogFile.Error(" DataAccessLayer -> Run_TransAction() :: [For Loop]-> " + ex.StackTrace);
                        m_objLogFile.Error(ex.Message);
                    }
                }
                transaction.Commit();
                returnVal = true;

            }
            catch (Exception ex)
            {
                
                if (DatabaseType == StoreType.SQLite)
                {
                    if (ex.Message.Contains("unable to open database file") || ex.Message.Contains("database is locked"))
                    {
                        p_ErrorMsg = ex.Message;
                        returnVal = false;
                        return returnVal;
                    }
                }
                returnVal = false;
                m_objLogFile.Error(" DataAccessLayer -> Run_TransAction() ->: Out Param" + ex.StackTrace);
                m_objLogFile.Error(ex.Message);
            }
            finally
            {
                try
                {
                    if (cnn != null && cnn.State == ConnectionState.Open)
                    {
                        cnn.Close();
                        cnn.Dispose();
                    }
                    if (cmd != null)
                    {
                        cmd.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    ChecDatabaseLockedOrOpen(ex, out p_ErrorMsg);
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Runs the trans action.
        /// </summary>
        /// <param name="p_objList">The p_obj list.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal bool Run_TransAction(List<string> p_objList)
        {
            // Reruns the whole list from its first statement after each lock failure, waiting 5 ms
            // when the file cannot be opened and 7 ms when it is locked. Nothing was committed on
            // the failed attempt, so each rerun starts from the same stored data.
            bool b_Ret = false;
            string p_ErrorMsg = string.Empty;
            try
            {
                while (true)
                {
                    b_Ret = Run_TransAction(p_objList, out p_ErrorMsg);
                    if (DatabaseType == DataAccessLayer.StoreType.SQLite && p_ErrorMsg.Contains("unable to open database file"))
                    {
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(5);
                    }
                    else if (this.DatabaseType == StoreType.SQLite && p_ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(7);
                    }
                    else
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> Run_TransAction() -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message);
            }
            return b_Ret;
        }
        /// <summary>
        /// Runs the trans action.
        /// </summary>
        /// <param name="p_objList">The p_obj list.</param>
        /// <param name="p_ErrorMsg">The p_ error MSG.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool Run_TransAction(List<Table_Column.ParamProperties> p_objList, out string p_ErrorMsg)
        {
            #region DECLARATIONS

            // Parameterised form of the string transaction. Each entry's Query runs with its own
            // names and values, bound as in ExecuteParamQuery, and the same skip, commit and
            // early-return rules apply.
            IDbConnection cnn = null;
            IDbCommand cmd = null;
            IDbTransaction transaction = null;
            IDataParameter p_objParameter = null;
           
            bool returnVal = false;
            p_ErrorMsg = string.Empty;
            #endregion
            try
            {
                //To OPEN CONNECTION
                cnn = getConnection();
                cnn.Open();
                transaction = cnn.BeginTransaction();
                //To Create Command
                cmd = cnn.CreateCommand();
                #region TO EXECUTE QUERY 

                // One command serves every entry, so its parameter list is cleared before each
                // entry's parameters are added. Without that, values bound for an earlier entry
                // would stay on the command.
                for (int p_intCounter = 0; p_intCounter < p_objList.Count; p_intCounter++)
                {
                    try
                    {
                        #region GET CURRENT QUERY
                        //To Get  Current Query
                        Table_Column.ParamProperties p_objParamProp = p_objList[p_intCounter];
                        //To Clear List
                        cmd.Parameters.Clear();
                        //To SET Query
                        cmd.CommandText = p_objParamProp.Query;
                        //To SET  Parameter 
                        for (int cnt = 0; cnt < p_objParamProp.objParamValues.Length; cnt++)
                        {
                            p_objParameter = getParameter(p_objParamProp.strParamName[cnt], p_objParamProp.objParamValues[cnt], System.Data.DbType.Binary);
                            cmd.Parameters.Add(p_objParameter);
                        }
                        #endregion
                        //To EXECUTE QUERY
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {        
                        if (DatabaseType == StoreType.SQLite)
                        {
                            if (ex.Message.Equals("database is locked") || ex.Message.Equals("unable to open database file"))
                            {
                                p_ErrorMsg = ex.Message;
                                return returnVal;
                            }
                        }
                        m_objLogFile.Error(" DataAccessLayer -> Run_TransAction() :: [For Loop]-> " + ex.StackTrace);
                        m_objLogFile.Error(ex.Message);
                    }
                }
                // Reached only when no exact lock message stopped the loop, even if some entries
                // failed and were skipped.
                transaction.Commit();
                returnVal = true;

                #endregion
            }
            catch (Exception ex)
            {
                if (DatabaseType == StoreType.SQLite)
                {
                    if (ex.Message.Contains("unable to open database file") || ex.Message.Contains("database is locked"))
                    {
                        p_ErrorMsg = ex.Message;
                        returnVal = false;
                        return returnVal;
                    }
                }
                returnVal = false;
                m_objLogFile.Error("DataAccessLayer -> Run_TransAction() -> [ParamProperties] 'Out' Param" + ex.StackTrace);
                m_objLogFile.Error(ex.Message);
            }
            finally
            {
                try
                {
                    if (cnn != null && cnn.State == ConnectionState.Open)
                    {
                        cnn.Close();
                        cnn.Dispose();
                    }
                    if (cmd != null)
                    {
                        cmd.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    ChecDatabaseLockedOrOpen(ex, out p_ErrorMsg);
                }
            }
            return returnVal;

        }
     
        /// <summary>
        /// Runs the trans action.
        /// </summary>
        /// <param name="p_objList">The p_obj list.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal bool Run_TransAction(List<Table_Column.ParamProperties> p_objList)
        {
            // Retries the whole parameterised batch with 5 ms pauses for either SQLite lock
            // message, with no limit on attempts.
            string p_ErrorMsg = string.Empty;
            bool b_Ret = false;
            
            
            try
            {
                while (true)
                {                    
                    b_Ret = Run_TransAction(p_objList, out p_ErrorMsg);
                    if (DatabaseType == DataAccessLayer.StoreType.SQLite && p_ErrorMsg.Contains("unable to open database file"))
                    {
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(5);
                    }
                    else if (this.DatabaseType == StoreType.SQLite && p_ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(5);
                    }
                    else
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> Run_TransAction() -> : [ParamProperties]" + ex.StackTrace);
                m_objLogFile.Error(ex.Message);
            }
            return b_Ret;
        }
      #endregion

        #region Update Query

    
        /// <summary>
        /// Get Update Query Text
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fields"></param>
        /// <param name="data"></param>
        /// <param name="p_strWhereExpr"></param>
        /// <param name="IsConcat"></param>
        /// <param name="IsReplace"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public StringBuilder PrepareUpdateQuery(string tableName, string[] fields, string[] data, string p_strWhereExpr, bool IsConcat, bool IsReplace)
        {
            // Builds UPDATE [TABLE] SET from the parallel arrays fields and data, skips null field
            // names, and appends WHERE p_strWhereExpr when that text is not empty. IsConcat
            // appends data to the field and widens the where text so that rows already containing
            // data are left out. IsReplace removes text from the field. Otherwise Int32 values go
            // in unquoted and the rest are quoted. Returns null when building throws, for example
            // on a null data entry in a branch that calls its methods.
            StringBuilder query = new StringBuilder(100);

            try
            {
                query.Append("UPDATE [" + tableName.ToUpper() + "] SET ");
                int dummy = 0;
                for (int cntr = 0; cntr < fields.Length; cntr++)
                {
                    if (fields[cntr] != null)
                    {
                        if (IsConcat)
                        {
                            // Example: field Tags with data ,x gives Tags = Tags || ',x' and adds
                            // and Tags NOT LIKE '%,x%' to the where text. A NUL character in data
                            // is written as a backslash followed by 0.
                            query.Append(fields[cntr] + " = " + fields[cntr] + " || '" + data[cntr].Replace("'", "''").Replace("\0", "\\0") + "' ,");
                            p_strWhereExpr = p_strWhereExpr + " and " + fields[cntr]+" NOT LIKE '%" + QuoteLiteral(data[cntr]) + "%'";
                        }
                        else if (IsReplace)
                        {
                            // Drops the first character of data and removes a comma followed by
                            // the rest: Tags with ,x gives Tags = replace( Tags,',x','').
                            query.Append(fields[cntr] + " = replace( " + fields[cntr] + ",'," + data[cntr].Substring(1) + "','') ,");
                        }
                        else
                        {
                            // Example: Count with 5 gives Count =  5  , and Name with it's gives
                            // Name = 'it''s' , with the quote doubled.
                            if (Int32.TryParse(data[cntr], out dummy) == true)//numeric
                                query.Append(fields[cntr] + " =  " + data[cntr] + "  ,"); 
                            else
                                query.Append(fields[cntr] + " = '" + data[cntr].Replace("'", "''").Replace("\0", "\\0") + "' ,");
                        }

                    }
                }
                // Rebuilds the text without its last character, the comma after the final
                // assignment. If no field was added, the space after SET is dropped instead.
                string tempQuery = query.ToString();
                query = new StringBuilder("");
                query.Append(tempQuery.Substring(0, tempQuery.Length - 1));
                if (!String.IsNullOrEmpty(p_strWhereExpr))
                {
                    query.Append(" WHERE ");
                    query.Append(p_strWhereExpr);
                }
                return query;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> PrepareUpdateQuery -> " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return null;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public StringBuilder PrepareUpdateQuery(string tableName, string[] fields, string[] data, string p_strWhereExpr)
        {
            // Gives the same result as the six-argument form with IsConcat and IsReplace false, so
            // only numeric and quoted assignments are produced. Size 10 and Name a with the where
            // text Id = 3 give UPDATE [T] SET Size =  10  ,Name = 'a'  WHERE Id = 3.
            StringBuilder query = new StringBuilder(100);
            try
            {
                bool IsConcat = false;
                bool IsReplace = false;
                
                query.Append("UPDATE [" + tableName.ToUpper() + "] SET ");
                int dummy = 0;
                for (int cntr = 0; cntr < fields.Length; cntr++)
                {
                    if (fields[cntr] != null)
                    {
                        if(IsConcat)
                        {
                             query.Append(fields[cntr] + " = " + fields[cntr] + " || '" + data[cntr].Replace("'", "''").Replace("\0", "\\0") + "' ,");
                             p_strWhereExpr = p_strWhereExpr + " and " + fields[cntr]+" NOT LIKE '%" + QuoteLiteral(data[cntr]) + "%'";
                        }
                        else if(IsReplace)
                        {
                            query.Append(fields[cntr] + " = replace( " + fields[cntr] + ",'," + data[cntr].Substring(1) + "','') ");
                        }
                        else
                        {
                            if (Int32.TryParse(data[cntr], out dummy) == true)//numeric
                                query.Append(fields[cntr] + " =  " + data[cntr] + "  ,");
                            else
                                query.Append(fields[cntr] + " = '" + data[cntr].Replace("'", "''").Replace("\0", "\\0") + "' ,");
                        }
                        
                    }
                }
                string tempQuery = query.ToString();
                query = new StringBuilder("");
                query.Append(tempQuery.Substring(0, tempQuery.Length - 1));
                if (!String.IsNullOrEmpty(p_strWhereExpr))
                {
                    query.Append(" WHERE ");
                    query.Append(p_strWhereExpr);
                }


                return query;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> PrepareUpdateQuery -> " + ex.StackTrace + Environment.NewLine + ex.Message);
                             
            }
            return null;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public StringBuilder PrepareUpdateQuery(string tableName, string[] fields, string[] data,List<string> p_CmdParam, string p_WhereExpr)
        {
            // Like the four-argument form, but a field is skipped when its data is null or empty,
            // so an empty string never overwrites a column. A non-numeric value found in
            // p_CmdParam goes in bare as a parameter placeholder, and UpdateParamRecord passes its
            // parameter names here for that.
            StringBuilder query = new StringBuilder();
            int dummy = 0;
            try
            {
                query .Append("UPDATE [" + tableName.ToUpper() + "] SET ");
                for (int cntr = 0; cntr < fields.Length; cntr++)
                {
                    
                    if (fields[cntr] != null && !String.IsNullOrEmpty(data[cntr]))
                    {
                        
                        if (Int32.TryParse(data[cntr], out dummy) == true)//numeric
                            query .Append(fields[cntr] + " =  " + data[cntr] + "  ,");
                        else
                        {
                            string p_strData = null;
                            if(data[cntr]!=null)
                            p_strData = data[cntr].Replace("'", "''");
                            // A null p_CmdParam throws on the first non-numeric value. The catch
                            // then returns the text built up to that point, without its WHERE.
                            if (p_CmdParam.Contains(p_strData))
                                query .Append(fields[cntr] + " =  " + p_strData + "  ,");
                            else
                                query .Append(fields[cntr] + " = '" + p_strData.Replace("\0", "\\0") + "' ,");
                        }
                    }
                }
                
                string tempQuery = query.ToString();
                query = new StringBuilder("");
                query.Append(tempQuery.Substring(0, tempQuery.Length - 1));
                if (!String.IsNullOrEmpty(p_WhereExpr))
                {
                    query.Append(" WHERE ");
                    query.Append(p_WhereExpr);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> PrepareUpdateQuery() -> " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return query;
        }

        #endregion

        # region Others

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool DeleteRecord(string tableName, string id,out string p_ExceptionMsg)
        {
            // id is a raw condition placed after WHERE, such as ID = 5, not a key value, and an
            // empty id deletes every row. Returns true when at least one row was removed. Only a
            // database is locked message is handed back without logging; an unopenable file is
            // logged like any other error.
            StringBuilder deleteQuery = new StringBuilder(100);
            IDbConnection cnn = null;
            IDbCommand cmd = null;
            p_ExceptionMsg = string.Empty;
            try
            {

                deleteQuery.Append("DELETE FROM  [" + tableName.ToUpper() + "]");

                if (!String.IsNullOrEmpty(id))
                {
                    deleteQuery.Append(" WHERE " + id);
                }

                cnn = getConnection();
                cmd = getCommand(deleteQuery.ToString(), cnn);
                cnn.Open();

                if (cmd.ExecuteNonQuery() > 0)
                {
                    // Returning from inside try still runs the finally block, which closes the
                    // connection.
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                p_ExceptionMsg =ex.Message;
                if (DatabaseType == StoreType.SQLite && ex.Message.Contains("database is locked"))
                {
                    return false;
                }

                m_objLogFile.Error(" DataAccessLayer -> DeleteRecord [2] -> " +  ex.StackTrace);
                m_objLogFile.Error(ex.Message+ Environment.NewLine+ deleteQuery);
            }
            finally
            {
                if (cnn != null && cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                    cnn.Dispose();
                    cnn = null;
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                    cmd = null;
                }
            }
            return false;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool DeleteRecord(string tableName, string id)
        {
            // Retries only while the message contains database is locked, every 5 ms with no
            // limit. Unlike the other wrappers it does not retry when the file cannot be opened.
            bool returnValue = false;
            string p_ExceptionMsg = string.Empty;
            try
            {
                while (true)
                {
                    returnValue = DeleteRecord(tableName, id, out p_ExceptionMsg);
                    if (DatabaseType == StoreType.SQLite && p_ExceptionMsg.Contains("database is locked"))
                    {
                        ManualResetEvent oSignalEvent =
                            new ManualResetEvent(false);
                        oSignalEvent.WaitOne(5);

                    }
                    else
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> DeleteRecord [1] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message);
            }
            return returnValue;
        }
        #region Read Data Query Prepare, and Execute

        /// <summary>
        /// Reads the records.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="fields">The fields.</param>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DataSet ReadRecords(string tableName, string[] fields, string filter)
        {
            // Builds the SELECT from the table, fields and filter, then returns its first page of
            // at most 500 rows. It resets the paging cursor, so NextDataSet can continue from row
            // 500 when given the same query text.
            string p_ErrorMsg = string.Empty;
            StringBuilder selectQuery = null;
            try
            {
                selectQuery = prepareReadQuery(tableName, fields, filter);
                return ExecuteRead(selectQuery, false, out p_ErrorMsg);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> ReadRecords() [Read DtaSet] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + Environment.NewLine + selectQuery.ToString());
            }
            return null;
        }

        /// <summary>
        /// Reads the record.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="fields">The fields.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="p_objValue">The p_obj value.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool ReadRecord(string tableName, string[] fields, string filter, out object p_objValue)
        {
            // Returns the first column of the first matching row through p_objValue, so the wanted
            // column has to come first in fields; any other columns are ignored. The result
            // follows ExecuteScalar: false when no row matched, and true for a NULL column, which
            // arrives as DBNull.Value.
            StringBuilder selectQuery = null;
            bool b_Val = false;
            p_objValue = null;
            try
            {
                selectQuery = prepareReadQuery(tableName, fields, filter);
                b_Val = ExecuteScalar(selectQuery, out p_objValue);
                return b_Val;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> ReadRecord() [Read Single Value] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + Environment.NewLine + selectQuery.ToString());
            }
            return b_Val;
        }
        /// <summary>
        /// Reads the record.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="fields">The fields.</param>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public object ReadRecord(string tableName, string[] fields, string filter)
        {
            // Returns a one-row reader over the SELECT, typed as object. The caller casts it to
            // IDataReader and closes it, which also closes the connection opened for it.
            StringBuilder selectQuery = null;
            object p_objReader = null;
            try
            {
                selectQuery = prepareReadQuery(tableName, fields, filter);
                p_objReader = ExecuteReader(selectQuery);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> ReadRecord() [Read Single Row] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + Environment.NewLine + selectQuery.ToString());
            }
            return p_objReader;
        }


        /// <summary>
        /// Returns true and copies the message only for a SQLite store whose exception message
        /// equals one of the two lock texts exactly; otherwise p_Message is set to empty. Callers
        /// rely on that reset, since passing their own error output here clears any message stored
        /// earlier.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool ChecDatabaseLockedOrOpen(Exception p_objEx,out string p_Message)
        {
            bool p_b_Ret = false;

            p_Message = string.Empty;
            try
            {

                if (DatabaseType == StoreType.SQLite)
                {
                    if (p_objEx.Message.Equals("database is locked") || p_objEx.Message.Equals("unable to open database file"))
                    {
                        p_Message = p_objEx.Message;
                        p_b_Ret=  true;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> ChecDatabaseLockedOrOpen ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return p_b_Ret;

        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private StringBuilder prepareReadQuery(string tableName, string[] fields, string filter)
        {
            // Throws ArgumentNullException for a null or empty tableName before any building
            // starts. This is the one method in the class that raises its own exception instead of
            // logging.
            if (string.IsNullOrEmpty(tableName))
                throw new ArgumentNullException("tableName");

            try
            {
                StringBuilder query = new StringBuilder(100);

                query.Append("SELECT ");

                if (fields != null)
                {
                    if (fields.Length > 0)
                    {
                        // fields are joined with commas as given, so each entry may be a column
                        // name or any select expression. Null or empty fields give *.
                        query.Append(string.Join(",", fields));
                    }
                    else
                    {
                        query.Append("*");
                    }
                }
                else
                {
                    query.Append("*");
                }
                if (tableName != null)
                {
                    query.Append(" FROM [" + tableName.ToUpper() + "]");
                }
                if ((filter != null) && (filter != ""))
                {
                    filter = filter.Trim();
                    if (filter != "")
                    {
                        // The filter is trimmed and WHERE is prefixed unless the filter already
                        // starts with WHERE in upper case; id = 3 on table msg gives SELECT * FROM
                        // [MSG] WHERE id = 3. The check is case-sensitive, so a filter starting
                        // with lower-case where is prefixed as well.
                        if (!filter.StartsWith("WHERE"))
                            query.Append(" WHERE " + filter);
                        else
                            query.Append(" " + filter);
                    }

                }

                return query;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> PrepareReadQuery ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Prepares the delete query.
        /// </summary>
        /// <param name="p_strtableName">Name of the p_strtable.</param>
        /// <param name="ID">The ID.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal StringBuilder PrepareDeleteQuery(string p_strtableName, string ID)
        {
            // Produces the same DELETE text as DeleteRecord without running it. ID is a raw
            // condition appended after WHERE, and an empty one leaves a DELETE that removes every
            // row.
            StringBuilder query = new StringBuilder(100);

            try
            {
                query.Append("DELETE FROM  [" + p_strtableName.ToUpper() + "]");
                if (!String.IsNullOrEmpty(ID))
                {
                    query.Append(" WHERE " + ID);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> PrepareReadQuery ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return query;
        }

        /// <summary>
        /// Prepares the delete query.
        /// </summary>
        /// <param name="p_strtableName">Name of the p_strtable.</param>
        /// <param name="p_strColumnName">Name of the p_str column.</param>
        /// <param name="p_strColumnValue">The p_str column value.</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal StringBuilder PrepareDeleteQuery(string p_strtableName, string p_strColumnName, string p_strColumnValue)
        {
            // Builds DELETE FROM [TABLE] WHERE column = 'value' with the quotes in the value
            // doubled, so Id and 7 give WHERE Id = '7' and the comparison is always against a
            // string literal. An empty value gives no WHERE clause, so the text deletes every row.
            StringBuilder query = new StringBuilder(100);

            try
            {
                query.Append("DELETE FROM  [" + p_strtableName.ToUpper() + "]");
                if (!String.IsNullOrEmpty(p_strColumnValue))
                {
                    query.Append(" WHERE " + p_strColumnName + " = '" + QuoteLiteral(p_strColumnValue) + "'");
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> PrepareReadQuery ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return query;
        }
   
        #endregion
        #endregion
    }
}
