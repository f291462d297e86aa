// Stands in for Finisar.SQLite's SQLiteParameter; holds a Mono.Data.Sqlite SqliteParameter that
// SQLiteCommand binds.
using System.Data;
using Mono.Data.Sqlite;

namespace Finisar.SQLite
{
    public class SQLiteParameter : IDbDataParameter
    {
        internal readonly SqliteParameter m_objParameter;

        public SQLiteParameter(string p_strName, DbType p_objType)
        {
            m_objParameter = new SqliteParameter(p_strName, p_objType);
        }

        public object Value { get { return m_objParameter.Value; } set { m_objParameter.Value = value; } }
        public string ParameterName { get { return m_objParameter.ParameterName; } set { m_objParameter.ParameterName = value; } }
        public DbType DbType { get { return m_objParameter.DbType; } set { m_objParameter.DbType = value; } }
        public ParameterDirection Direction { get { return m_objParameter.Direction; } set { m_objParameter.Direction = value; } }
        public bool IsNullable { get { return m_objParameter.IsNullable; } }
        public string SourceColumn { get { return m_objParameter.SourceColumn; } set { m_objParameter.SourceColumn = value; } }
        public DataRowVersion SourceVersion { get { return m_objParameter.SourceVersion; } set { m_objParameter.SourceVersion = value; } }
        public byte Precision { get; set; }
        public byte Scale { get; set; }
        public int Size { get { return m_objParameter.Size; } set { m_objParameter.Size = value; } }
    }
}
