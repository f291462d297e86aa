// Stands in for Finisar.SQLite's SQLiteDataAdapter: fills a DataSet through SQLiteCommand (and so
// through Mono.Data.Sqlite).
using System.Data;
using System.Data.Common;

namespace Finisar.SQLite
{
    public class SQLiteDataAdapter : DbDataAdapter
    {
        public SQLiteDataAdapter(SQLiteCommand p_objCommand)
        {
            ((IDbDataAdapter)this).SelectCommand = p_objCommand;
        }
    }
}
