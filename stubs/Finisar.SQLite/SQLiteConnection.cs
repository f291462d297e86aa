// Stands in for Finisar.SQLite's SQLiteConnection (the old ADO.NET provider for SQLite, served by
// no registry). Hands on to Mono's own Mono.Data.Sqlite and keeps what callers rely on: this class
// name, Finisar's connection-string keys and Finisar's error texts.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace Finisar.SQLite
{
    public class SQLiteConnection : IDbConnection
    {
        internal readonly SqliteConnection m_objConnection;
        private string m_strConnectionString;
        // Path of the file that the next Open makes afresh (New=True), else null.
        private string m_strNewFilePath;

        public SQLiteConnection(string p_strConnectionString)
        {
            m_objConnection = new SqliteConnection();
            ConnectionString = p_strConnectionString;
        }

        /// <summary>
        /// Finisar's keys: New=True deletes the file and makes a fresh one (Mono creates a missing
        /// file on open); DateTimeFormat=CurrentCulture is unknown to Mono and is left out.
        /// </summary>
        public string ConnectionString
        {
            get { return m_strConnectionString; }
            set
            {
                m_strConnectionString = value;
                DbConnectionStringBuilder l_objBuilder = new DbConnectionStringBuilder();
                l_objBuilder.ConnectionString = value ?? string.Empty;
                object l_objValue;
                if (l_objBuilder.TryGetValue("New", out l_objValue) && l_objBuilder.TryGetValue("Data Source", out object l_objPath)
                    && string.Equals(Convert.ToString(l_objValue).Trim(), "True", StringComparison.OrdinalIgnoreCase))
                    m_strNewFilePath = Convert.ToString(l_objPath);
                else
                    m_strNewFilePath = null;
                l_objBuilder.Remove("New");
                if (l_objBuilder.TryGetValue("DateTimeFormat", out l_objValue)
                    && string.Equals(Convert.ToString(l_objValue).Trim(), "CurrentCulture", StringComparison.OrdinalIgnoreCase))
                    l_objBuilder.Remove("DateTimeFormat");
                m_objConnection.ConnectionString = l_objBuilder.ConnectionString;
            }
        }

        public void Open()
        {
            try
            {
                if (m_strNewFilePath != null && File.Exists(m_strNewFilePath))
                    File.Delete(m_strNewFilePath);
                m_objConnection.Open();
            }
            catch (SqliteException ex)
            {
                throw SQLiteCommand.Translate(ex);
            }
        }

        public void Close() { m_objConnection.Close(); }
        public void Dispose() { m_objConnection.Dispose(); }
        public ConnectionState State { get { return m_objConnection.State; } }
        public IDbTransaction BeginTransaction() { return m_objConnection.BeginTransaction(); }
        public IDbTransaction BeginTransaction(IsolationLevel p_objLevel) { return m_objConnection.BeginTransaction(p_objLevel); }
        public IDbCommand CreateCommand() { return new SQLiteCommand(null, this); }
        public void ChangeDatabase(string p_strName) { m_objConnection.ChangeDatabase(p_strName); }
        public int ConnectionTimeout { get { return m_objConnection.ConnectionTimeout; } }
        public string Database { get { return m_objConnection.Database; } }
    }
}
