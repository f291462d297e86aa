/*
 * Builds SQL by string concatenation and runs it on SQL Server, Oracle, SQLite or Access, as
 * DatabaseType selects. Most entry points wrap a private worker, which opens a fresh connection
 * per statement, in a loop that sleeps briefly and retries while SQLite reports the database
 * locked or unable to open; other failures are logged and yield false or null.
 * ExecuteInTranscation instead shares one cached connection and transaction across calls under a
 * spin lock, committing every 500 statements. The prepareFilter methods turn Filter arrays into
 * WHERE text, quoting most values by the column type names from getDataTypes. ConnectionString and
 * DatabaseType must be set first.
 */
using System;
using System.Data;
using System.Collections;
using System.Text;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections.Specialized;
using Finisar.SQLite;
using System.Data.OracleClient;
using log4net;
using System.Collections.Generic;
using System.IO;
using ADOX;
using System.Threading;


namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework
{
    /// <summary>
    /// Each instance carries a connection string and a store type that every method uses. It also
    /// holds a cached connection, a shared transaction and a statement counter, which only
    /// ExecuteInTranscation, ForceCommitTranscation and CloseConnection touch. All other execution
    /// paths create their own connection per call, so they keep no state between calls.
    /// </summary>
    public class DataAccessLayer
    {
        /// <summary>
        /// Selects the provider class in getConnection, getParameter, getCommand and
        /// getDataAdapter. Only SQLite gets the lock and open-failure retries, and createDatabase
        /// creates files only for SQLite and MSAccess.
        /// </summary>
        public enum StoreType : int
        {
            SqlServer = 0,
            Oracle = 1,
            SQLite = 2,
            MSAccess = 3
        }
        /// <summary>
        /// Cached connection for the batched transaction path. GetExistingConnectionOrCreateNew
        /// creates it lazily and CloseConnection releases it; no other method reads it.
        /// </summary>
        System.Data.IDbConnection mConnection=null;
        /// <summary>
        /// Transaction open on mConnection that spans many ExecuteInTranscation calls. Null means
        /// the next call begins a new one, and it is set back to null after each batch commit in
        /// Run_TransActionEx.
        /// </summary>
        private IDbTransaction TransactionGlobal=null;
        /// <summary>
        /// Batch size for the shared transaction. The 500th successful statement since the last
        /// commit triggers Commit, so 1,200 successful calls produce two commits and leave 200
        /// statements pending for ForceCommitTranscation.
        /// </summary>
        private int MaxTranscationSize=500;
        /// <summary>
        /// Counts successful statements in the current shared transaction. It is reset to 0 on each
        /// batch commit, on ForceCommitTranscation, and whenever the cached connection has to be
        /// opened.
        /// </summary>
        private int CurrentTranscationSize=0;
        private bool TranscationStarted=false;
        /// <summary>
        /// SpinLock is a mutable struct, so it lives in a field and is entered through this.slock
        /// by reference; copying it to a local would lock the copy. It serialises Run_TransActionEx
        /// only, because ForceCommitTranscation and CloseConnection do not take it.
        /// </summary>
        private SpinLock slock;
        /// <summary>
        /// Text of the last command run on the shared transaction. It is kept only for the log
        /// entry written when the transaction turns out to have no connection.
        /// </summary>
        private string PrevQuery="";
        internal delegate void TranscationCommited();
        /// <summary>
        /// Signals that a batch of statements from ExecuteInTranscation has just been committed.
        /// ForceCommitTranscation does not raise it.
        /// </summary>
        internal event TranscationCommited eventTransactionCommited;
        /// <summary>
        /// Static, so every instance writes to the same "DAL_Logger" log4net logger. Most catch
        /// blocks in the class report here instead of rethrowing.
        /// </summary>
        public static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("DAL_Logger");
        /// <summary>
        /// Names and type are inserted as given, without brackets or quoting. For example, ("T",
        /// "Size", "INTEGER") yields "ALTER TABLE T ADD Size INTEGER".
        /// </summary>
        internal string PrepareAlterTableQuery(string p_TableName, string p_columnName, string p_DataType)
        {
            string p_strResultQuery = String.Empty;
            try
            {
                p_strResultQuery = "ALTER TABLE " + p_TableName + " ADD " + p_columnName + " " + p_DataType;

            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  PrepareAlterTableQuery()    ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return p_strResultQuery;
        }
        /// <summary>
        /// For example, ("Old", "New") yields "ALTER TABLE Old RENAME TO New". Neither name is
        /// bracketed.
        /// </summary>
        internal string PrepareRenameTableQuery(string p_TableName, string p_newTableName)
        {
            string p_strResultQuery = String.Empty;
            try
            {
                p_strResultQuery = "ALTER TABLE " + p_TableName + " RENAME TO " + p_newTableName;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  PrepareRenameTableQuery()    ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return p_strResultQuery;
        }
        /// <summary>
        /// Yields "DROP TABLE T" for "T". The name is not bracketed or upper-cased, unlike in the
        /// CREATE TABLE and INSERT builders.
        /// </summary>
        internal string PrepareDropTableQuery(string p_TableName)
        {
            string p_strResultQuery = String.Empty;
            try
            {
                p_strResultQuery = "DROP TABLE " + p_TableName;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  PrepareDropTableQuery()    ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return p_strResultQuery;
        }
        /// <summary>
        /// Copies every row with SELECT * and no column list, so both tables need the same column
        /// count in the same order. For example, ("A", "B") yields "INSERT INTO A SELECT * FROM B".
        /// </summary>
        internal string PrepareInsertFromTableQuery(string p_TableName, string p_fromTableName)
        {
            string p_strResultQuery = String.Empty;
            try
            {
                p_strResultQuery = "INSERT INTO " + p_TableName + " SELECT * FROM " + p_fromTableName;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  PrepareInsertFromTableQuery()    ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return p_strResultQuery;
        }
        /// <summary>
        /// Builds a view over the first two tables in p_TableList, joined by CROSS JOIN and a
        /// single equality. p_ColumnList maps each column name to its table. In p_crossJoinFilter,
        /// which maps table to column, the first entry gives the left side of "=" and the second
        /// the right side; later entries are ignored. Example: columns {Id: A, Name: B}, tables [A,
        /// B], filter {A: Id, B: AId} give "CREATE  VIEW V AS SELECT A.Id, B.Name FROM A CROSS JOIN
        /// B WHERE A.Id = B.AId". Any empty collection returns "".
        /// </summary>
        internal string PrepareCreateViewQuery(string p_strViewName, Dictionary<string, string> p_ColumnList,
            List<string> p_TableList, Dictionary<string, string> p_crossJoinFilter)
        {
            string p_strResult = String.Empty;
            int cntr = 1;
            try
            {
                // Because p_crossJoinFilter is keyed by table, the two join sides must name
                // different tables. With fewer than two tables, p_TableList[1] throws; the
                // exception is logged and the text built so far is returned.
                if ((p_ColumnList.Count == 0) || (p_TableList.Count == 0)
                    || (p_crossJoinFilter.Count == 0)) return "";
                p_strResult = "CREATE  VIEW " + p_strViewName + " AS ";
                p_strResult += "SELECT ";
                foreach (KeyValuePair<string, string> kvp in p_ColumnList)
                {
                    p_strResult += kvp.Value + "." + kvp.Key;
                    // cntr runs from 1, so the last column gets a trailing space before FROM and
                    // every earlier column gets ", ".
                    if (cntr == p_ColumnList.Count) p_strResult += " ";
                    else p_strResult += ", ";
                    cntr++;
                }
                p_strResult += "FROM ";
                p_strResult += p_TableList[0] + " CROSS JOIN " + p_TableList[1] + " WHERE ";
                // Restarts at 0 so that the first filter entry writes the left operand and the
                // second prefixes " = ".
                cntr = 0;
                foreach (KeyValuePair<string, string> kvp in p_crossJoinFilter)
                {
                    if (cntr == 0)
                    {
                        p_strResult += kvp.Key + "." + kvp.Value;
                    }
                    else if (cntr == 1)
                    {
                        p_strResult += " = " + kvp.Key + "." + kvp.Value;
                    }
                    cntr++;
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  PrepareCreateViewQuery()    ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return p_strResult;
        }
        /// <summary>
        /// Row counts are passed as text. ("T", "50", "100") yields "SELECT * FROM T LIMIT 50
        /// OFFSET 100", which skips 100 rows and returns the next 50. Without ORDER BY, the engine
        /// decides which rows those are.
        /// </summary>
        internal string PrepareSelectFromLimitQuery(string p_strTableName, string p_NoOfRows, string p_RowNo)
        {
            string p_strResult = String.Empty;
            try
            {
                p_strResult = "SELECT * FROM " + p_strTableName + " LIMIT " + p_NoOfRows + " OFFSET " + p_RowNo;

            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  PrepareSelectFromLimitQuery()    ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return p_strResult;
        }
        /// <summary>
        /// The result starts with a space, as in " DROP VIEW V".
        /// </summary>
        internal string PrepareDropViewQuery(string p_strTableName)
        {
            string p_strResult = String.Empty;
            try
            {
                p_strResult = " DROP VIEW " + p_strTableName;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  PrepareSelectFromLimitQuery()    ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return p_strResult;
        }
        /// <summary>
        /// Reads SQLite's catalog table, so the result only has meaning on a SQLite store. It lists
        /// table names alphabetically and excludes views and indexes because of type='table'.
        /// </summary>
        internal string PrepareGetAllTableNames()
        {
            return "SELECT name FROM sqlite_master WHERE type='table' ORDER BY name";
        }
        #region "getters setters"
        /// <summary>
        /// The parameterless constructor leaves this at SQLite, so code that only sets
        /// ConnectionString talks to SQLite.
        /// </summary>
        private StoreType m_DatabaseType = StoreType.SQLite;
        private string m_ConnectionString;

        public StoreType DatabaseType
        {
            get { return m_DatabaseType; }
            set { m_DatabaseType = value; }
        }
        public string ConnectionString
        {
            get { return m_ConnectionString; }
            set { m_ConnectionString = value; }
        }

        #endregion

        /// <summary>
        /// Returns the same instance until CloseConnection clears the field. If getConnection
        /// yields null for an unknown store type, the field stays null and the next call tries
        /// again.
        /// </summary>
        private IDbConnection GetExistingConnectionOrCreateNew()
        {
            if (mConnection == null)
                mConnection = getConnection();
            return mConnection;
        }
        /// <summary>
        /// Accepts either a query string or a Table_Column.ParamProperties and runs it inside the
        /// shared transaction. For SQLite it sleeps 5 ms after "unable to open database file" and 7
        /// ms after "database is locked", then runs the statement again. There is no retry limit,
        /// so a lock that never clears keeps the caller here. Any other outcome, success or a
        /// logged error, ends the loop and returns the worker's result.
        /// </summary>
        internal bool ExecuteInTranscation(Object pValue)
        {
            bool Res_TransAction = false;
            string TransactionErrMsg = String.Empty;
            try
            {

                while (true)
                {
                    Res_TransAction = Run_TransActionEx(pValue, out TransactionErrMsg);
                    if (DatabaseType == StoreType.SQLite && TransactionErrMsg.Contains("unable to open database file"))
                    {
                        // The event is never signalled, so WaitOne(5) simply times out after 5
                        // milliseconds and acts as a short sleep.
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne(5);
                    }
                    else if (DatabaseType == StoreType.SQLite && TransactionErrMsg.Contains("database is locked"))
                    {
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne(7);
                        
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
            return Res_TransAction;
        }
        /// <summary>
        /// Worker for ExecuteInTranscation. Under the spin lock it opens the cached connection if
        /// needed, begins or renews the shared transaction, executes one statement on it and counts
        /// it. Every 500th success commits, clears the transaction and raises
        /// eventTransactionCommited. A failing statement leaves the counter and the open
        /// transaction as they were, with earlier statements still pending.
        /// </summary>
        private bool Run_TransActionEx(Object pValue, out string p_ErrorMsg)
        {
            System.Data.IDbConnection cnn = null;
            System.Data.IDbCommand Cmd = null;
            bool isSuccess = false;
            p_ErrorMsg = String.Empty;
            bool gotLock = false;
            try
            {
                
                // Enter sets gotLock only once the lock is held, so the finally block releases the
                // lock only when it was actually taken.
                this.slock.Enter(ref gotLock);
                cnn = GetExistingConnectionOrCreateNew();
                // The count restarts at 0 whenever the cached connection has to be opened, which
                // includes the first call on a new instance.
                if (!(cnn.State == ConnectionState.Open))
                {
                    cnn.Open();
                    CurrentTranscationSize = 0;
                }

                // The transaction is begun lazily: on the first statement after construction, or
                // after a batch commit has nulled the field.
                if (this.TransactionGlobal == null)
                 this.TransactionGlobal = (cnn.BeginTransaction());


                // If the provider reports no connection for the stored transaction, the counter
                // and the last query are logged. A new transaction is then begun on the cached
                // connection and replaces the stored reference.
                if (this.TransactionGlobal.Connection == null)
                {
                    m_objLogFile.Error(" Transcation connection has be reset to Null");
                    m_objLogFile.Error("Current Transcation count : " + this.CurrentTranscationSize);
                    m_objLogFile.Error(" Previous Query :" + this.PrevQuery);
                    this.TransactionGlobal = (cnn.BeginTransaction());
                }
                
                Cmd = cnn.CreateCommand();

                // The check compares exact types, so an instance of a class derived from
                // ParamProperties takes the string branch and fails the cast.
                if (pValue.GetType() == typeof(Table_Column.ParamProperties))
                {
                    Table_Column.ParamProperties objParam = (Table_Column.ParamProperties)pValue;
                    Cmd.Parameters.Clear();
                    Cmd.CommandText = objParam.Query;
                    IDataParameter paramBlob;
                    // strParamName and objParamValues are parallel: name i binds value i. The loop
                    // runs over the value count, so there must be at least as many names as
                    // values.
                    for (int i = 0; i < objParam.objParamValues.Length; i++)
                    {
                        // Every parameter is requested as DbType.Binary. getParameter applies that
                        // type only for SQLite; the other providers infer the type from the value.
                        paramBlob = getParameter(objParam.strParamName[i], objParam.objParamValues[i],DbType.Binary);
                        Cmd.Parameters.Add(paramBlob);
                    }
                    Cmd.ExecuteNonQuery();
                }
                else
                {
                    // Any pValue that is neither a ParamProperties nor a string fails this cast;
                    // the exception is logged and false is returned.
                    Cmd.CommandText = (string)pValue;
                    Cmd.ExecuteNonQuery();
                }

                if (Cmd != null)
                    Cmd.Dispose();

                this.CurrentTranscationSize++;
                // Example: with the counter at 499, this statement makes it 500, which equals
                // MaxTranscationSize. Everything since the last commit is then committed together
                // and the counter restarts at 0.
                if (this.CurrentTranscationSize >= this.MaxTranscationSize)
                {
                    this.TransactionGlobal.Commit();
                    TransactionGlobal.Dispose();
                    TransactionGlobal = null;
                    this.CurrentTranscationSize = 0;
                    // Handlers run while the spin lock is still held, so they must not call
                    // ExecuteInTranscation on this instance.
                    if (eventTransactionCommited != null)
                        eventTransactionCommited();
                }
                // Recorded only after a successful execution, so PrevQuery holds the last
                // statement that ran, for the diagnostic above.
                this.PrevQuery=Cmd.CommandText;
                isSuccess = true;
            }
            catch (Exception ex)
            {
                // SQLite lock and open failures are passed back through p_ErrorMsg without
                // logging, so that ExecuteInTranscation can retry. Every other error is logged and
                // leaves p_ErrorMsg empty, which ends the retry loop.
                if (this.DatabaseType == StoreType.SQLite && (ex.Message.Contains("unable to open database file") || ex.Message.Contains("database is locked")))
                {
                    p_ErrorMsg = ex.Message;
                    isSuccess = false;
                }
                else
                {
                    isSuccess = false;
                    m_objLogFile.Error(" DataAccessLayer -> Run_TransAction() ->: Out Param" + ex.StackTrace);
                    m_objLogFile.Error(ex.Message);
                }
            }
            finally
            {
                if (gotLock) slock.Exit();
            }
            return isSuccess;
        }
        /// <summary>
        /// Commits the shared transaction when any statement is pending and resets the counter;
        /// with nothing pending it returns true without touching the transaction. It neither clears
        /// TransactionGlobal, takes the spin lock nor raises eventTransactionCommited, so it must
        /// not overlap an ExecuteInTranscation call. The next such call keeps using the same
        /// transaction object unless its Connection reports null.
        /// </summary>
        public bool ForceCommitTranscation()
        {
            bool isSuccess = false;
            try
            {
                if (this.CurrentTranscationSize > 0)
                {
                    this.TransactionGlobal.Commit();
                    this.CurrentTranscationSize = 0;
                }
                isSuccess = true;
            }
            catch (Exception ex)
            {
                isSuccess = false;
                m_objLogFile.Error(" DataAccessLayer -> ForceCommitTranscation() ->: Out Param" + ex.StackTrace);
                m_objLogFile.Error(ex.Message);
            }
            return isSuccess;

        }
        /// <summary>
        /// Closes and disposes the cached connection, then clears the field so that the next
        /// ExecuteInTranscation builds a new one. TransactionGlobal and the counter are left as
        /// they are, and pending statements are not committed here; call ForceCommitTranscation
        /// first to keep them.
        /// </summary>
        public void CloseConnection()
        {
            try
            {
                if (this.mConnection != null && this.mConnection.State == ConnectionState.Open)
                {
                    this.mConnection.Close();
                    this.mConnection.Dispose();
                }
                // Also runs for a connection that was already closed, so the field is cleared in
                // either case.
                if (this.mConnection != null)
                {
                    this.mConnection.Dispose();
                    this.mConnection = null;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer -> CloseConnection ->  " +
                       ex.StackTrace + System.Environment.NewLine + ex.Message);
            }            
        }

        #region "Constructor/Destructor"
        /// <summary>
        /// Only stores the settings; no connection is opened until a method needs one.
        /// </summary>
        public DataAccessLayer(string ConnectString, StoreType Database)
        {  
            m_ConnectionString = null;
            m_ConnectionString = ConnectString;
            m_DatabaseType = Database;
        }
        /// <summary>
        /// Leaves DatabaseType at SQLite and ConnectionString null. Set the property, or call
        /// createDatabase with SQLite, before executing anything.
        /// </summary>
        public DataAccessLayer()
        {          
            m_ConnectionString = null;
        }
        #endregion
        #region "Connection and Cmd Objects"

        /// <summary>
        /// Returns a new, unopened connection of the provider class for m_DatabaseType on every
        /// call; the caller owns it and must open and dispose it. A type outside the four enum
        /// members returns null, and the caller's next Open call throws into the caller's own catch
        /// block.
        /// </summary>
        private IDbConnection getConnection()
        {
            try
            {
                IDbConnection objConn = null;
                switch (m_DatabaseType)
                {
                    case StoreType.SqlServer:
                        objConn = new System.Data.SqlClient.SqlConnection(m_ConnectionString);
                        break;
                    case StoreType.SQLite:
                        objConn = new Finisar.SQLite.SQLiteConnection(m_ConnectionString);
                        break;
                    case StoreType.Oracle:
                        objConn = new System.Data.OracleClient.OracleConnection(m_ConnectionString);
                        break;
                    case StoreType.MSAccess:
                        objConn = new System.Data.OleDb.OleDbConnection(m_ConnectionString);
                        break;
                }
                return objConn;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer    ->  getConnection    ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds a provider parameter for one name and value. Only the SQLite case applies
        /// p_objType; the other providers use the name-and-value constructor and infer the type
        /// from the value.
        /// </summary>
        private IDataParameter getParameter(string Name, object value, DbType p_objType)
        {
            try
            {
                IDataParameter objParam = null;
                switch (m_DatabaseType)
                {
                    case StoreType.SqlServer:
                        objParam = new System.Data.SqlClient.SqlParameter(Name, value);
                        break;
                    case StoreType.SQLite:
                        objParam = new Finisar.SQLite.SQLiteParameter(Name, p_objType);
                        objParam.Value = value;
                        break;
                    case StoreType.Oracle:
                        objParam = new System.Data.OracleClient.OracleParameter(Name, value);
                        break;
                    case StoreType.MSAccess:
                        objParam = new System.Data.OleDb.OleDbParameter(Name, value);
                        break;
                }
                return objParam;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer    ->  getConnection    ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
                return null;
            }
        }
        
        /// <summary>
        /// The connection is cast to the class that matches m_DatabaseType. A connection from
        /// another provider therefore throws InvalidCastException, which is logged and turned into
        /// null.
        /// </summary>
        private IDbCommand getCommand(string CmdText, IDbConnection Connection)
        {
            try
            {
                IDbCommand objCmd = null;
                switch (m_DatabaseType)
                {
                    case StoreType.SqlServer:
                        objCmd = new System.Data.SqlClient.SqlCommand(CmdText, (System.Data.SqlClient.SqlConnection)Connection);
                        break;
                    case StoreType.SQLite:
                        objCmd = new Finisar.SQLite.SQLiteCommand(CmdText, (Finisar.SQLite.SQLiteConnection)Connection);
                        break;
                    case StoreType.Oracle:
                        objCmd = new System.Data.OracleClient.OracleCommand(CmdText, (System.Data.OracleClient.OracleConnection)Connection);
                        break;
                    case StoreType.MSAccess:
                        objCmd = new System.Data.OleDb.OleDbCommand(CmdText, (System.Data.OleDb.OleDbConnection)Connection);
                        break;
                }
                return objCmd;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer -> getCommand()->  " +
                       ex.StackTrace + System.Environment.NewLine + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Wraps a command in the matching data adapter. The command must come from getCommand for
        /// the same store type, or the cast fails and null is returned.
        /// </summary>
        private IDataAdapter getDataAdapter(IDbCommand command)
        {
            try
            {
                IDataAdapter objDa = null;
                switch (m_DatabaseType)
                {
                    case StoreType.SqlServer:
                        objDa = new System.Data.SqlClient.SqlDataAdapter((System.Data.SqlClient.SqlCommand)command);
                        break;
                    case StoreType.SQLite:
                        objDa = new Finisar.SQLite.SQLiteDataAdapter((Finisar.SQLite.SQLiteCommand)command);
                        break;
                    case StoreType.Oracle:
                        objDa = new System.Data.OracleClient.OracleDataAdapter((System.Data.OracleClient.OracleCommand)command);
                        break;
                    case StoreType.MSAccess:
                        objDa = new System.Data.OleDb.OleDbDataAdapter((System.Data.OleDb.OleDbCommand)command);
                        break;
                }
                return objDa;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer    ->  getDataAdapter    ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
                return null;
            }
        }

        #endregion

        #region "Create"

        /// <summary>
        /// Joins the column definitions with commas and wraps the upper-cased table name in
        /// brackets. Example: ("mails", ["Id INTEGER", "Subject TEXT"]) gives "CREATE TABLE
        /// [MAILS](Id INTEGER,Subject TEXT)". Each ArrayList entry is turned into text by
        /// concatenation, so it must already be a full definition with name and type. An empty list
        /// yields "CREATE TABLE [MAILS]()".
        /// </summary>
        public StringBuilder PrepareCreateTableQuery(string tableName, ArrayList columnInfo)
        {
            StringBuilder sbCommand = new StringBuilder();
            string columnData = string.Empty;
            try
            {
                for (int i = 0; i < columnInfo.Count; i++)
                {
                    if (i != 0)
                        columnData += "," + columnInfo[i];
                    else
                        columnData += columnInfo[i];
                }
                sbCommand.Append("CREATE TABLE [" + tableName.ToUpper() + "](" + columnData + ")");
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer -> PrepareCreateTableQuery() ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return sbCommand;
        }

        /// <summary>
        /// Produces the same text as PrepareCreateTableQuery with IF NOT EXISTS added, so running
        /// it against an existing table is not an error. The statement starts with "CREATE ", so
        /// ExecuteQuery reports success in both cases.
        /// </summary>
        public StringBuilder PrepareCreateTableQuery_ifnotPresent(string tableName, ArrayList columnInfo)
        {
            StringBuilder sbCommand = new StringBuilder();
            string columnData = string.Empty;
            try
            {
                for (int i = 0; i < columnInfo.Count; i++)
                {
                    if (i != 0)
                        columnData += "," + columnInfo[i];
                    else
                        columnData += columnInfo[i];
                }
                sbCommand.Append("CREATE TABLE IF NOT EXISTS ["+ tableName.ToUpper() + "](" + columnData + ")");
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer -> PrepareCreateTableQuery() ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return sbCommand;
        }
        #region Create Database

        /// <summary>
        /// Returns a connection string based on the file path and the database engine you are using.
        /// </summary>
        /// <param name="FilePath">Path to your Database file</param>
        /// <param name="PassWord">Database password (used for MS Access)</param>
        /// <param name="_StoreType">ENUM representing which database you want</param>
        /// <returns></returns>
        static internal string CreateConnectionString(string FilePath,string PassWord,StoreType _StoreType)
        {
            // Builds a connection string for a file-based store. Access gets a Jet 4.0 OLE DB
            // string that carries the password. SQLite gets a string for an existing file
            // (New=false) with fixed cache, synchronous and page size options, and the password is
            // not used. SQL Server and Oracle fall to the default and get an empty string.
            string connectionString = string.Empty;
            try
            {
                switch (_StoreType)
                {
                    case StoreType.MSAccess:
                        connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FilePath
                             + ";Jet OLEDB:Database Password=" + PassWord + ";";
                        break;
                    case StoreType.SQLite:                        
                       
                        connectionString = "Data Source=" + FilePath 
                            + ";Version=3;New=false;DateTimeFormat=CurrentCulture;Cache Size=10000;Synchronous=NORMAL;Page Size= 4096";
                        break;
                    default:
                        connectionString = String.Empty;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness Class -> CreateConnectionString()");
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return connectionString;
        }
        
        /// <summary>
        /// Method to create the db file
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>

        bool createSQLitedb(string dbPath, string PassWord)
        {
            // Creates the SQLite file by opening a connection once with New=True and closing it.
            // It then stores the regular connection string from CreateConnectionString in
            // m_ConnectionString, so later calls on this instance open the new file. PassWord is
            // forwarded but ignored by the SQLite branch, and DatabaseType is not changed here.
            bool isDBfileCreated = false;
            try
            {
                
                string strConnectionSting = "Data Source=" + dbPath + ";Version=3;New=True;Compress=True;Cache Size=10000;Synchronous=NORMAL;Page Size= 4096";
                Finisar.SQLite.SQLiteConnection objNewDBConnection = new Finisar.SQLite.SQLiteConnection(strConnectionSting);
                objNewDBConnection.Open();
                if (objNewDBConnection != null)
                {
                    objNewDBConnection.Close();
                    objNewDBConnection = null;
                }
                strConnectionSting=CreateConnectionString(dbPath, PassWord, StoreType.SQLite);
                m_ConnectionString = strConnectionSting;
                isDBfileCreated = true;
                return isDBfileCreated;
            }
            catch (System.Exception ex)
            {
                m_objLogFile.Fatal("Class : StorageBusiness , Fun : createSQLitedb");
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Creates an empty Access file through the ADOX Catalog with the given password. Unlike
        /// createSQLitedb, it does not set m_ConnectionString, so the caller must set
        /// ConnectionString, for example from CreateConnectionString, before using the file.
        /// Returns false when Create throws.
        /// </summary>
        bool CreateAccessDatabase(string p_strDatabasePath, string DBPassword)
        {
            bool isCreated = true;
            try
            {
                Catalog objCatalog = new Catalog();
                objCatalog.Create("Provider=Microsoft.Jet.OLEDB.4.0;" +
                    "Data Source=" + p_strDatabasePath + ";Jet OLEDB:Database Password=" + DBPassword + ";" +
                    "Jet OLEDB:Engine Type  =   5");
                m_objLogFile.Debug("Class : DatabaseAccessLayer , Fun : CreateDataBase , Msg : DataBase created successfully");
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer    ->  CreateDatabase    ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
                isCreated = false;
            }
            return isCreated;
        }

        /// <summary>
        /// Dispatches on storeType without changing DatabaseType. SQL Server and Oracle do nothing
        /// and return false. SQLite also updates this instance's ConnectionString; Access does not.
        /// </summary>
        public bool createDatabase(string p_sDbPath, string PassWord, StoreType storeType)
        {
            bool isDBfileCreated = false;
            try
            {
                switch (storeType)
                {
                    case StoreType.SQLite:
                        isDBfileCreated = createSQLitedb(p_sDbPath, PassWord);
                        break;
                    case StoreType.SqlServer:
                        break;
                    case StoreType.Oracle:
                        break;
                    case StoreType.MSAccess:
                        isDBfileCreated = CreateAccessDatabase(p_sDbPath, PassWord);
                        // Returning here gives the same result as breaking out to the final
                        // return.
                        return isDBfileCreated;
                }
            }
            catch (System.Exception ex)
            {
                m_objLogFile.Fatal("Class : StorageBusiness , Fun : createSQLitedb");
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return isDBfileCreated;
        }
        #endregion
        /// <summary>
        /// This method will create a table based on the name and columns that you send it.
        /// </summary>
        /// <param name="tableName">name of the table you want created</param>
        /// <param name="columnInfo">ArrayList containing the column definitions</param>
        public bool CreateTable(string tableName, ArrayList columnInfo)
        {
            // Runs through the retrying ExecuteQuery. Success here relies on ExecuteQuery treating
            // any text that starts with "CREATE " as executed, whatever row count the provider
            // returns.
            bool blnStatus = false;
            try
            {
                StringBuilder sbCommand = PrepareCreateTableQuery(tableName, columnInfo);
                blnStatus = ExecuteQuery(sbCommand);
                sbCommand = null;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer -> CreateTable() :" +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return blnStatus;
        }
        public bool CreateTable_ifNotPresent(string tableName, ArrayList columnInfo)
        {
            // Returns true both when the table is created and when it already exists, since the IF
            // NOT EXISTS statement runs without error in either case.
            bool blnStatus = false;
            try
            {
                StringBuilder sbCommand = PrepareCreateTableQuery_ifnotPresent(tableName, columnInfo);
                blnStatus = ExecuteQuery(sbCommand);
                sbCommand = null;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer -> CreateTable() :" +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return blnStatus;
        }

        #endregion
        #region Insert
        /// <summary>
        /// Inserts a new record in to the table.
        /// </summary>
        /// <param name="tableName">name of the table you want to insert values in </param>
        /// <param name="fields">array of fields that you are inserting into</param>
        /// <param name="data">Array of data to be inserted</param>
        public bool CreateRecord(string tableName, string[] fields, string[] data)
        {
            // Inserts one row through the retrying ExecuteQuery and returns true when at least one
            // row was affected. If PrepareInsertQuery fails, it returns an empty builder, and the
            // empty statement then ends as false.
            bool blnStatus = false;
            try
            {
                StringBuilder sbCommand = PrepareInsertQuery(tableName, fields, data);
                blnStatus = ExecuteQuery(sbCommand);
                sbCommand = null;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer    ->  CreateRecord    ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return blnStatus;
        }

        /// <summary>
        /// Pairs fields[i] with data[i], skipping null field names together with their values.
        /// Values that int.TryParse accepts are written bare, except multi-character ones starting
        /// with 0, which stay quoted to keep their zeros: "42" gives 42, "0" gives 0, "007" gives
        /// '007'. Everything else, including decimals and numbers beyond int range, is quoted with
        /// quotes doubled and NUL characters removed. A null value becomes '' rather than SQL NULL.
        /// </summary>
        public StringBuilder PrepareInsertQuery(string tableName, string[] fields, string[] data)
        {
            StringBuilder sbCommand = new StringBuilder();
            string columnsPart = null;
            string valuesPart = null;
            int val;
            try
            {
                for (int i = 0; i < fields.Length; i++)
                {
                    if (fields[i] == null) continue;
                    columnsPart = columnsPart + "[" + fields[i] + "],";
                    if (int.TryParse(data[i], out val))
                    {
                        // The val == 0 test also catches forms such as "-0" or "+0". These parse
                        // to 0 but are longer than one character, so they are quoted.
                        if ((val == 0 || data[i].StartsWith("0")) && data[i].Length > 1 && !data[i].Contains("."))
                            valuesPart = valuesPart + "'" + data[i] + "',";
                        else
                            valuesPart = valuesPart + data[i] + ",";
                    }
                    else
                    {
                        string strData = null;
                        if (data[i] != null)
                        {
                            strData = data[i].Replace("'", "''");// Need to replace Single quote
                            strData = strData.Replace("\0", ""); //Remove the null values insert while call this function
                        }
                        valuesPart = valuesPart + "'" + strData + "' ,";
                    }
                }

                // Removes the trailing comma from both lists. Example: fields ["Id", "Name", null]
                // with data ["7", "O'Neil", "x"] give "INSERT INTO [T]([Id],[Name])
                // values(7,'O''Neil' )". If every field is null, columnsPart is still null here,
                // Substring throws, and the empty builder is returned.
                columnsPart = columnsPart.Substring(0, columnsPart.Length - 1);
                columnsPart = columnsPart + ") values(";
                valuesPart = valuesPart.Substring(0, valuesPart.Length - 1);
                sbCommand.Append("INSERT INTO [" + tableName.ToUpper() + "](");
                sbCommand.Append(columnsPart + valuesPart + ")");
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer ->  prepareInsertQuery    ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return sbCommand;
        }

        /// <summary>
        /// Inserts all rows in one statement through the retrying ExecuteQuery, and returns true
        /// when any row was affected.
        /// </summary>
        public bool CreateMultlipleRecords(string pTableName, List<string> pClmnList,
            List<List<string>> multipleValues)
        {
            bool blnStatus = false;
            StringBuilder sbCommand = null;
            try
            {
                sbCommand = PrepareMulInsertQuery(pTableName, pClmnList, multipleValues);
                blnStatus = ExecuteQuery(sbCommand);
                sbCommand = null;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer ->  CreateMultlipleRecords    ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return blnStatus;
        }

        /// <summary>
        /// Builds one INSERT with a VALUES tuple per inner list. Every value is quoted as given,
        /// with no quote doubling, so values containing a single quote must arrive already escaped.
        /// Null column names are skipped but row values are not, so each row needs exactly as many
        /// values as there are non-null columns. Example: columns [A, B] with rows [[1, x], [2, y]]
        /// give "INSERT INTO [T] ([A],[B]) values('1','x'),('2','y');". An empty row list makes
        /// TrimEnd run on null, which yields an empty builder.
        /// </summary>
        public StringBuilder PrepareMulInsertQuery(string tableName, List<string> pClmnList, List<List<string>> multipleValues)
        {
            StringBuilder sbCommand = new StringBuilder();
            string columnsPart = null;
            string valuesPart = null;
            try
            {
                for (int i = 0; i < pClmnList.Count; i++)
                {
                    if (pClmnList[i] == null)
                        continue;
                    else
                        columnsPart = columnsPart + "[" + pClmnList[i] + "],";
                }

                columnsPart = columnsPart.TrimEnd(',');
                columnsPart = columnsPart + ") values";

                for (int i = 0; i < multipleValues.Count; i++)
                {
                    valuesPart += "(";
                    for (int j = 0; j < multipleValues[i].Count; j++)
                    {
                        valuesPart = valuesPart + "'" + multipleValues[i][j] + "',";
                    }
                    valuesPart = valuesPart.TrimEnd(',');
                    valuesPart += "),";
                }
                valuesPart = valuesPart.TrimEnd(',');
                sbCommand.Append("INSERT INTO [" + tableName.ToUpper() + "] (");
                sbCommand.Append(columnsPart + valuesPart + ";");
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer ->  PrepareMulInsertQuery    ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return sbCommand;
        }

        public StringBuilder PrepareInsertQuery(string tableName, string[] fields, string[] data, List<string> p_CmdParam)
        {
            StringBuilder sbCommand = new StringBuilder();
            string columnsPart = null;
            string valuesPart = null;
            int val;
            try
            {
                for (int i = 0; i < fields.Length; i++)
                {
                    if (fields[i] == null) continue;
                    columnsPart = columnsPart + "[" + fields[i] + "],";
                    if (int.TryParse(data[i], out val))
                    {
                        if ((val == 0 || data[i].StartsWith("0")) && data[i].Length > 1 && !data[i].Contains("."))
                            valuesPart = valuesPart + "'" + data[i] + "',";
                        else
                            valuesPart = valuesPart + data[i] + ",";
                    }
                    else
                    {
                        string strData = null;
                        if (data[i] != null)
                        {
                            strData = data[i].Replace("'", "''");// Need to replace Single quote
                            strData = strData.Replace("\0", ""); //Remove the null values insert while call this function
                        }

                        // Check whether strData exists in p_CmdParam if so, then prepare the query accordingly!
                        if (p_CmdParam.Contains(strData))
                        {
                            valuesPart = valuesPart + strData + ",";
                        }
                        else
                        {
                            valuesPart = valuesPart + "'" + strData + "' ,";
                        }
                    }
                }

                columnsPart = columnsPart.Substring(0, columnsPart.Length - 1);
                columnsPart = columnsPart + ") values(";
                valuesPart = valuesPart.Substring(0, valuesPart.Length - 1);
                sbCommand.Append("INSERT INTO [" + tableName.ToUpper() + "](");
                sbCommand.Append(columnsPart + valuesPart + ")");
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer ->  prepareInsertQuery    ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return sbCommand;
        }

        #endregion
        #region Index

        /// <summary>
        /// Joins the column entries with ", ", so each entry may carry its own sort order. Example:
        /// ("T", "IX_T", ["Id DESC", "Date"], true) gives "CREATE INDEX  IF NOT EXISTS IX_T ON [T]
        /// (Id DESC, Date)". The table name keeps its case here. A null ColumnName makes
        /// string.Join throw, and the text built up to the opening parenthesis is returned.
        /// </summary>
        internal StringBuilder PrepareIndexQuery(string TableName, string p_IndexName, string[] ColumnName,bool pbool_chkIfExist=false)
        {
            StringBuilder sbCommand = null;

            try
            {
                // Example : CREATE INDEX "main"."index" ON "Table" ("id" DESC, "DateCreated" DESC);
                sbCommand = new StringBuilder();
                sbCommand.Append("CREATE INDEX ");
                if(pbool_chkIfExist)
                    sbCommand.Append(" IF NOT EXISTS ");
                sbCommand.Append(p_IndexName);
                sbCommand.Append(" ON [" + TableName + "] (");

                sbCommand.Append(string.Join(", ", ColumnName) + ")");
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("DataAccessLayer -> PrepareIndexQuery() :: " + ex.Message);
                m_objLogFile.Error("DataAccessLayer -> PrepareIndexQuery() :: " + ex.StackTrace);
            }
            return sbCommand;
        }

        #endregion
        #region "Update"
        /// <summary>
        /// Updates specified record in a table with specific condition
        /// </summary>
        /// <param name="tableName"> Specify the table name to be updated</param>
        /// <param name="fields"> Columns names to be updated</param>
        /// <param name="data"> Updated values</param>
        /// <param name="p_strWhereExpr"> </param>
        /// <returns></returns>
        public bool UpdateRecord(string tableName, string[] fields, string[] data, string p_strWhereExpr)
        {
            // Builds the UPDATE with all mode flags off and runs it through the retrying
            // ExecuteQuery. That method reports success only when at least one row changed, so a
            // WHERE that matches nothing returns false. A null builder from PrepareUpdateQuery
            // also ends as false.
            StringBuilder sbCommand = null;
            bool blnStatus = false;
            try
            {
                sbCommand = PrepareUpdateQuery(tableName, fields, data, p_strWhereExpr);
                blnStatus = ExecuteQuery(sbCommand);
                sbCommand = null;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer ->  UpdateRecord " +
                    "->  " + ex.StackTrace + System.Environment.NewLine + ex.Message + System.Environment.NewLine + sbCommand);
            }
            finally
            {
                sbCommand = null;
            }
            return blnStatus;
        }

        /// <summary>
        /// Builds an UPDATE in which the names in p_objParamProp.strParamName are written bare as
        /// placeholders. The text is stored in p_objParamProp.Query, which modifies the caller's
        /// object, and run as a one-item batch through Run_TransAction. Success means that batch
        /// committed, not that a row changed, because that path ignores affected-row counts.
        /// </summary>
        internal bool UpdateParamRecord(string tableName, string[] fields, string[] data, 
            Table_Column.ParamProperties p_objParamProp, string p_strWhereExpr)
        {
            StringBuilder sbCommand = null;
            bool blnStatus = false;
            List<Table_Column.ParamProperties> p_objList = null;
            try
            {
                sbCommand = PrepareUpdateQuery(tableName, fields, data, p_objParamProp.strParamName, p_strWhereExpr);
                p_objParamProp.Query = sbCommand.ToString();
                p_objList=new List<Table_Column.ParamProperties>();
                p_objList.Add(p_objParamProp);
                blnStatus = Run_TransAction(p_objList);
                sbCommand = null;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer -> UpdateParamRecord() ->  "
                    + ex.StackTrace + System.Environment.NewLine + ex.Message + System.Environment.NewLine + sbCommand);
            }
            return blnStatus;
        }

        #endregion
        #region "Create with Return Row Id"
        /// <summary>
        /// Inserts a new record in to the table.
        /// </summary>
        /// <param name="tableName">name of the table you want to insert values in </param>
        /// <param name="fields">array of fields that you are inserting into</param>
        /// <param name="data">Array of data to be inserted</param>
        public bool CreateRecord(string tableName, string[] fields, string[] data, out long id)
        {
            // Inserts a row and returns its new key through id, read on the same connection right
            // after the insert. id stays 0 when nothing was inserted or the statement failed.
            bool blnStatus = false;
            id = 0;
            try
            {
                StringBuilder sbCommand = PrepareInsertQuery(tableName, fields, data);
                blnStatus = ExecuteQuery(sbCommand, out id);
                sbCommand = null;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer    ->  CreateRecord    ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return blnStatus;
        }

        #endregion
        #region Data Types
        /// <summary>
        /// Retry wrapper for the worker below: for SQLite it sleeps 5 ms and tries again while the
        /// returned message contains a lock or open-failure text. The worker sets that message only
        /// on an exact match, so this loop repeats only for the two bare SQLite messages.
        /// </summary>
        public ListDictionary getDataTypes(string tableName)
        {
            string ErrorMsg = string.Empty;
            ListDictionary columnDataTypes = null;
            try
            {
                while (true)
                {
                    columnDataTypes = (getDataTypes(tableName, out ErrorMsg));
                    if (DatabaseType == StoreType.SQLite && ErrorMsg.Contains("unable to open database file"))
                    {
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne(5);
                    }
                    else if (DatabaseType == StoreType.SQLite && ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne(5);
                    }
                    else
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() +
                    " DataAccessLayer -> getDataTypes -> " + ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return columnDataTypes;
        }

        /// <summary>
        /// Maps each column of tableName to the full CLR type name of its DataColumn, such as
        /// "System.String" or "System.Int64", by filling a DataSet from a one-row select. The
        /// prepareFilter overloads switch on exactly these names. Access uses TOP 1, and every
        /// other store type uses LIMIT 1. On failure the dictionary may be empty.
        /// </summary>
        public ListDictionary getDataTypes(string tableName, out string p_ErrorMsg)
        {
            ListDictionary columnDataTypes = new ListDictionary();
            System.Data.IDbConnection objConn = null;
            System.Data.IDbCommand objCmd = null;
            System.Data.IDataAdapter objDa = null;
            System.Data.DataSet ds = new System.Data.DataSet();
            System.Data.DataTable schemaTable = null;
            string selectQuery = null;
            p_ErrorMsg = string.Empty;
            try
            {
                if (m_DatabaseType.Equals(StoreType.MSAccess))
                {
                    selectQuery = "SELECT TOP 1 * FROM [" + tableName + "]";
                }
                else
                {
                    selectQuery = "SELECT * FROM [" + tableName + "] Limit 1";
                }

                objConn = getConnection();
                objCmd = getCommand(selectQuery, objConn);
                objDa = getDataAdapter(objCmd);
                objDa.Fill(ds);
                schemaTable = ds.Tables[0];
                foreach (DataColumn column in schemaTable.Columns)
                {
                    columnDataTypes.Add(column.ColumnName, column.DataType.FullName);
                }
            }
            catch (Exception ex)
            {
                // Check connection error
                p_ErrorMsg = ex.Message;
                // ChecDatabaseLockedOrOpen overwrites p_ErrorMsg: it gets the message only when
                // that message equals one of the two SQLite texts exactly, and "" otherwise. The
                // assignment above therefore never survives. A message that merely contains the
                // lock text is logged here and not retried, unlike in the workers that test with
                // Contains.
                if (!ChecDatabaseLockedOrOpen(ex, out p_ErrorMsg))
                {
                    m_objLogFile.Error(DateTime.Now.ToString() 
                        + " DataAccessLayer -> getDataTypes [With Out message] -> " 
                        + ex.StackTrace + Environment.NewLine + ex.Message);
                }
            }
            finally
            {               
                try
                {
                    if (objConn != null)
                    {
                        if (objConn.State == ConnectionState.Open)
                        {
                            objConn.Close();
                            objConn.Dispose();
                        }
                    }
                    if (objCmd != null)
                    {
                        objCmd.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // An error while closing goes through the same check. A SQLite lock raised at
                    // close time therefore sets p_ErrorMsg and makes the wrapper read the table
                    // again.
                    ChecDatabaseLockedOrOpen(ex, out p_ErrorMsg);
                }
                
                schemaTable = null;
                selectQuery = null;
            }
            return columnDataTypes;
        }
        #endregion
        #region Filter
        /// <summary>
        /// Doubles single quotes for SQL literals, so O'Neil becomes O''Neil. Null stays null, and
        /// concatenating that null between quotes yields '', an empty literal.
        /// </summary>
        private static string EscapeQuotes(string p_strValue)
        {
            return p_strValue == null ? null : p_strValue.Replace("'", "''");
        }

        /// <summary>
        /// Helper method to join a set of filters together to form a valid WHERE clause
        /// </summary>
        /// <param name="filters">Filter[] containing the filters to join</param>
        public string prepareFilter(Filter[] filters, ListDictionary ColumnDataTypes,
           Logical_Operator p_objLogicalOpr)
        {
            // Joins the filters with the single operator p_objLogicalOpr, written as its enum
            // member name. Each filter becomes field name, operator and value; IN and NOT_IN take
            // their values from ListValue, the rest from Value.ToString(). How a single value is
            // quoted depends on the type name ColumnDataTypes holds for that field. A filter whose
            // processing throws is logged and left out, and a null array returns "".
            string p_strResult = string.Empty;
            List<string> objValues = null;
            try
            {
                if (filters == null) return string.Empty;

                foreach (Filter filter in filters)
                {
                    // Append the logical operator only if the p_strFilter has some data in it.
                    if (!string.IsNullOrEmpty(p_strResult))
                    {
                        // The separator goes before every filter that follows one which already
                        // produced text, so the result never starts with the operator.
                        p_strResult = p_strResult + " " + p_objLogicalOpr.ToString() + " ";
                    }
                    try
                    {
                        string p_strFlrCndtn = null;
                        p_strFlrCndtn = p_strFlrCndtn + filter.FieldName + " ";
                        string p_strValue = null;
                        if (filter.Operator == Operator.IN || filter.Operator == Operator.NOT_IN)
                        {
                            objValues = filter.ListValue;
                        }
                        else
                        {
                            if (filter.Value != null)
                            {
                                p_strValue = (filter.Value).ToString();
                            }
                            else
                            {
                                p_strValue = null;
                            }
                        }

                        // The operator texts carry their own spacing: EQUALTO gives "Field = ",
                        // NOTEQUALTO gives "Field <>" with no space, and LIKE gives "Field  LIKE
                        // ". Only EQUALTO and unlisted operators end in " = ", which the null
                        // check below relies on.
                        switch (filter.Operator)
                        {
                            case Operator.EQUALTO:
                                p_strFlrCndtn += "= ";
                                break;
                            case Operator.GREATERTHAN:
                                p_strFlrCndtn += "> ";
                                break;
                            case Operator.GREATERTHANEQUALTO:
                                p_strFlrCndtn += ">= ";
                                break;
                            case Operator.LESSTHAN:
                                p_strFlrCndtn += "< ";
                                break;
                            case Operator.LESSTHANEQUALTO:
                                p_strFlrCndtn += "<= ";
                                break;
                            case Operator.NOTEQUALTO:
                                p_strFlrCndtn += "<>";
                                break;
                            case Operator.LIKE:
                                p_strFlrCndtn += " LIKE ";
                                break;
                            case Operator.IN:
                                p_strFlrCndtn += " IN ";
                                break;
                            case Operator.NOT_IN:
                                p_strFlrCndtn += " NOT IN ";
                                break;
                            default:
                                p_strFlrCndtn += "= ";
                                break;
                        }
                        //Read Values for IN and NOT IN operators and prepare the separated-comma IN clause
                        if (filter.Operator == Operator.IN || filter.Operator == Operator.NOT_IN)
                        {
                            bool blnStart = true;
                            p_strValue = " (";
                            foreach (string str in objValues)
                            {
                                if (!blnStart)
                                    p_strValue += ",";
                                p_strValue = p_strValue + "'" + EscapeQuotes(str) + "'";
                                blnStart = false;
                            }
                            p_strValue += ")";
                        }

                        if (filter.Operator != Operator.IN && filter.Operator != Operator.NOT_IN)
                        {
                            // depending on the datatype from the db, different things need to happen to the value
                            // this is how we deal with it in a generic way, without nasty switch conditions
                            switch ((string)ColumnDataTypes[filter.FieldName])
                            {
                                case "System.String":
                                    // LIKE on a text column always matches anywhere in the value:
                                    // Value "ab" becomes '%ab%'. Percent and underscore inside the
                                    // value are not escaped, so they act as wildcards.
                                    if (filter.Operator == Operator.LIKE)
                                    {
                                        p_strValue = "'%" + EscapeQuotes(p_strValue) + "%'";
                                        break;
                                    }
                                    p_strValue = '\'' + EscapeQuotes(p_strValue) + '\'';

                                    break;
                                // Dates are engine-specific. On SQLite, a value starting with
                                // "strftime(" is passed through as an expression and anything else
                                // is quoted. Access wraps the value in # marks, and other stores
                                // quote it. A null Value on SQLite makes StartsWith throw and
                                // drops the filter.
                                case "System.DateTime":
                                    switch(this.DatabaseType)
                                    {
                                        case StoreType.SQLite:
                                            
                                            if(!p_strValue.StartsWith("strftime("))
                                            p_strValue = "'" + EscapeQuotes(p_strValue) + "'";
                                 
                                            break;
                                    case StoreType.MSAccess:
                                        p_strValue = "#" + p_strValue + "#";
                                        break;
                                    default:
                                        p_strValue = "'" + EscapeQuotes(p_strValue) + "'";
                                        break;
                                            
                                    }
                                    
                                    break;
                                // Int32 and Double values are written bare. Every other type name,
                                // including System.Int64, System.Decimal and System.Boolean,
                                // reaches default and is quoted.
                                case "System.Int32":
                                case "System.Double":
                                    break;
                                default:
                                    p_strValue = "'" + EscapeQuotes(p_strValue) + "'";
                                    break;
                            }
                        }

                        // avoid "= null" condition
                        if (p_strFlrCndtn.EndsWith(" = ") && p_strValue == "null")
                        {
                            p_strResult = p_strResult + p_strFlrCndtn.Replace(" = ", " Is ") + p_strValue;
                        }
                        else
                        {
                            p_strResult = p_strResult + p_strFlrCndtn + p_strValue;
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Error(System.DateTime.Now.ToString() +
                            " DataAccessLayer -> prepareFilter -> " + ex.StackTrace + System.Environment.NewLine + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter ->  " 
                    + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return p_strResult;
        }

        /// <summary>
        /// Builds conditions the same way as the three-argument overload, with two differences.
        /// When p_IsFilterConjuction is true, the separator before filter i is the Conjunction of
        /// filter i-1 instead of p_objLogicalOpr. NOT_IN has no case here, so it reads Value and is
        /// written as an equality.
        /// </summary>
        public string prepareFilter(Filter[] filters, ListDictionary ColumnDataTypes,
            Logical_Operator p_objLogicalOpr,bool p_IsFilterConjuction)
        {
            string p_strResult = string.Empty;
            List<string> objValues = null;
            try
            {
                if (filters == null) return string.Empty;

                for(int i=0;i<filters.Length;i++)
                {
                    Filter filter = filters[i];
                    // Append the logical operator only if the p_strFilter has some data in it.
                    if (!string.IsNullOrEmpty(p_strResult))
                    {
                        // Example with the flag set: filters A, B and C with Conjunction values
                        // OR, AND and anything give "A OR B AND C"; the last filter's Conjunction
                        // is never read. filters[i-1] always exists here, because the result is
                        // non-empty only after an earlier filter was appended.
                        if(!p_IsFilterConjuction)
                        p_strResult = p_strResult + " " + p_objLogicalOpr.ToString() + " ";
                        else
                            p_strResult = p_strResult + " " + filters[i-1].Conjunction.ToString() + " ";
                    }
                    try
                    {
                        string p_strFlrCndtn = null;
                        p_strFlrCndtn = p_strFlrCndtn + filter.FieldName + " ";
                        string p_strValue = null;
                        if (filter.Operator == Operator.IN)
                        {
                            objValues = filter.ListValue;
                        }
                        else
                        {
                            if (filter.Value != null)
                            {
                                p_strValue = (filter.Value).ToString();
                            }
                            else
                            {
                                p_strValue = null;
                            }
                        }

                        switch (filter.Operator)
                        {
                            case Operator.EQUALTO:
                                p_strFlrCndtn += "= ";
                                break;
                            case Operator.GREATERTHAN:
                                p_strFlrCndtn += "> ";
                                break;
                            case Operator.GREATERTHANEQUALTO:
                                p_strFlrCndtn += ">= ";
                                break;
                            case Operator.LESSTHAN:
                                p_strFlrCndtn += "< ";
                                break;
                            case Operator.LESSTHANEQUALTO:
                                p_strFlrCndtn += "<= ";
                                break;
                            case Operator.NOTEQUALTO:
                                p_strFlrCndtn += "<>";
                                break;
                            case Operator.LIKE:
                                p_strFlrCndtn += " LIKE ";
                                break;
                            case Operator.IN:
                                p_strFlrCndtn += " IN ";
                                break;
                            default:
                                p_strFlrCndtn += "= ";
                                break;
                        }
                        //Read Values for IN operator and prepare the separated-comma IN clause
                        if (filter.Operator == Operator.IN)
                        {
                            bool blnStart = true;
                            p_strValue = " (";
                            foreach (string str in objValues)
                            {
                                if (!blnStart)
                                    p_strValue += ",";
                                p_strValue = p_strValue + "'" + EscapeQuotes(str) + "'";
                                blnStart = false;
                            }
                            p_strValue += ")";
                        }

                        if (filter.Operator != Operator.IN)
                        {
                            // depending on the datatype from the db, different things need to happen to the value
                            // this is how we deal with it in a generic way, without nasty switch conditions
                            switch ((string)ColumnDataTypes[filter.FieldName])
                            {
                                case "System.String":
                                    if (filter.Operator == Operator.LIKE)
                                    {
                                        p_strValue = "'%" + EscapeQuotes(p_strValue) + "%'";
                                        break;
                                    }
                                    p_strValue = '\'' + EscapeQuotes(p_strValue) + '\'';
                                    break;
                                case "System.DateTime":
                                    switch (this.DatabaseType)
                                    {
                                        case StoreType.SQLite:

                                            if (!p_strValue.StartsWith("strftime("))
                                                p_strValue = "'" + EscapeQuotes(p_strValue) + "'";

                                            break;
                                        case StoreType.MSAccess:
                                            p_strValue = "#" + p_strValue + "#";
                                            break;
                                        default:
                                            p_strValue = "'" + EscapeQuotes(p_strValue) + "'";
                                            break;

                                    }

                                    break;
                                case "System.Int32":
                                case "System.Double":
                                    break;
                                default:
                                    p_strValue = "'" + EscapeQuotes(p_strValue) + "'";
                                    break;
                            }
                        }

                        // avoid "= null" condition
                        if (p_strFlrCndtn.EndsWith(" = ") && p_strValue == "null")
                        {
                            p_strResult = p_strResult + p_strFlrCndtn.Replace(" = ", " Is ") + p_strValue;
                        }
                        else
                        {
                            p_strResult = p_strResult + p_strFlrCndtn + p_strValue;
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
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return p_strResult;
        }
        /// <summary>
        /// Joins filters using each filter's own Conjunction as the separator placed before it, so
        /// the first filter's Conjunction is ignored: A, B (OR), C (AND) give "A OR B AND C". IN
        /// values come from Value, which must hold a List&lt;string&gt;. A null ColumnDataTypes is
        /// allowed here and quotes every value as text.
        /// </summary>
        public string prepareFilter(Filter[] filters, ListDictionary ColumnDataTypes)
        {
            string p_strResult = string.Empty;
            List<string> objValues = null;
            try
            {
                if (filters == null) return string.Empty;

                foreach (Filter filter in filters)
                {
                    // Append the logical operator only if the p_strFilter has some data in it.
                    if (!string.IsNullOrEmpty(p_strResult))
                    {
                        p_strResult = p_strResult + " " + filter.Conjunction.ToString() + " ";
                    }
                    try
                    {
                        string p_strFlrCndtn = null;
                        p_strFlrCndtn = p_strFlrCndtn + filter.FieldName + " ";
                        string p_strValue = null;
                        if (filter.Operator == Operator.IN)
                        {
                            // A Value of any other type makes the cast throw, and the filter is
                            // logged and left out.
                            objValues = (List<string>)(filter.Value);
                        }
                        else
                        {
                            if (filter.Value != null)
                            {
                                p_strValue = (filter.Value).ToString();
                            }
                            else
                            {
                                p_strValue = null;
                            }
                        }

                        switch (filter.Operator)
                        {
                            case Operator.EQUALTO:
                                p_strFlrCndtn += "= ";
                                break;
                            case Operator.GREATERTHAN:
                                p_strFlrCndtn += "> ";
                                break;
                            case Operator.GREATERTHANEQUALTO:
                                p_strFlrCndtn += ">= ";
                                break;
                            case Operator.LESSTHAN:
                                p_strFlrCndtn += "< ";
                                break;
                            case Operator.LESSTHANEQUALTO:
                                p_strFlrCndtn += "<= ";
                                break;
                            case Operator.NOTEQUALTO:
                                p_strFlrCndtn += "<>";
                                break;
                            case Operator.LIKE:
                                p_strFlrCndtn += " LIKE ";
                                break;
                            case Operator.IN:
                                p_strFlrCndtn += " IN ";
                                break;
                            default:
                                p_strFlrCndtn += "= ";
                                break;
                        }
                        //Read Values for IN operator and prepare the separated-comma IN clause
                        if (filter.Operator == Operator.IN)
                        {
                            bool blnStart = true;
                            p_strValue = " (";
                            foreach (string value in objValues)
                            {
                                if (!blnStart)
                                    p_strValue += ",";
                                p_strValue = p_strValue + "'" + EscapeQuotes(value) + "'";
                                blnStart = false;
                            }
                            p_strValue += ")";
                        }
                        if (filter.Operator != Operator.IN)
                        {
                            // Without type information, every value is handled as text: LIKE gets
                            // '%...%', and everything else is quoted and escaped.
                            if (ColumnDataTypes != null)
                            {
                                // depending on the datatype from the db, different things need to happen to the value
                                // this is how we deal with it in a generic way, without nasty switch conditions
                                switch ((string)ColumnDataTypes[filter.FieldName])
                                {
                                    case "System.String":
                                        if (filter.Operator == Operator.LIKE)
                                        {
                                            p_strValue = "'%" + EscapeQuotes(p_strValue) + "%'";
                                            break;
                                        }
                                        p_strValue = '\'' + EscapeQuotes(p_strValue) + '\'';
                                        break;
                                    case "System.DateTime":
                                        switch (this.DatabaseType)
                                        {
                                            case StoreType.SQLite:

                                                // This overload checks only for the prefix
                                                // "strftime", without the parenthesis that the other
                                                // two overloads require.
                                                if (!p_strValue.StartsWith("strftime"))
                                                    p_strValue = "'" + EscapeQuotes(p_strValue) + "'";

                                                break;
                                            case StoreType.MSAccess:
                                                p_strValue = "#" + p_strValue + "#";
                                                break;
                                            default:
                                                p_strValue = "'" + EscapeQuotes(p_strValue) + "'";
                                                break;

                                        }
                                        break;
                                    case "System.Int32":
                                    case "System.Double":
                                        break;
                                    default:
                                        p_strValue = "'" + EscapeQuotes(p_strValue) + "'";
                                        break;
                                }
                            }
                            else
                            {
                                if (filter.Operator == Operator.LIKE)
                                {
                                    p_strValue = "'%" + EscapeQuotes(p_strValue) + "%'";
                                }
                                else
                                {
                                    p_strValue = '\'' + EscapeQuotes(p_strValue) + '\'';
                                }
                            }
                        }

                        // avoid "= null" condition
                        if (p_strFlrCndtn.EndsWith(" = ") && p_strValue == "null")
                        {
                            p_strResult = p_strResult + p_strFlrCndtn.Replace(" = ", " Is ") + p_strValue;
                        }
                        else
                        {
                            p_strResult = p_strResult + p_strFlrCndtn + p_strValue;
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Error(System.DateTime.Now.ToString() +
                            " DataAccessLayer -> prepareFilter -> " + ex.StackTrace + System.Environment.NewLine + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter ->  "
                    + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return p_strResult;
        }
        /// <summary>
        /// Writes each condition and then, unless it is the last array element, that filter's own
        /// Conjunction. The separator after filter i therefore comes from filter i: A (OR), B
        /// (AND), C give "A OR B AND C". This matches prepareFilter with p_IsFilterConjuction set,
        /// whereas the two-argument prepareFilter reads the Conjunction of the later filter.
        /// DateTime values are quoted on every store except Access, with no strftime pass-through.
        /// A null ColumnDataTypes drops every non-IN filter.
        /// </summary>
        public string prepare_Filter(Filter[] filters, ListDictionary ColumnDataTypes)
        {
            string strFinalFilter = string.Empty;           
            List<string> objValues = null;
            int intCounter=0;            
            try
            {                
                if (filters == null) return string.Empty;

                foreach (Filter filter in filters)
                {
                    // Counted before the try, so a filter that throws still counts, and the
                    // separator test below keeps matching array positions.
                    intCounter++;
                    try
                    {
                        string p_strFlrCndtn = String.Empty;
                        p_strFlrCndtn = p_strFlrCndtn + filter.FieldName + " ";
                        string p_strValue = null;
                        if (filter.Operator == Operator.IN)
                        {
                            objValues =(List<string>)(filter.Value);
                        }
                        else
                        {
                            if (filter.Value != null)
                            {
                                p_strValue = (filter.Value).ToString();
                            }
                            else
                            {
                                p_strValue = null;
                            }
                        }
                        switch (filter.Operator)
                        {
                            case Operator.EQUALTO:
                                p_strFlrCndtn += "= ";
                                break;
                            case Operator.GREATERTHAN:
                                p_strFlrCndtn += "> ";
                                break;
                            case Operator.GREATERTHANEQUALTO:
                                p_strFlrCndtn += ">= ";
                                break;
                            case Operator.LESSTHAN:
                                p_strFlrCndtn += "< ";
                                break;
                            case Operator.LESSTHANEQUALTO:
                                p_strFlrCndtn += "<= ";
                                break;
                            case Operator.NOTEQUALTO:
                                p_strFlrCndtn += "<>";
                                break;
                            case Operator.LIKE:
                                p_strFlrCndtn += " LIKE ";
                                break;
                            case Operator.IN:
                                p_strFlrCndtn += " IN ";
                                break;
                            default:
                                p_strFlrCndtn += "= ";
                                break;
                        }
                        //Read Values for IN operator and prepare the separated-comma IN clause
                        if (filter.Operator == Operator.IN)
                        {
                            bool blnStart = true;
                            p_strValue = " (";
                            foreach (string value in objValues)
                            {
                                if (!blnStart)
                                    p_strValue += ",";
                                p_strValue = p_strValue + "'" + EscapeQuotes(value) + "'";
                                blnStart = false;
                            }
                            p_strValue += ")";
                        }
                        if (filter.Operator != Operator.IN)
                        {
                            // depending on the datatype from the db, different things need to happen to the value
                            // this is how we deal with it in a generic way, without nasty switch conditions
                            switch ((string)ColumnDataTypes[filter.FieldName])
                            {
                                case "System.String":
                                    if (filter.Operator == Operator.LIKE)
                                    {
                                        p_strValue = "'%" + EscapeQuotes(p_strValue) + "%'";
                                        break;
                                    }

                                    p_strValue = '\'' + EscapeQuotes(p_strValue) + '\'';
                                    
                                    break;
                                case "System.DateTime":
                                    switch (this.DatabaseType)
                                    {
                                        case StoreType.MSAccess:
                                            p_strValue = "#" + p_strValue + "#";
                                            break;
                                        default:
                                            p_strValue = "'" + EscapeQuotes(p_strValue) + "'";
                                            break;

                                    }
                                    break;
                                case "System.Int32":
                                case "System.Double":
                                    break;
                                default:
                                    p_strValue = "'" + EscapeQuotes(p_strValue) + "'";
                                    break;
                            }
                        }

                        // avoid "= null" condition
                        if (p_strFlrCndtn.EndsWith(" = ") && p_strValue == "null")
                        {
                            strFinalFilter = strFinalFilter + p_strFlrCndtn.Replace(" = ", " Is ") + p_strValue;
                        }
                        else
                        {
                            strFinalFilter = strFinalFilter + p_strFlrCndtn + p_strValue;
                        }
                        // Append the logical operator only if the current iteration is not the last iteration.
                        if (intCounter != filters.Length)
                        {
                            strFinalFilter = strFinalFilter + " " + filter.Conjunction.ToString() + " ";
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Error(DateTime.Now.ToString() +
                            " DataAccessLayer -> prepareFilter -> " + ex.StackTrace + Environment.NewLine + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter ->  "
                    + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return strFinalFilter;
        }

        /// <summary>
        /// To construct the 'IN' clause where values are not given in filter
        /// but there is a list of values are given in p_objFilters as parameter 
        /// </summary>
        /// <param name="p_objFilters">List object contains values to be used as filter</param>
        /// <param name="p_ColumnName">Columns name</param>
        /// <returns></returns>
        public string prepareFilter(List<string> p_objFilters, string p_ColumnName)
        {
            // Builds a single IN condition from a plain list: ("Folder", ["x", "y'z"]) gives
            // "Folder IN ('x','y''z')". Each value is quoted and escaped, and a null element
            // becomes ''. A null or empty list returns "", so the caller can leave the condition
            // out.
            string p_strResult = string.Empty;
            try
            {
                if (p_objFilters == null || p_objFilters.Count == 0)
                {
                    return string.Empty;
                }

                p_strResult = p_ColumnName + " IN (";

                foreach (string tmpValue in p_objFilters)
                {
                    if (!string.IsNullOrEmpty(p_strResult))
                    {
                        p_strResult = p_strResult + "'" + EscapeQuotes(tmpValue) + "',";
                    }
                }
                //Remove extra 'comma', (,)
                p_strResult = p_strResult.TrimEnd(',');
                // Only the final comma is removed, since every value before it ends in a closing
                // quote.
                p_strResult += ")";

            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter [InClause] ->  " + 
                    ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return p_strResult;
        }

        /// <summary>
        /// Prepare Filter with Like Option
        /// </summary>
        /// <param name="filters">Filter[] containing the filters to join</param>
        public string prepareFilter(Filter[] filters, Logical_Operator p_objLogicalOpr, Like_Placeholder p_objPlaceHold)
        {
            // Makes a LIKE condition for every filter, regardless of its Operator, and joins the
            // conditions with p_objLogicalOpr. Value goes through Convert.ToString, so a null
            // Value becomes "" and, with BOTH, gives '%%'. Quotes are doubled, but % and _ in the
            // value are left as wildcards. Example: field Subject, Value "re:", END gives "Subject
            // LIKE 're:%'".
            string p_strResult = String.Empty;
            try
            {
                if (filters == null) return string.Empty;

                foreach (Filter filter in filters)
                {
                    // Append the logical operator only if the p_strFilter has some data in it.
                    if (!string.IsNullOrEmpty(p_strResult))
                    {
                        p_strResult = p_strResult + " " + p_objLogicalOpr.ToString() + " ";
                    }
                    try
                    {
                        string p_likeClndtn = String.Empty;
                        p_likeClndtn = p_likeClndtn + filter.FieldName + " ";
                        string p_ValueData = Convert.ToString(filter.Value);// This is the value used for "Like" Condition
                        p_likeClndtn += " LIKE ";
                        p_ValueData = p_ValueData.Replace("'", "''");// Need to replace Single quote

                        // A placeholder value outside the four cases leaves the value unquoted.
                        switch (p_objPlaceHold)
                        {
                            case Like_Placeholder.BOTH:
                                p_ValueData = "'%" + p_ValueData + "%'";
                                break;
                            case Like_Placeholder.END:
                                p_ValueData = "'" + p_ValueData + "%'";
                                break;
                            case Like_Placeholder.START:
                                p_ValueData = "'%" + p_ValueData + "'";
                                break;
                            case Like_Placeholder.NONE:
                                p_ValueData = "'" + p_ValueData + "'";
                                break;
                        }

                        /* 
                         * Result will be like  
                         *      [Column Name] Like '%value%' (or)
                         *      [Column Name] Like '%value' (or)
                         *      [Column Name] Like 'value%'.
                         */
                        p_strResult = p_strResult + p_likeClndtn + p_ValueData;
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter [Like Filter] -> "
                            + ex.StackTrace + Environment.NewLine + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter [Like Filter] ->  " 
                    + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return p_strResult;
        }

        #endregion
        #region "Execute"

        /// <summary>
        /// Runs one non-query statement on a fresh connection and closes it. Success means
        /// ExecuteNonQuery reported at least one affected row, or the text starts with "CREATE "
        /// (case-sensitive, no leading space). Any other statement that affects no rows, such as an
        /// UPDATE matching nothing, returns false even though it ran. Errors are returned through
        /// p_ErrorMsg.
        /// </summary>
        private bool ExecuteQuery(StringBuilder query, out string p_ErrorMsg)
        {
            System.Data.IDbConnection objConn = null;
            System.Data.IDbCommand objCmd = null;
            bool blnIsExecuted = false;
            p_ErrorMsg = string.Empty;
            try
            {
                
                objConn = getConnection();
                objCmd = getCommand(query.ToString(), objConn);
                objConn.Open();
                if (objCmd.ExecuteNonQuery() > 0 || query.ToString().StartsWith("CREATE ")) blnIsExecuted = true;
                else blnIsExecuted = false;
            }
            catch (Exception ex)
            {
                p_ErrorMsg = ex.Message;
                // SQLite lock and open failures are returned silently so that the public
                // ExecuteQuery can retry. Other errors are logged together with the query text.
                if (DatabaseType == StoreType.SQLite && (ex.Message.Contains("unable to open database file") ||
                        ex.Message.Contains("database is locked")))
                {
                    blnIsExecuted = false;
                }
                else
                {
                    blnIsExecuted = false;
                    m_objLogFile.Error(" DataAccessLayer -> ExecuteQuery() [StringBuilder query, out string p_ErrorMsg]: " +
                        ex.StackTrace);
                    m_objLogFile.Error(ex.Message + System.Environment.NewLine + query);
                }
            }
            finally
            {
                // Cleanup errors go through ChecDatabaseLockedOrOpen, which replaces p_ErrorMsg. A
                // lock reported while closing therefore also leads the wrapper to run the
                // statement again.
                try
                {
                    if (objConn != null)
                    {
                        if (objConn.State == ConnectionState.Open)
                        {
                            objConn.Close();
                            objConn.Dispose();
                            objConn = null;
                        }
                    }

                    if (objCmd != null)
                    {
                        objCmd.Dispose();
                        objCmd = null;
                    }
                }
                catch (Exception ex)
                {
                    ChecDatabaseLockedOrOpen(ex, out p_ErrorMsg);
                }
            }
            return blnIsExecuted;
        }

        /// <summary>
        /// Public entry for statements without a result set. It retries the worker every 5 ms,
        /// without limit, while SQLite reports a lock or an open failure, and returns the result of
        /// the last attempt.
        /// </summary>
        public bool ExecuteQuery(StringBuilder query)
        {
            string ErrorMsg = string.Empty;
            bool blnIsExecuted = false;
            try
            {
                while (true)
                {
                    blnIsExecuted = ExecuteQuery(query, out ErrorMsg);
                    if (DatabaseType == StoreType.SQLite && ErrorMsg.Contains("unable to open database file"))
                    {
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne(5);
                    }
                    else if (DatabaseType == StoreType.SQLite && ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne(5);
                    }
                    else
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> ExecuteQuery() : " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + System.Environment.NewLine + query);
            }
            return blnIsExecuted;
        }

        /// <summary>
        /// Works like the worker above, but after an insert that affected rows it reuses the same
        /// command and open connection to read the new key. Convert.ToInt64 turns a null result
        /// into 0, while a DBNull result throws, and the call is then reported as failed.
        /// Statements that affect no rows leave id at 0.
        /// </summary>
        private bool ExecuteQuery(StringBuilder query, out long id, out string p_ErrorMsg)
        {
            System.Data.IDbConnection objConn = null;
            System.Data.IDbCommand objCmd = null;
            bool blnIsExecuted = false;
            id = 0;
            p_ErrorMsg = string.Empty;
            try
            {
                objConn = getConnection();
                objCmd = getCommand(query.ToString(), objConn);
                objConn.Open();
                if (objCmd.ExecuteNonQuery() > 0)
                {
                    // The last-id query has to run on the same connection, because both
                    // last_insert_rowid() and @@Identity report the last insert made on the
                    // current connection.
                    objCmd.CommandText = GetLastRowIDQuery_ViaConn(objConn.GetType());
                    id = Convert.ToInt64(objCmd.ExecuteScalar());
                    blnIsExecuted = true;
                }
                else
                    blnIsExecuted = false;
            }
            catch (Exception ex)
            {
                p_ErrorMsg = ex.Message;
                if (DatabaseType == StoreType.SQLite && (ex.Message.Contains("unable to open database file") 
                    || ex.Message.Contains("database is locked")))
                {
                    blnIsExecuted = false;
                }
                else
                {
                    m_objLogFile.Error(" DataAccessLayer -> ExecuteQuery() [Execute and out Row Id] -> " + ex.StackTrace);
                    m_objLogFile.Error(ex.Message + System.Environment.NewLine + query);
                    blnIsExecuted = false;
                }
            }
            finally
            {
               try
                {
                    if (objConn != null)
                    {
                        if (objConn.State == ConnectionState.Open)
                        {
                            objConn.Close();
                            objConn.Dispose();
                            objConn = null;
                        }
                    }

                    if (objCmd != null)
                    {
                        objCmd.Dispose();
                        objCmd = null;
                    }
                }
                catch (Exception ex)
                {
                    ChecDatabaseLockedOrOpen(ex, out p_ErrorMsg);
                }
            }
            return blnIsExecuted;
        }

        /// <summary>
        /// Retrying wrapper for the id-returning insert; id holds the value from the final attempt.
        /// </summary>
        public bool ExecuteQuery(StringBuilder query, out long id)
        {
            string ErrorMsg = string.Empty;
            bool blnIsExecuted = false;
            id = 0;
            try
            {
                while (true)
                {
                    blnIsExecuted = ExecuteQuery(query, out id, out ErrorMsg);
                    if (DatabaseType == StoreType.SQLite && ErrorMsg.Contains("unable to open database file"))
                    {
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne(5);
                    }
                    else if (DatabaseType == StoreType.SQLite && ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne(5);
                    }
                    else
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> ExecuteQuery() [StringBuilder query, out int id] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + System.Environment.NewLine + query);
                blnIsExecuted = false;
            }
            return blnIsExecuted;
        }

        /// <summary>
        /// Opens a fresh connection, fills a new DataSet with the query results, and closes the
        /// connection. A SQLite lock or open failure returns null with p_ErrorMsg set, for the
        /// wrapper to retry. Other errors are logged, and whatever dataSet holds is returned: null
        /// if the failure came before it was created, otherwise possibly a DataSet with no tables.
        /// </summary>
        private DataSet ExecuteRead(StringBuilder selectQuery, out string p_ErrorMsg)
        {
            DataSet dataSet = null;
            System.Data.IDbConnection objConn = null;
            System.Data.IDataAdapter objDa = null;
            System.Data.IDbCommand objCmd = null;
            p_ErrorMsg = string.Empty;
            try
            {
                objConn = getConnection();
                objConn.Open();
                objCmd = getCommand(selectQuery.ToString(), objConn);
                objDa = getDataAdapter(objCmd);
                dataSet = new DataSet();
                objDa.Fill(dataSet);
            }
            catch (Exception ex)
            {
                p_ErrorMsg = ex.Message;
                if (DatabaseType == StoreType.SQLite && (ex.Message.Contains("unable to open database file") 
                    || ex.Message.Contains("database is locked")))
                {
                    // The finally block still runs before this return, so the connection is closed
                    // either way.
                    return null;
                }
                else
                {
                    m_objLogFile.Error(" DataAccessLayer -> ExecuteRead : [StringBuilder selectQuery, out string p_ErrorMsg] -> " + ex.StackTrace);
                    m_objLogFile.Error(ex.Message + System.Environment.NewLine + selectQuery);
                }
            }
            finally
            {
                try
                {
                    if (objConn != null)
                    {
                        if (objConn.State == ConnectionState.Open)
                        {
                            objConn.Close();
                            objConn.Dispose();
                            objConn = null;
                        }
                    }
                    if (objCmd != null)
                    {
                        objCmd.Dispose();
                        objCmd = null;
                    }
                }
                catch (Exception ex)
                {
                    ChecDatabaseLockedOrOpen(ex, out p_ErrorMsg);
                }
            }
            return dataSet;
        }

        /// <summary>
        /// Retries every 5 ms on a SQLite lock and every 10 ms on an open failure. After other
        /// errors the caller gets null or a DataSet that may hold no tables, so check both before
        /// reading Tables[0].
        /// </summary>
        public DataSet ExecuteRead(StringBuilder selectQuery)
        {
            string ErrorMsg = string.Empty;
            DataSet ds = null;
            try
            {
                while (true)
                {
                    ds = (ExecuteRead(selectQuery, out ErrorMsg));
                    if (DatabaseType == StoreType.SQLite && ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne(5);
                    }
                    else if (DatabaseType == StoreType.SQLite && ErrorMsg.Contains("unable to open database file"))
                    {
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne(10);
                    }
                    else
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> ExecuteRead : [StringBuilder selectQuery] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message);
            }
            return ds;
        }

        /// <summary>
        /// Executes the query and returns a single-row data reader
        /// </summary>
        private object ExecuteReader(StringBuilder selectQuery, out string p_ErrorMsg)
        {
            // Returns an open data reader, typed as object, with a single-row hint.
            // CommandBehavior.CloseConnection ties the connection to the reader, so the caller
            // must cast it to IDataReader and close or dispose it to release the connection. On a
            // SQLite lock or open failure, null is returned with p_ErrorMsg set.
            System.Data.IDbConnection objConn = null;
            System.Data.IDbCommand objCmd = null;
            p_ErrorMsg = string.Empty;
            object Value=null;
            try
            {
                objConn = getConnection();
                objConn.Open();
                objCmd = getCommand(selectQuery.ToString(), objConn);
                Value = objCmd.ExecuteReader(CommandBehavior.SingleRow | CommandBehavior.CloseConnection);
                // Clearing the local hands the connection over to the reader. The finally block
                // below then skips closing it; closing it would leave the returned reader unable
                // to read.
                objConn = null;

            }
            catch (Exception ex)
            {
                p_ErrorMsg = ex.Message;
                if (DatabaseType == StoreType.SQLite && (ex.Message.Contains("unable to open database file") 
                    || ex.Message.Contains("database is locked")))
                {
                    return null;
                }
                else
                {
                    m_objLogFile.Error(" DataAccessLayer -> ExecuteReader : [StringBuilder selectQuery, out string p_ErrorMsg] -> " + ex.StackTrace);
                    m_objLogFile.Error(ex.Message + System.Environment.NewLine + selectQuery);
                }
            }
            finally
            {
                try
                {
                    if (objConn != null)
                    {
                        if (objConn.State == ConnectionState.Open)
                        {
                            objConn.Close();
                            objConn.Dispose();
                            objConn = null;
                        }
                    }
                    if (objCmd != null)
                    {
                        objCmd.Dispose();
                        objCmd = null;
                    }
                }
                catch (Exception ex)
                {
                    ChecDatabaseLockedOrOpen(ex, out p_ErrorMsg);
                }
            }
            return Value;
        }

        /// <summary>
        /// Retries every 5 ms on a SQLite lock and every 10 ms on an open failure. A returned
        /// reader that is not null belongs to the caller.
        /// </summary>
        public object ExecuteReader(StringBuilder selectQuery)
        {
            string ErrorMsg = string.Empty;
            object Value=null;
            try
            {
                while (true)
                {
                    Value= ExecuteReader(selectQuery, out ErrorMsg);
                    if (DatabaseType == StoreType.SQLite && ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne(5);
                    }
                    else if (DatabaseType == StoreType.SQLite && ErrorMsg.Contains("unable to open database file"))
                    {
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne(10);
                    }
                    else
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> ExecuteReader : [StringBuilder selectQuery] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message);
            }
            return Value;
        }

        /// <summary>
        /// Returns the first column of the first row in p_obj. Success means the provider returned
        /// something other than null. No rows gives null and false, while a row whose value is SQL
        /// NULL gives DBNull.Value and true, so callers should check for DBNull as well.
        /// </summary>
        private bool ExecuteScalar(StringBuilder selectQuery, out object p_obj, out string p_ErrorMsg)
        {
            System.Data.IDbConnection objConn = null;
            System.Data.IDbCommand objCmd = null;
            bool p_blnIsSuccess = false;
            p_obj = null;
            p_ErrorMsg = string.Empty;
            try
            {
                objConn = getConnection();
                objConn.Open();
                objCmd = getCommand(selectQuery.ToString(), objConn);
                p_obj = objCmd.ExecuteScalar();
                if (p_obj != null)
                    p_blnIsSuccess = true;
            }
            catch (Exception ex)
            {
                p_ErrorMsg = ex.Message;
                if (DatabaseType == StoreType.SQLite && (ex.Message.Contains("unable to open database file") ||
                    ex.Message.Contains("database is locked")))
                {
                    p_blnIsSuccess = false;
                }
                else
                {
                    p_blnIsSuccess = false;
                    m_objLogFile.Error(" DataAccessLayer -> ExecuteScalar() [Read Single Value out errormsg] -> " + ex.StackTrace);
                    m_objLogFile.Error(ex.Message + System.Environment.NewLine + selectQuery);
                }
            }
            finally
            {
                
                try
                {
                    if (objConn != null)
                    {
                        if (objConn.State == ConnectionState.Open)
                        {
                            objConn.Close();
                            objConn.Dispose();
                            objConn = null;
                        }
                    }

                    if (objCmd != null)
                    {
                        objCmd.Dispose();
                        objCmd = null;
                    }
                }
                catch (Exception ex)
                {
                    ChecDatabaseLockedOrOpen(ex, out p_ErrorMsg);
                }
            }
            return p_blnIsSuccess;
        }
        /// <summary>
        /// Retries every 5 ms on a SQLite lock and every 10 ms on an open failure; p_obj holds the
        /// value from the final attempt.
        /// </summary>
        public bool ExecuteScalar(StringBuilder selectQuery, out object p_obj)
        {
            string ErrorMsg = string.Empty;
            bool p_blnIsSuccess = false;
            p_obj = null;
            try
            {
                while (true)
                {
                    p_blnIsSuccess = ExecuteScalar(selectQuery, out p_obj, out ErrorMsg);
                    if (DatabaseType == StoreType.SQLite && ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne(5);
                    }
                    else if (DatabaseType == StoreType.SQLite && ErrorMsg.Contains("unable to open database file"))
                    {
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne(10);
                    }
                    else
                        break;
                }

            }
            catch (Exception ex)
            {
                p_blnIsSuccess = false;
                m_objLogFile.Error(" DataAccessLayer -> ExecuteScalar() [Read Single Value GoTo Loop] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + System.Environment.NewLine + selectQuery);
            }
            return p_blnIsSuccess;
        }

        /// <summary>
        /// Runs a ParamProperties statement on a fresh connection, adding one Binary-typed
        /// parameter per value from the parallel name and value arrays. Success means at least one
        /// row was affected. SQLite lock and open failures come back in p_ErrorMsg for the wrapper.
        /// </summary>
        private bool ExecuteParamQuery(Table_Column.ParamProperties p_objParam, out string p_ErrorMsg)
        {
            System.Data.IDbConnection objConn = null;
            System.Data.IDbCommand objCmd = null;
            IDataParameter paramBlob;
            bool blnIsExecuted = false;
            p_ErrorMsg = string.Empty;
            try
            {
                objConn = getConnection();
                objConn.Open();
                objCmd = objConn.CreateCommand();
                objCmd.CommandText = p_objParam.Query;
                for (int i = 0; i < p_objParam.objParamValues.Length; i++)
                {
                    paramBlob = getParameter(p_objParam.strParamName[i], p_objParam.objParamValues[i],DbType.Binary);
                    objCmd.Parameters.Add(paramBlob);
                }

                if (objCmd.ExecuteNonQuery() > 0) blnIsExecuted = true;
                else blnIsExecuted = false;

            }
            catch (Exception ex)
            {
                p_ErrorMsg = ex.Message;
                if (DatabaseType == StoreType.SQLite && (ex.Message.Contains("unable to open database file") ||
                    ex.Message.Contains("database is locked")))
                {
                    blnIsExecuted = false;
                }
                else
                {
                    blnIsExecuted = false;
                    m_objLogFile.Error(" DataAccessLayer -> ExecuteQuery() [StringBuilder query, out string p_ErrorMsg]: " +
                        ex.StackTrace);
                    m_objLogFile.Error(ex.Message + System.Environment.NewLine +
                        p_objParam.Query);
                }
            }
            finally
            {             
                try
                {
                    if (objConn != null)
                    {
                        if (objConn.State == ConnectionState.Open)
                        {
                            objConn.Close();
                            objConn.Dispose();
                            objConn = null;
                        }
                    }

                    if (objCmd != null)
                    {
                        objCmd.Dispose();
                        objCmd = null;
                    }
                }
                catch (Exception ex)
                {
                    ChecDatabaseLockedOrOpen(ex, out p_ErrorMsg);
                }
            }
            return blnIsExecuted;
        }

        /// <summary>
        /// Retries every 5 ms while SQLite reports a lock or an open failure.
        /// </summary>
        internal bool ExecuteParamQuery(Table_Column.ParamProperties p_objParamProp)
        {
            string ErrorMsg = string.Empty;
            bool blnIsExecuted = false;
            try
            {

                while (true)
                {
                    blnIsExecuted = ExecuteParamQuery(p_objParamProp, out ErrorMsg);
                    if (DatabaseType == StoreType.SQLite && ErrorMsg.Contains("unable to open database file"))
                    {
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne((5));
                    }
                    else if (DatabaseType == StoreType.SQLite && ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne(5);
                    }
                    else
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> ExecuteQuery() : " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + System.Environment.NewLine +
                    p_objParamProp.Query);
            }
            return blnIsExecuted;
        }

        private string GetLastRowIDQuery_ViaConn(Type p_objType)
        {
            string strQuery = string.Empty;
            try
            {
                switch (p_objType.Name)
                {
                    case "SQLiteConnection":
                        strQuery = "SELECT last_insert_rowid()";
                        break;
                    default:
                        strQuery = "Select @@Identity";
                        break;

                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> GetLastRowIDQuery_ViaConn -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message);
            }
            return strQuery;
        }

        /// <summary>
        /// Runs the statements in order inside one transaction on a fresh connection, then commits.
        /// A statement failing with anything other than the exact SQLite lock or open message is
        /// logged and skipped, so the commit still keeps the statements that succeeded. An exact
        /// lock message returns false before the commit, the transaction is abandoned when the
        /// connection closes, and the wrapper then reruns the whole list from the start.
        /// </summary>
        private bool Run_TransAction(List<string> p_objList, out string p_ErrorMsg)
        {
            System.Data.IDbConnection objConn = null;
            System.Data.IDbCommand objCmd = null;
            System.Data.IDbTransaction objTx = null;
            bool blnIsExecuted = false;
            p_ErrorMsg = string.Empty;
            try
            {
                objConn = getConnection();
                objConn.Open();
                objTx = objConn.BeginTransaction();
                objCmd = objConn.CreateCommand();

                for (int i = 0; i < p_objList.Count; i++)
                {
                    try
                    {
                        objCmd.CommandText = p_objList[i];
                        objCmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        // Equals is used here, while the outer catch uses Contains. A lock message
                        // with extra text inside the loop is therefore only logged, and the loop
                        // moves on.
                        if (DatabaseType == StoreType.SQLite && (ex.Message.Equals("database is locked") ||
                                       ex.Message.Equals("unable to open database file")))
                        {
                            p_ErrorMsg = ex.Message;
                            return blnIsExecuted;
                        }
                        else
                        {
                            m_objLogFile.Error(" DataAccessLayer -> Run_TransAction() :: [For Loop]-> " + ex.StackTrace);
                            m_objLogFile.Error(ex.Message);
                        }
                    }
                }
                objTx.Commit();
                blnIsExecuted = true;
            }
            catch (Exception ex)
            {
                if (DatabaseType == StoreType.SQLite && (ex.Message.Contains("unable to open database file") ||
                                   ex.Message.Contains("database is locked")))
                {
                    p_ErrorMsg = ex.Message;
                    blnIsExecuted = false;
                }
                else
                {
                    blnIsExecuted = false;
                    m_objLogFile.Error(" DataAccessLayer -> Run_TransAction() ->: Out Param" + ex.StackTrace);
                    m_objLogFile.Error(ex.Message);
                }
            }
            finally
            {
                try
                {
                    if (objConn != null)
                    {
                        if (objConn.State == ConnectionState.Open)
                        {
                            objConn.Close();
                            objConn.Dispose();
                        }
                    }

                    if (objCmd != null)
                    {
                        objCmd.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    ChecDatabaseLockedOrOpen(ex, out p_ErrorMsg);
                }
            }
            return blnIsExecuted;
        }

        /// <summary>
        /// Retries the whole batch, without limit, after 5 ms on an open failure and after 7 ms on
        /// a lock.
        /// </summary>
        internal bool Run_TransAction(List<string> p_objList)
        {
            string ErrorMsg = string.Empty;
            bool blnIsExecuted = false;
            try
            {
                while (true)
                {
                    blnIsExecuted = Run_TransAction(p_objList, out ErrorMsg);
                    if (DatabaseType == StoreType.SQLite && ErrorMsg.Contains("unable to open database file"))
                    {
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne((5));
                    }
                    else if (DatabaseType == StoreType.SQLite && ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne(7);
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
            return blnIsExecuted;
        }

        /// <summary>
        /// Same batching as the string overload, for parameterised statements. The command object
        /// is shared across the loop, so its parameters are cleared before each statement's Binary
        /// parameters are added.
        /// </summary>
        private bool Run_TransAction(List<Table_Column.ParamProperties> p_objList, out string p_ErrorMsg)
        {
            System.Data.IDbConnection objConn = null;
            System.Data.IDbCommand objCmd = null;
            System.Data.IDbTransaction objTx = null;
            IDataParameter paramBlob;
            bool blnIsExecuted = false;
            p_ErrorMsg = string.Empty;
            try
            {
                objConn = getConnection();
                objConn.Open();
                objTx = objConn.BeginTransaction();
                objCmd = objConn.CreateCommand();

                for (int i = 0; i < p_objList.Count; i++)
                {
                    try
                    {
                        Table_Column.ParamProperties objParam = p_objList[i];
                        objCmd.Parameters.Clear();
                        objCmd.CommandText = objParam.Query;
                        for (int j = 0; j < objParam.objParamValues.Length; j++)
                        {
                            paramBlob = getParameter(objParam.strParamName[j], objParam.objParamValues[j], DbType.Binary);
                            objCmd.Parameters.Add(paramBlob);
                        }
                        objCmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        if (DatabaseType == StoreType.SQLite && (ex.Message.Equals("database is locked") ||
                            ex.Message.Equals("unable to open database file")))
                        {
                            p_ErrorMsg = ex.Message;
                            return blnIsExecuted;
                        }
                        else
                        {
                            m_objLogFile.Error(" DataAccessLayer -> Run_TransAction() :: [For Loop]-> " + ex.StackTrace);
                            m_objLogFile.Error(ex.Message);
                        }
                    }
                }
                objTx.Commit();
                blnIsExecuted = true;
            }
            catch (Exception ex)
            {
                if (DatabaseType == StoreType.SQLite && (ex.Message.Contains("unable to open database file") ||
                                   ex.Message.Contains("database is locked")))
                {
                    p_ErrorMsg = ex.Message;
                    blnIsExecuted = false;
                }
                else
                {
                    blnIsExecuted = false;
                    m_objLogFile.Error("DataAccessLayer -> Run_TransAction() -> [ParamProperties] 'Out' Param" + ex.StackTrace);
                    m_objLogFile.Error(ex.Message);
                }

            }
            finally
            {
                try
                {
                    if (objConn != null)
                    {
                        if (objConn.State == ConnectionState.Open)
                        {
                            objConn.Close();
                            objConn.Dispose();
                        }
                    }

                    if (objCmd != null)
                    {
                        objCmd.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    ChecDatabaseLockedOrOpen(ex, out p_ErrorMsg);
                }
            }
            return blnIsExecuted;
        }

        /// <summary>
        /// Retries the whole batch every 5 ms while SQLite reports a lock or an open failure.
        /// </summary>
        internal bool Run_TransAction(List<Table_Column.ParamProperties> p_objList)
        {
            string ErrorMsg = string.Empty;
            bool blnIsExecuted = false;
            try
            {
                while (true)
                {
                    blnIsExecuted = Run_TransAction(p_objList, out ErrorMsg);
                    if (DatabaseType == StoreType.SQLite && ErrorMsg.Contains("unable to open database file"))
                    {
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne((5));
                    }
                    else if (DatabaseType == StoreType.SQLite && ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne(5);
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
            return blnIsExecuted;
        }
        #endregion
        #region "Update"

        /// <summary>
        /// Builds an UPDATE in one of three modes. By default every non-null field is set:
        /// int-parsable data is written bare, and anything else is quoted with quotes doubled and
        /// NUL written as the two characters \0. IsConcat appends data to the first field only, and
        /// IsReplace removes a value from the first non-null field; TagDescription extends
        /// IsReplace to the following field. Returns null when anything throws, for example on a
        /// null data value in default mode.
        /// </summary>
        public StringBuilder PrepareUpdateQuery(string tableName, string[] fields, string[] data, string p_strWhereExpr, bool IsConcat=false, bool IsReplace=false,bool TagDescription=false)
        {

            StringBuilder sbCommand = new StringBuilder(100);
            try
            {
                sbCommand.Append("UPDATE [" + tableName.ToUpper() + "] SET ");
                int num = 0;
                for (int i = 0; i < fields.Length; i++)
                {
                    if (fields[i] == null)
                        continue;
                    else
                    {
                        // Only index 0 is handled; later fields add nothing. The text is appended
                        // with the || concatenation operator, and the WHERE gains "and field NOT
                        // LIKE '%text%'" so rows already containing the text are left alone. That
                        // "and" needs a non-empty p_strWhereExpr. Example: fields [Tags], data
                        // [",x"], where "Id=1" give "UPDATE [T] SET Tags = Tags || ',x'  WHERE
                        // Id=1 and Tags NOT LIKE '%,x%'".
                        if (IsConcat)
                        {
                            if (i == 0)
                            {
                                sbCommand.Append(fields[i] + " = " + fields[i] + " || '" + data[i].Replace("'", "''").Replace("\0", "\\0") + "' ,");
                                p_strWhereExpr = p_strWhereExpr + " and " + fields[i] + " NOT LIKE '%" + EscapeQuotes(data[i]) + "%'";
                            }

                        }
                        else if (IsReplace)
                        {
                            // The first character of data is dropped and a comma put in front, and
                            // that text is removed from the column: data ",x" yields replace(
                            // Tags,',x','') and data ",x," yields replace( Tags,',x,',''). The
                            // value is not escaped, and the loop stops after this field.
                            sbCommand.Append(fields[i] + " = replace( " + fields[i] + ",'," + data[i].Substring(1) + "','') ");
                            if (TagDescription)
                            {
                                // Drops the entry ",tag::description" up to the next comma.
                                string l_strAt = "instr(" + fields[i + 1] + ",'," + data[i].Substring(1).TrimEnd(',') + "::')";
                                // Example: with fields [Tags, Desc], data [",b"] and Desc
                                // ",a::x,b::y", l_strAt is instr(Desc, ',b::') = 6. substr(Desc,
                                // 7) || ',' is "b::y,", whose first comma is at 5, so substr(Desc,
                                // 6, 5) = ",b::y" is removed, leaving ",a::x". When the tag is
                                // absent, instr gives 0, the length factor (0 > 0) is 0, an empty
                                // string is replaced, and SQLite's replace leaves the column
                                // unchanged. fields[i + 1] must exist.
                                sbCommand.Append("," + fields[i + 1] + " = replace( " + fields[i + 1] + ",substr(" + fields[i + 1] + "," + l_strAt + ",("
                                    + l_strAt + " > 0) * instr(substr(" + fields[i + 1] + "," + l_strAt + " + 1) || ',',',')),'') ");
                            }
                            break;
                        }
                        else
                        {

                            // Unlike PrepareInsertQuery, this does not protect leading zeros:
                            // "007" parses and is written bare.
                            if (int.TryParse(data[i], out num))
                            {
                                sbCommand.Append(fields[i] + " =  " + data[i] + "  ,");
                            }
                            else
                            {
                                sbCommand.Append(fields[i] + " = '" + data[i].Replace("'", "''").Replace("\0", "\\0") + "' ,");
                            }
                        }
                    }
                }

                // Drops the last character: the comma after the final assignment in default and
                // IsConcat modes, and a trailing space after IsReplace. Example: fields [Cnt,
                // Name], data ["3", "a'b"], where "Id=1" give "UPDATE [T] SET Cnt =  3  ,Name =
                // 'a''b'  WHERE Id=1".
                string query = sbCommand.ToString();
                sbCommand = new StringBuilder("");
                sbCommand.Append(query.Substring(0, query.Length - 1));
                if (!string.IsNullOrEmpty(p_strWhereExpr))
                {
                    sbCommand.Append(" WHERE ");
                    sbCommand.Append(p_strWhereExpr);
                }
                return sbCommand;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() +
                    " DataAccessLayer -> PrepareUpdateQuery -> " + ex.StackTrace + Environment.NewLine + ex.Message);
                return null;
            }

        }

        /// <summary>
        /// A function of UPDATE Query
        /// </summary>
        /// <param name="tableName"> update the tablename </param>
        /// <param name="fields"> Columns names</param>
        /// <param name="data"> Values to be updated</param>
        /// <param name="p_CmdParam"> List<string> p_CmdParam as specified - Indicate Data can be send without particular string(') inclusion</param>
        /// <param name="p_WhereExpr">Where Expression for update clause</param>
        /// <returns>Returns a Sqlcommand as a StringBuilder for update query at each and every time</returns>
        public StringBuilder PrepareUpdateQuery(string tableName, string[] fields, string[] data, List<string> p_CmdParam, string p_WhereExpr)
        {
            // Sets only fields whose data is non-empty, so this overload cannot write an empty
            // string. Int-parsable data is written bare. Data listed in p_CmdParam, compared after
            // quote doubling, is also written bare, as a placeholder or expression. The rest is
            // quoted with NUL written as \0. On an exception it returns the builder as built so
            // far, rather than null.
            StringBuilder sbCmd = new StringBuilder();
            int num = 0;
            try
            {
                sbCmd.Append("UPDATE [" + tableName.ToUpper() + "] SET ");
                for (int i = 0; i < fields.Length; i++)
                {
                    // Skip fields that are null and fields whose data is null or empty.
                    if (fields[i] == null) continue;
                    
                    if (string.IsNullOrEmpty(data[i])) continue;
                        
                    else
                    {
                        //"if" and "else" condition implemented to handle integer data without single quote and with single quote for string values
                        if (int.TryParse(data[i], out num))
                        {
                            sbCmd.Append(fields[i] + " =  " + data[i] + "  ,");
                        }
                        else
                        {
                            string strData = null;
                            if (data[i] != null)
                            {
                                strData = data[i].Replace("'", "''");// Need to replace Single quote
                            }

                            // Check whether strData exists in p_CmdParam if so, then prepare the query accordingly!
                            // Else enclose the quote and proceed as usual.
                            if (p_CmdParam.Contains(strData))
                            {
                                sbCmd.Append(fields[i] + " =  " + strData + "  ,");
                            }
                            else
                            {
                                sbCmd.Append(fields[i] + " = '" + strData.Replace("\0", "\\0") + "' ,");
                            }
                        }
                    }
                }

                string query = sbCmd.ToString();
                sbCmd = new StringBuilder("");
                sbCmd.Append(query.Substring(0, query.Length - 1));
                if (!string.IsNullOrEmpty(p_WhereExpr))
                {
                    sbCmd.Append(" WHERE ");
                    sbCmd.Append(p_WhereExpr);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() +
                    " DataAccessLayer -> PrepareUpdateQuery() -> " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return sbCmd;
        }

        #endregion
        #region "Delete"

        /// <summary>
        /// Deletes the rows matching the raw condition in id; an empty id deletes every row in the
        /// table. Returns true only when at least one row went away, so deleting nothing returns
        /// false. Only "database is locked" is returned for retry here, not the open failure, and
        /// the cleanup in finally has no catch of its own.
        /// </summary>
        private bool DeleteRecord(string tableName, string id, out string p_ExceptionMsg)
        {
            StringBuilder sbCommand = new StringBuilder(100);
            System.Data.IDbConnection objConn = null;
            System.Data.IDbCommand objCmd = null;
            p_ExceptionMsg = string.Empty;
            try
            {
                sbCommand.Append("DELETE FROM  [" + tableName.ToUpper() + "]");
                if (!string.IsNullOrEmpty(id))
                    sbCommand.Append(" WHERE " + id);

                objConn = getConnection();
                objCmd = getCommand(sbCommand.ToString(), objConn);
                objConn.Open();
                
                if (objCmd.ExecuteNonQuery() > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                p_ExceptionMsg = ex.Message;
                if (DatabaseType == StoreType.SQLite && (ex.Message.Contains("database is locked")))
                {
                    return false;
                }
                else
                {
                    m_objLogFile.Error(" DataAccessLayer -> DeleteRecord [2] -> " + ex.ToString());
                    m_objLogFile.Error(ex.Message + System.Environment.NewLine + sbCommand);
                }
            }
            finally
            {
                if (objConn != null)
                {
                    if (objConn.State == ConnectionState.Open)
                    {
                        objConn.Close();
                        objConn.Dispose();
                        objConn = null;
                    }
                }

                if (objCmd != null)
                {
                    objCmd.Dispose();
                    objCmd = null;
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes a record from the table.
        /// </summary>
        /// <param name="tableName">name of the table</param>
        /// <param name="id">where condition of the delete</param>
        public bool DeleteRecord(string tableName, string id)
        {
            // Retries every 5 ms while SQLite reports the database locked.
            string ErrorMsg = string.Empty;
            bool blnIsSuccess = false;
            try
            {
                while (true)
                {
                    blnIsSuccess = DeleteRecord(tableName, id, out ErrorMsg);
                    if (DatabaseType == StoreType.SQLite && ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent waitEvent = new ManualResetEvent(false);
                        waitEvent.WaitOne(5);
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
            return blnIsSuccess;
        }
        #endregion
        #region "Read"
        /// <summary>
        /// Read records from table matched with "where" condition
        /// </summary>
        /// <param name="tableName"> Select FROM "TABLENAME" </param>
        /// <param name="fields">Columns to select; "*" when none are given</param>
        /// <param name="filter">Where condition</param>
        /// <returns>returns the data set based on the sql query</returns>
        public DataSet ReadRecords(string tableName, string[] fields, string filter)
        {
            // Builds the SELECT with prepareReadQuery and reads it through the retrying
            // ExecuteRead. The returned DataSet can be null.
            StringBuilder sbCommand = null;
            try
            {
                sbCommand = prepareReadQuery(tableName, fields, filter);
                return ExecuteRead(sbCommand);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> ReadRecords() [Read DtaSet] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + System.Environment.NewLine + sbCommand.ToString());
            }
            return null;
        }

        public DataSet ReadRecords(string tableName, string[] fields, string filter,
            Sort_Column p_SortColumn, int pLimit, int pOffset)
        {
            // Paged read: the filter goes into WHERE, the sort column is compared with COLLATE
            // NOCASE, and pLimit rows are returned after skipping pOffset. For example, limit 50
            // and offset 100 give rows 101 to 150 in sort order.
            StringBuilder sbCommand = null;
            try
            {
                sbCommand = prepareLimitReadQuery(tableName, fields, filter, p_SortColumn, pLimit, pOffset);
                return ExecuteRead(sbCommand);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> ReadRecords() [Read DtaSet] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + System.Environment.NewLine + sbCommand.ToString());
            }
            return null;
        }

        /// <summary>
        /// Reads and returns a single value from the specified column
        /// </summary>
        /// <param name="tableName"> Table name </param>
        /// <param name="fields">List of fields refined as : string[] FieldsData= new string[1] { "FSizeLifetime" };</param>
        /// <param name="filter"> Where condition</param>
        /// <returns>true when a value was read</returns>
        public bool ReadRecord(string tableName, string[] fields, string filter, out object p_objValue)
        {
            // Reads the first column of the first row through the retrying ExecuteScalar; with
            // several fields, only the first one's value comes back. Returns true when that value
            // is not null, which includes DBNull.
            StringBuilder sbCommand = null;
            bool p_blnIsSuccess = false;
            p_objValue = null;
            try
            {
                sbCommand = prepareReadQuery(tableName, fields, filter);
                p_blnIsSuccess = ExecuteScalar(sbCommand, out p_objValue);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> ReadRecord() [Read Single Value] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + System.Environment.NewLine + sbCommand.ToString());
            }
            return p_blnIsSuccess;
        }


        /// <summary>
        /// Returns a single-row data reader for the query
        /// </summary>
        public object ReadRecord(string tableName, string[] fields, string filter)
        {
            // Returns the reader from ExecuteReader as object. The caller must close it to release
            // its connection.
            StringBuilder sbCommand = null;
            object Value = null;
            try
            {
                sbCommand = prepareReadQuery(tableName, fields, filter);
                Value=ExecuteReader(sbCommand);
                return Value;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(" DataAccessLayer -> ReadRecord() [Read Single Row] -> " + ex.StackTrace);
                m_objLogFile.Error(ex.Message + System.Environment.NewLine + sbCommand.ToString());
            }
            return Value;
        }

        /// <summary>
        /// Builds the same SELECT as prepareReadQuery with " LIMIT n OFFSET m;" appended. The
        /// empty-name check throws before the try, so the ArgumentNullException reaches the caller
        /// instead of being logged. Example: ("t", null, "Id &gt; 5", 10, 20) gives "SELECT * FROM
        /// [T] WHERE Id &gt; 5 LIMIT 10 OFFSET 20;".
        /// </summary>
        private StringBuilder prepareLimitReadQuery(string tableName, 
            string[] fields, string filter, int pLimit, int pOffset)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                throw new ArgumentNullException("tableName");
            }

            StringBuilder sbCommand = null;
            try
            {
                sbCommand = new StringBuilder(100);
                sbCommand.Append("SELECT ");
                if (fields != null)
                {
                    if (fields.Length != 0)
                    {
                        sbCommand.Append(string.Join(",", fields));
                    }
                    else
                    {
                        sbCommand.Append("*");
                    }
                }
                else
                {
                    sbCommand.Append("*");
                }
                if (tableName != null) sbCommand.Append(" FROM [" + tableName.ToUpper() + "]");
                if (filter != null && filter != "")
                {
                    filter = filter.Trim();
                    if (filter != "")
                    {
                        // The test is case-sensitive: a filter starting with "where" in lower case
                        // gets a second WHERE in front of it. The same holds in every read and
                        // count builder below.
                        if (!filter.StartsWith("WHERE"))
                            sbCommand.Append(" WHERE " + filter);
                        else
                            sbCommand.Append(" " + filter);
                    }
                }

                sbCommand.Append(" LIMIT " + pLimit + " OFFSET " + pOffset + ";");
                return sbCommand;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer -> PrepareReadQuery ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Adds an Order by clause with COLLATE NOCASE before the limit. The clause ends with the
        /// sort order's enum member name, which must therefore be valid SQL such as ASC or DESC. A
        /// null sort column, or one with an empty name, adds no ordering.
        /// </summary>
        private StringBuilder prepareLimitReadQuery(string tableName, string[] fields,
            string filter, Sort_Column p_SortColumn, int pLimit, int pOffset)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                throw new ArgumentNullException("tableName");
            }

            StringBuilder sbCommand = null;
            try
            {
                sbCommand = new StringBuilder(100);
                sbCommand.Append("SELECT ");
                if (fields != null)
                {
                    if (fields.Length != 0)
                    {
                        sbCommand.Append(string.Join(",", fields));
                    }
                    else
                    {
                        sbCommand.Append("*");
                    }
                }
                else
                {
                    sbCommand.Append("*");
                }
                if (tableName != null) sbCommand.Append(" FROM [" + tableName.ToUpper() + "]");
                if (filter != null && filter != "")
                {
                    filter = filter.Trim();
                    if (filter != "")
                    {
                        if (!filter.StartsWith("WHERE"))
                            sbCommand.Append(" WHERE " + filter);
                        else
                            sbCommand.Append(" " + filter);
                    }
                }

                if (p_SortColumn != null)
                {
                    if (!string.IsNullOrEmpty(p_SortColumn.ColumnName))
                    {
                        sbCommand.Append(" Order by " + p_SortColumn.ColumnName + " COLLATE NOCASE " 
                            + p_SortColumn.sortorder.ToString());
                    }
                }
                sbCommand.Append(" LIMIT " + pLimit + " OFFSET " + pOffset + ";");
                return sbCommand;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer -> PrepareReadQuery ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Pages by row id instead of OFFSET. pOffset becomes a lower bound on ROWID, so it is a
        /// row id, not a count of rows to skip, and pages line up with OFFSET paging only when row
        /// ids run without gaps. Example: pOffset 101 with limit 50 returns up to 50 rows with
        /// ROWID 101 or higher. The bound is joined with AND, which binds tighter than OR, so a
        /// filter using OR needs its own parentheses.
        /// </summary>
        private StringBuilder prepareLimitReadQueryEfficient(string tableName, string[] fields,
        string filter, Sort_Column p_SortColumn, int pLimit, int pOffset)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                throw new ArgumentNullException("tableName");
            }

            StringBuilder sbCommand = null;
            try
            {
                sbCommand = new StringBuilder(100);
                sbCommand.Append("SELECT ");
                if (fields != null)
                {
                    if (fields.Length != 0)
                    {
                        sbCommand.Append(string.Join(",", fields));
                    }
                    else
                    {
                        sbCommand.Append("*");
                    }
                }
                else
                {
                    sbCommand.Append("*");
                }
                if (tableName != null) sbCommand.Append(" FROM [" + tableName.ToUpper() + "]");
                if (filter != null && filter != "")
                {
                    filter = filter.Trim();
                    // A filter made only of spaces passes the outer test but is empty after Trim,
                    // so neither the filter nor the ROWID bound is added.
                    if (filter != "")
                    {
                        if (!filter.StartsWith("WHERE"))
                            sbCommand.Append(" WHERE " + filter + " AND ROWID >= " + pOffset);
                        else
                            sbCommand.Append(" " + filter + " AND ROWID >= " + pOffset);
                    }
                }else
                    sbCommand.Append(" WHERE ROWID >= "+pOffset);

                if (p_SortColumn != null)
                {
                    if (!string.IsNullOrEmpty(p_SortColumn.ColumnName))
                    {
                        sbCommand.Append(" Order by " + p_SortColumn.ColumnName + " COLLATE NOCASE "
                            + p_SortColumn.sortorder.ToString());
                    }
                }
                sbCommand.Append(" LIMIT " + pLimit + ";");
                return sbCommand;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer -> PrepareReadQuery ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns true and copies the message when the store is SQLite and the message equals
        /// "database is locked" or "unable to open database file" exactly. Otherwise it returns
        /// false with an empty message. Callers pass their own p_ErrorMsg as the out argument, so
        /// their message is always overwritten.
        /// </summary>
        private bool ChecDatabaseLockedOrOpen(Exception p_objEx,out string p_Message)
        {
            bool p_blnResult = false;
            p_Message = string.Empty;
            try
            {
                if (DatabaseType == StoreType.SQLite && (p_objEx.Message.Equals("database is locked") ||
                         p_objEx.Message.Equals("unable to open database file")))
                {
                    p_Message = p_objEx.Message;
                    p_blnResult=true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> ChecDatabaseLockedOrOpen ->  " + ex.StackTrace + Environment.NewLine + ex.Message);
            }
            return p_blnResult;
        }
        /// <summary>
        /// Builds "SELECT cols FROM [TABLE] WHERE filter". Fields are joined with commas as given,
        /// and null or empty fields select *. Example: ("mails", ["Id", "Subject"], "Id = 3") gives
        /// "SELECT Id,Subject FROM [MAILS] WHERE Id = 3". A filter that already starts with WHERE
        /// is appended as it is. An empty table name throws ArgumentNullException to the caller.
        /// </summary>
        private StringBuilder prepareReadQuery(string tableName, string[] fields, string filter)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                throw new ArgumentNullException("tableName");
            }

            StringBuilder sbCommand = null;
            try
            {
                sbCommand = new StringBuilder(100);
                sbCommand.Append("SELECT ");
                if (fields != null)
                {
                    if (fields.Length != 0)
                    {
                        sbCommand.Append(string.Join(",", fields));
                    }
                    else
                    {
                        sbCommand.Append("*");
                    }
                }
                else
                {
                    sbCommand.Append("*");
                }
                if (tableName != null) sbCommand.Append(" FROM [" + tableName.ToUpper() + "]");
                if (filter != null && filter != "")
                {
                    filter = filter.Trim();
                    if (filter != "")
                    {
                        if (!filter.StartsWith("WHERE"))
                            sbCommand.Append(" WHERE " + filter);
                        else
                            sbCommand.Append(" " + filter);
                    }
                }
                return sbCommand;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer -> PrepareReadQuery ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Counts non-null values per listed column, with one COUNT per field: ["A", "B"] gives
        /// "SELECT COUNT(A),COUNT(B) FROM [T]". No fields give COUNT(*), and Remove drops the
        /// trailing comma.
        /// </summary>
        private StringBuilder prepareCountQuery(string tableName, string[] fields, string filter)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                throw new ArgumentNullException("tableName");
            }

            StringBuilder sbCommand = null;
            try
            {
                sbCommand = new StringBuilder(100);
                sbCommand.Append("SELECT ");
                if (fields != null)
                {
                    if (fields.Length != 0)
                    {
                        foreach (string fld in fields)
                        {
                            sbCommand.Append("COUNT(" + fld + "),");
                        }
                        sbCommand.Remove(sbCommand.Length - 1, 1);
                    }
                    else
                    {
                        sbCommand.Append("COUNT(*)");
                    }
                }
                else
                {
                    sbCommand.Append("COUNT(*)");
                }
                if (tableName != null) sbCommand.Append(" FROM [" + tableName.ToUpper() + "]");
                if (filter != null && filter != "")
                {
                    filter = filter.Trim();
                    if (filter != "")
                    {
                        if (!filter.StartsWith("WHERE"))
                            sbCommand.Append(" WHERE " + filter);
                        else
                            sbCommand.Append(" " + filter);
                    }
                }
                return sbCommand;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer -> PrepareReadQuery ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds "SELECT COUNT(*) FROM [T]" plus the optional filter, handled as in
        /// prepareReadQuery.
        /// </summary>
        private StringBuilder prepareCountQuery(string tableName, string filter)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                throw new ArgumentNullException("tableName");
            }

            StringBuilder sbCommand = null;
            try
            {
                sbCommand = new StringBuilder(100);
                sbCommand.Append("SELECT COUNT(*)");
                if (tableName != null) sbCommand.Append(" FROM [" + tableName.ToUpper() + "]");
                if (filter != null && filter != "")
                {
                    filter = filter.Trim();
                    if (filter != "")
                    {
                        if (!filter.StartsWith("WHERE"))
                            sbCommand.Append(" WHERE " + filter);
                        else
                            sbCommand.Append(" " + filter);
                    }
                }

                return sbCommand;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer -> PrepareReadQuery ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
                return null;
            }
        }
        #endregion
        #region "DML Helper Methods"
        /// <summary>
        /// The condition in ID is used raw. An empty or null condition produces a DELETE without
        /// WHERE, which removes every row.
        /// </summary>
        internal StringBuilder PrepareDeleteQuery(string p_strtableName, string ID)
        {
            StringBuilder sbCommand = new StringBuilder(100);
            try
            {
                sbCommand.Append("DELETE FROM  [" + p_strtableName.ToUpper() + "]");
                if (!string.IsNullOrEmpty(ID))
                    sbCommand.Append(" WHERE " + ID);
          
            }
            catch (System.Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer -> PrepareReadQuery ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return sbCommand;
        }

        /// <summary>
        /// Builds "column = 'value'" with the value quoted but not escaped. An empty or null value
        /// drops the WHERE clause entirely, so the statement deletes every row.
        /// </summary>
        internal StringBuilder PrepareDeleteQuery(string p_strtableName,
            string p_strColumnName, string p_strColumnValue)
        {
            StringBuilder sbCommand = new StringBuilder(100);
            try
            {
                sbCommand.Append("DELETE FROM  [" + p_strtableName.ToUpper() + "]");
                if (!string.IsNullOrEmpty(p_strColumnValue))
                    sbCommand.Append(" WHERE " + p_strColumnName + " = '" + p_strColumnValue + "'");

            }
            catch (System.Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer -> PrepareReadQuery ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return sbCommand;
        }
        /// <summary>
        /// The path is wrapped in single quotes without escaping, and the alias is used raw:
        /// ("other.db", "src") gives "ATTACH DATABASE 'other.db' AS src". SQLite keeps an
        /// attachment per connection, so the alias is usable only by later statements on that same
        /// connection, such as the rest of a Run_TransAction list or the cached
        /// ExecuteInTranscation connection.
        /// </summary>
        internal StringBuilder PrepareAttachDBQuery(string DataBasePath, string DatabaseNamAs)
        {
            StringBuilder sbCommand = null;
            try
            {
                sbCommand = new StringBuilder("ATTACH DATABASE '" + DataBasePath + "' AS " + DatabaseNamAs);
            }
            catch (System.Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer -> PrepareAttachDBQuery ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return sbCommand;
        }
        /// <summary>
        /// Builds "DETACH DATABASE name". It must run on the connection that did the attaching.
        /// </summary>
        internal StringBuilder PrepareDetachDBQuery(string DatabaseNameToDetach)
        {
            StringBuilder sbCommand = null;
            try
            {
                sbCommand = new StringBuilder();
                sbCommand.Append("DETACH DATABASE " + DatabaseNameToDetach);
            }
            catch (System.Exception ex)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer -> PrepareDetachDBQuery ->  " +
                    ex.StackTrace + System.Environment.NewLine + ex.Message);
            }
            return sbCommand;
        }

        /// <summary>
        /// Counts the rows matching p_strFilter with COUNT(*) through the retrying ExecuteScalar. A
        /// null result converts to 0. Any exception, such as an empty table name or a DBNull result
        /// failing Convert.ToInt32, also yields 0.
        /// </summary>
        internal int GetRowsCount(string p_strTableName, string[] fields, string p_strFilter)
        {
            StringBuilder sbCommand = null;
            int num = 0;
            try
            {
                sbCommand = prepareCountQuery(p_strTableName, p_strFilter);
                object objFld;
                ExecuteScalar(sbCommand, out objFld);
                num = Convert.ToInt32(objFld);
            }
            catch (Exception)
            {
            }
            return num;
        }
        /// <summary>
        /// Runs a count query once, without retry, on a fresh connection. Returns -1 with
        /// p_ErrorMsg set for a SQLite lock or open failure, 0 after other logged errors, and the
        /// count otherwise.
        /// </summary>
        private int GetReadCount(StringBuilder selectQuery, out string p_ErrorMsg)
        {

            System.Data.IDbConnection objConn = null;
            System.Data.IDbCommand objCmd = null;
            p_ErrorMsg = string.Empty;
            int p_RowCount = 0;
            try
            {
                objConn = getConnection();
                objConn.Open();
                objCmd = getCommand(selectQuery.ToString(), objConn);
                p_RowCount = Convert.ToInt32(objCmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                p_ErrorMsg = ex.Message;
                if (DatabaseType == StoreType.SQLite && (ex.Message.Contains("unable to open database file")
                             || ex.Message.Contains("database is locked")))
                {
                    return -1;
                }
                else
                {
                    m_objLogFile.Error(" DataAccessLayer -> ExecuteRead : [StringBuilder selectQuery, out string p_ErrorMsg] -> " + ex.StackTrace);
                    m_objLogFile.Error(ex.Message + System.Environment.NewLine + selectQuery);
                }
            }
            finally
            {
                try
                {
                    if (objConn != null)
                    {
                        if (objConn.State == ConnectionState.Open)
                        {
                            objConn.Close();
                            objConn.Dispose();
                            objConn = null;
                        }
                    }

                    if (objCmd != null)
                    {
                        objCmd.Dispose();
                        objCmd = null;
                    }
                }
                catch (Exception ex)
                {
                    ChecDatabaseLockedOrOpen(ex, out p_ErrorMsg);
                }
            }
            return p_RowCount;
        }
        /// <summary>
        /// Reads one row with the non-retrying ExecuteRead worker and returns the first table's
        /// column collection. Any failure yields null, including a SQLite lock, which is not
        /// retried here. The table name is bracketed but keeps its case.
        /// </summary>
        internal DataColumnCollection GetColumns(string p_strTableName)
        {
            StringBuilder sbCommand = new StringBuilder();
            System.Data.DataColumnCollection p_objColl = null;
            try
            {
                if(!string.IsNullOrEmpty(p_strTableName))
                    sbCommand.Append("SELECT * FROM [" + p_strTableName + "] LIMIT 1");
                string strError=string.Empty;
                DataSet ds = ExecuteRead(sbCommand,out strError);
                if (ds != null && ds.Tables != null)
                {
                    p_objColl = ds.Tables[0].Columns;
                }
            }
            catch (Exception)
            {

            }
            return p_objColl;
        }
        #endregion
    }
}
