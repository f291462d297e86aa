/*
 * Drives DataAccessLayer through each step on one SQLite file. It creates a Mails table, inserts,
 * updates, deletes, and reads rows back by filter, sort, page and raw SQL, then lists the column
 * types. Each step prints its call result, and Print dumps the first table of each returned
 * DataSet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Text;
using TORTEZA.PrinoVex.MailExaminer.StorageFramework;

namespace Example
{
    /// <summary>
    /// Runs each storage job through DataAccessLayer on one SQLite file and prints its result.
    /// </summary>
    static class StorageExample
    {
        private const string TABLE = "Mails";

        internal static int Run(string p_strDbPath)
        {
            // Later calls pass no file path, so every step must use this same instance after
            // createDatabase.
            DataAccessLayer l_objDal = new DataAccessLayer();

            // 1. Create the database file.
            bool l_blnOk = l_objDal.createDatabase(p_strDbPath, string.Empty, DataAccessLayer.StoreType.SQLite);
            Console.WriteLine("1 createDatabase: " + l_blnOk + ", file " + p_strDbPath + " exists: " + File.Exists(p_strDbPath));
            // This is the only exit code 1; nothing after this point changes the return value.
            if (!l_blnOk) return 1;

            // 2. Create a table from column definitions, then again only if absent.
            ArrayList l_objColumns = new ArrayList { "ID INTEGER PRIMARY KEY", "Subject TEXT", "Sender TEXT",
                "Size INTEGER", "Tags TEXT", "TagDescription TEXT" };
            // The third call uses a second table name, so its result can be set beside the repeat
            // on Mails.
            Console.WriteLine("2 CreateTable: " + l_objDal.CreateTable(TABLE, l_objColumns)
                + ", CreateTable_ifNotPresent (already there): " + l_objDal.CreateTable_ifNotPresent(TABLE, l_objColumns)
                + ", CreateTable_ifNotPresent (Notes): " + l_objDal.CreateTable_ifNotPresent("Notes", new ArrayList { "Note TEXT" }));

            // 3. Insert one record with its new id, then several at once.
            string[] l_strFields = { "Subject", "Sender", "Size", "Tags", "TagDescription" };
            long l_lngId;
            // Values line up with l_strFields by position, and the batch rows below reuse the same
            // five names in the same order.
            l_blnOk = l_objDal.CreateRecord(TABLE, l_strFields,
                new[] { "Quarterly report", "anna@example.com", "1024", string.Empty, ",Legal::privileged" }, out l_lngId);
            Console.WriteLine("3 CreateRecord: " + l_blnOk + ", new id " + l_lngId);
            List<List<string>> l_objRows = new List<List<string>> {
                new List<string> { "Lunch on Friday", "ben@example.com", "300", string.Empty, string.Empty },
                new List<string> { "Invoice 2291", "carla@example.org", "5120", string.Empty, string.Empty },
                new List<string> { "Re: Quarterly report", "ben@example.com", "2048", string.Empty, string.Empty } };
            // On a fresh table SQLite numbers INTEGER PRIMARY KEY rows 1 to 4 in insert order. The
            // ids used below are therefore 1 for the single insert and 2 to 4 for the batch rows.
            Console.WriteLine("  CreateMultlipleRecords (3 rows): "
                + l_objDal.CreateMultlipleRecords(TABLE, new List<string>(l_strFields), l_objRows));
            Print(l_objDal.ReadRecords(TABLE, null, null));

            // 4. Update: a plain value, then add a tag (concat) and remove one with its description (replace).
            Console.WriteLine("4 UpdateRecord Size of id 2: "
                + l_objDal.UpdateRecord(TABLE, new[] { "Size" }, new[] { "333" }, "ID = 2"));
            // The third call repeats the first tag, so its printed result can be compared with the
            // first.
            Console.WriteLine("  add tags ',Urgent' and ',Legal' to id 1: "
                + l_objDal.ExecuteQuery(l_objDal.PrepareUpdateQuery(TABLE, new[] { "Tags" }, new[] { ",Urgent" }, "ID = 1", true))
                + ", " + l_objDal.ExecuteQuery(l_objDal.PrepareUpdateQuery(TABLE, new[] { "Tags" }, new[] { ",Legal" }, "ID = 1", true))
                + "; again ',Urgent' (already there): "
                + l_objDal.ExecuteQuery(l_objDal.PrepareUpdateQuery(TABLE, new[] { "Tags" }, new[] { ",Urgent" }, "ID = 1", true)));
            Print(l_objDal.ReadRecords(TABLE, new[] { "ID", "Size", "Tags", "TagDescription" }, "ID <= 2"));
            Console.WriteLine("  remove tag ',Legal' with its description from id 1: "
                + l_objDal.ExecuteQuery(l_objDal.PrepareUpdateQuery(TABLE, new[] { "Tags", "TagDescription" }, new[] { ",Legal" },
                    "ID = 1", false, true, true)));
            Print(l_objDal.ReadRecords(TABLE, new[] { "ID", "Tags", "TagDescription" }, "ID = 1"));

            // 5. Delete.
            Console.WriteLine("5 DeleteRecord id 3: " + l_objDal.DeleteRecord(TABLE, "ID = 3"));
            // After id 3 is deleted, ids 1, 2 and 4 remain, which the filters below rely on.
            Print(l_objDal.ReadRecords(TABLE, new[] { "ID", "Subject" }, null));

            // 6. Read: all, filtered (=, IN, NOT_IN, LIKE), sorted and paged, a scalar, a reader, raw SQL.
            ListDictionary l_objTypes = l_objDal.getDataTypes(TABLE);
            Console.WriteLine("6 ReadRecords all:");
            Print(l_objDal.ReadRecords(TABLE, new[] { "ID", "Subject", "Sender" }, null));
            ReadFiltered(l_objDal, l_objTypes, new Filter { FieldName = "Sender", Operator = Operator.EQUALTO, Value = "ben@example.com" });
            ReadFiltered(l_objDal, l_objTypes, new Filter { FieldName = "ID", Operator = Operator.IN, ListValue = new List<string> { "1", "4" } });
            // With ids 1, 2 and 4 left, the list {1, 4} splits them into {1, 4} for IN and {2} for
            // NOT_IN.
            ReadFiltered(l_objDal, l_objTypes, new Filter { FieldName = "ID", Operator = Operator.NOT_IN, ListValue = new List<string> { "1", "4" } });
            string l_strLike = l_objDal.prepareFilter(new[] { new Filter { FieldName = "Subject", Value = "Quarterly" } },
                Logical_Operator.AND, Like_Placeholder.BOTH);
            Console.WriteLine("  filter " + l_strLike + ":");
            Print(l_objDal.ReadRecords(TABLE, new[] { "ID", "Subject" }, l_strLike));
            Console.WriteLine("  sorted by Subject desc, 2 rows from offset 1:");
            // If the two numbers are row count and offset, the descending subjects "Re: Quarterly
            // report", "Quarterly report" and "Lunch on Friday" yield the last two.
            Print(l_objDal.ReadRecords(TABLE, new[] { "ID", "Subject" }, null,
                new Sort_Column { ColumnName = "Subject", sortorder = SortOrder.desc }, 2, 1));
            object l_objValue;
            l_blnOk = l_objDal.ReadRecord(TABLE, new[] { "Subject" }, "ID = 2", out l_objValue);
            Console.WriteLine("  ReadRecord scalar Subject of id 2: " + l_blnOk + ", '" + l_objValue + "'");
            IDataReader l_objReader = (IDataReader)l_objDal.ReadRecord(TABLE, new[] { "Subject", "Size" }, "ID = 1");
            if (l_objReader != null && l_objReader.Read())
                Console.WriteLine("  ReadRecord reader of id 1: '" + l_objReader[0] + "', " + l_objReader[1]);
            // The reader is closed only when it is non-null; a null result prints nothing for this
            // step.
            if (l_objReader != null) l_objReader.Close();
            // With sizes 1024, 333 and 2048 left after steps 4 and 5, the sum is 3405. SQLite
            // matches [MAILS] to the Mails table regardless of case.
            l_blnOk = l_objDal.ExecuteScalar(new StringBuilder("SELECT SUM(Size) FROM [MAILS]"), out l_objValue);
            Console.WriteLine("  ExecuteScalar SUM(Size): " + l_blnOk + ", " + l_objValue);
            Console.WriteLine("  ExecuteRead SELECT Sender, COUNT(*) ... GROUP BY Sender:");
            // Gives one row per remaining sender, and the sender of ids 2 and 4 counts 2.
            Print(l_objDal.ExecuteRead(new StringBuilder("SELECT Sender, COUNT(*) AS Mails FROM [MAILS] GROUP BY Sender")));

            // 7. Column types of the table.
            StringBuilder l_sbTypes = new StringBuilder();
            foreach (DictionaryEntry l_objEntry in l_objTypes)
                l_sbTypes.Append(" " + l_objEntry.Key + "=" + l_objEntry.Value);
            Console.WriteLine("7 getDataTypes " + TABLE + ":" + l_sbTypes);
            return 0;
        }

        /// <summary>
        /// Builds a filter string from one Filter, the table's column types and AND, prints the
        /// string, then prints the ID, Subject and Sender of matching rows.
        /// </summary>
        private static void ReadFiltered(DataAccessLayer p_objDal, ListDictionary p_objTypes, Filter p_objFilter)
        {
            string l_strFilter = p_objDal.prepareFilter(new[] { p_objFilter }, p_objTypes, Logical_Operator.AND);
            Console.WriteLine("  filter " + l_strFilter + ":");
            Print(p_objDal.ReadRecords(TABLE, new[] { "ID", "Subject", "Sender" }, l_strFilter));
        }

        private static void Print(DataSet p_objData)
        {
            // A null DataSet, or one without tables, prints "(no result)" instead of throwing.
            if (p_objData == null || p_objData.Tables.Count == 0)
            {
                Console.WriteLine("    (no result)");
                return;
            }
            // Only the first table is printed. Convert.ToString turns DBNull into an empty string,
            // so null cells show as empty.
            foreach (DataRow l_objRow in p_objData.Tables[0].Rows)
                Console.WriteLine("    | " + string.Join(" | ", Array.ConvertAll(l_objRow.ItemArray, Convert.ToString)));
        }
    }
}
