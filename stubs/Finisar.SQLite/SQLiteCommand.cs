// Stands in for Finisar.SQLite's SQLiteCommand; hands on to Mono.Data.Sqlite's SqliteCommand and
// reports a busy or locked database and a file that cannot be opened in Finisar's words.
using System;
using System.Collections;
using System.Data;
using Mono.Data.Sqlite;

namespace Finisar.SQLite
{
    public class SQLiteCommand : IDbCommand
    {
        internal readonly SqliteCommand m_objCommand;
        private SQLiteConnection m_objConnection;
        private readonly SQLiteParameterCollection m_objParameters = new SQLiteParameterCollection();

        public SQLiteCommand(string p_strCommandText, SQLiteConnection p_objConnection)
        {
            m_objCommand = new SqliteCommand(p_strCommandText);
            Connection = p_objConnection;
        }

        internal static Exception Translate(SqliteException p_objEx)
        {
            switch (p_objEx.ErrorCode)
            {
                case SQLiteErrorCode.Busy:
                case SQLiteErrorCode.Locked:
                    return new DataException("database is locked", p_objEx);
                case SQLiteErrorCode.CantOpen:
                    return new DataException("unable to open database file", p_objEx);
            }
            return p_objEx;
        }

        // Hands the parameters added here on to Mono's command.
        private SqliteCommand Prepared()
        {
            m_objCommand.Parameters.Clear();
            foreach (SQLiteParameter l_objParam in m_objParameters)
                m_objCommand.Parameters.Add(l_objParam.m_objParameter);
            return m_objCommand;
        }

        public int ExecuteNonQuery()
        {
            try { return Prepared().ExecuteNonQuery(); }
            catch (SqliteException ex) { throw Translate(ex); }
        }

        public object ExecuteScalar()
        {
            try { return Prepared().ExecuteScalar(); }
            catch (SqliteException ex) { throw Translate(ex); }
        }

        public IDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }

        public IDataReader ExecuteReader(CommandBehavior p_objBehavior)
        {
            try { return Prepared().ExecuteReader(p_objBehavior); }
            catch (SqliteException ex) { throw Translate(ex); }
        }

        public IDbConnection Connection
        {
            get { return m_objConnection; }
            set
            {
                m_objConnection = (SQLiteConnection)value;
                m_objCommand.Connection = m_objConnection == null ? null : m_objConnection.m_objConnection;
            }
        }

        public string CommandText { get { return m_objCommand.CommandText; } set { m_objCommand.CommandText = value; } }
        public IDataParameterCollection Parameters { get { return m_objParameters; } }
        public IDbTransaction Transaction { get { return m_objCommand.Transaction; } set { m_objCommand.Transaction = (SqliteTransaction)value; } }
        public int CommandTimeout { get { return m_objCommand.CommandTimeout; } set { m_objCommand.CommandTimeout = value; } }
        public CommandType CommandType { get { return m_objCommand.CommandType; } set { m_objCommand.CommandType = value; } }
        public UpdateRowSource UpdatedRowSource { get { return m_objCommand.UpdatedRowSource; } set { m_objCommand.UpdatedRowSource = value; } }
        public IDbDataParameter CreateParameter() { return new SQLiteParameter(null, DbType.Object); }
        public void Prepare() { }
        public void Cancel() { m_objCommand.Cancel(); }
        public void Dispose() { m_objCommand.Dispose(); }

        private class SQLiteParameterCollection : ArrayList, IDataParameterCollection
        {
            public object this[string p_strName]
            {
                get { return this[IndexOf(p_strName)]; }
                set { this[IndexOf(p_strName)] = value; }
            }
            public bool Contains(string p_strName) { return IndexOf(p_strName) >= 0; }
            public int IndexOf(string p_strName)
            {
                for (int i = 0; i < Count; i++)
                    if (((IDataParameter)this[i]).ParameterName == p_strName) return i;
                return -1;
            }
            public void RemoveAt(string p_strName) { RemoveAt(IndexOf(p_strName)); }
        }
    }
}
