/*
 * Tests DataAccessLayer against a throwaway SQLite file in the temp folder. Each test builds its
 * database through NewMails or createDatabase, writes through the create, update and delete calls,
 * and reads back through ReadRecords, with Column flattening one result column to strings for
 * comparison. Later calls take no path, so they rely on the database that createDatabase set up on
 * the same m_objDal instance, and createDatabase has to run first. xUnit makes a new class
 * instance per test, so every test gets its own file, and Dispose removes it afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using TORTEZA.PrinoVex.MailExaminer.StorageFramework;
using TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column;
using Xunit;

namespace Tests.Storage
{
    public class DataAccessLayerTests : IDisposable
    {
        /// <summary>
        /// The Guid in "N" form is 32 hex digits with no hyphens, so each instance gets its own
        /// file name in the temp folder.
        /// </summary>
        private readonly string m_strPath = Path.Combine(Path.GetTempPath(), "dal-" + Guid.NewGuid().ToString("N") + ".db");
        private readonly DataAccessLayer m_objDal = new DataAccessLayer();

        /// <summary>
        /// Runs after each test; File.Delete does nothing if the file was never created.
        /// </summary>
        public void Dispose() { File.Delete(m_strPath); }

        // A fresh database with table MAILS(ID, Subject, Tags, TagDescription, Data) and the given subjects.
        private void NewMails(params string[] p_strSubjects)
        {
            m_objDal.createDatabase(m_strPath, string.Empty, DataAccessLayer.StoreType.SQLite);
            m_objDal.CreateTable("Mails", new ArrayList { "ID INTEGER PRIMARY KEY", "Subject TEXT", "Tags TEXT", "TagDescription TEXT", "Data BLOB" });
            // Only Subject comes from the caller, and Tags and TagDescription get empty strings.
            // ID is an INTEGER PRIMARY KEY, so SQLite numbers the rows 1, 2, 3 in insert order,
            // which later tests use in their "ID = n" conditions.
            foreach (string l_strSubject in p_strSubjects)
                m_objDal.CreateRecord("Mails", new[] { "Subject", "Tags", "TagDescription" }, new[] { l_strSubject, "", "" });
        }

        /// <summary>
        /// Reads only the first table of the DataSet, in row order; Convert.ToString turns a DBNull
        /// cell into an empty string.
        /// </summary>
        private List<string> Column(DataSet p_objData, string p_strColumn)
        {
            List<string> l_objValues = new List<string>();
            foreach (DataRow l_objRow in p_objData.Tables[0].Rows) l_objValues.Add(Convert.ToString(l_objRow[p_strColumn]));
            return l_objValues;
        }

        [Fact]
        public void CreateDatabaseMakesAFreshSQLiteFileAndFailsForAccess()
        {
            NewMails("old");
            // Creating over an existing path is expected to succeed and start empty, so the MAILS
            // table made by NewMails is gone and getDataTypes returns no columns.
            Assert.True(m_objDal.createDatabase(m_strPath, string.Empty, DataAccessLayer.StoreType.SQLite));
            Assert.Empty(m_objDal.getDataTypes("Mails"));
            // The MSAccess store type is expected to report false.
            Assert.False(m_objDal.createDatabase(m_strPath + ".mdb", "pw", DataAccessLayer.StoreType.MSAccess));
        }

        [Fact]
        public void CreateTableReportsSuccessAndOnlyIfAbsentKeepsTheTable()
        {
            m_objDal.createDatabase(m_strPath, string.Empty, DataAccessLayer.StoreType.SQLite);
            Assert.True(m_objDal.CreateTable("Mails", new ArrayList { "ID INTEGER PRIMARY KEY", "Subject TEXT" }));
            m_objDal.CreateRecord("Mails", new[] { "Subject" }, new[] { "kept" });
            // A second CreateTable on an existing table reports false, while
            // CreateTable_ifNotPresent reports true and leaves the old table and its row
            // untouched.
            Assert.False(m_objDal.CreateTable("Mails", new ArrayList { "ID INTEGER" }));
            Assert.True(m_objDal.CreateTable_ifNotPresent("Mails", new ArrayList { "ID INTEGER" }));
            Assert.Equal(new[] { "kept" }, Column(m_objDal.ReadRecords("Mails", null, null), "Subject"));
        }

        [Fact]
        public void CreateRecordGivesTheNewIdAndMultipleRecordsInsertsAllRows()
        {
            NewMails("first");
            long l_lngId;
            // The apostrophe must survive the insert as text; the first record took ID 1, so this
            // one gets 2.
            Assert.True(m_objDal.CreateRecord("Mails", new[] { "Subject" }, new[] { "O'Brien" }, out l_lngId));
            Assert.Equal(2, l_lngId);
            // Column names are given once, and each inner list holds one row's values in the same
            // order.
            Assert.True(m_objDal.CreateMultlipleRecords("Mails", new List<string> { "Subject", "Tags" },
                new List<List<string>> { new List<string> { "a", "" }, new List<string> { "b", "" } }));
            // A text value with leading zeros is stored as it is, not as the number 7.
            m_objDal.CreateRecord("Mails", new[] { "Subject" }, new[] { "007" });
            Assert.Equal(new[] { "first", "O'Brien", "a", "b", "007" }, Column(m_objDal.ReadRecords("Mails", null, null), "Subject"));
        }

        [Fact]
        public void UpdateSetsValuesAddsTagsOnceAndRemovesATagWithItsDescription()
        {
            NewMails("one", "two");
            Assert.True(m_objDal.UpdateRecord("Mails", new[] { "Subject", "TagDescription" }, new[] { "uno", ",Don't::keep,Legal::x" }, "ID = 1"));
            Assert.True(m_objDal.ExecuteQuery(m_objDal.PrepareUpdateQuery("Mails", new[] { "Tags" }, new[] { ",Don't" }, "ID = 1", true)));
            Assert.False(m_objDal.ExecuteQuery(m_objDal.PrepareUpdateQuery("Mails", new[] { "Tags" }, new[] { ",Don't" }, "ID = 1", true)));
            m_objDal.ExecuteQuery(m_objDal.PrepareUpdateQuery("Mails", new[] { "Tags" }, new[] { ",Legal" }, "ID = 1", true));
            Assert.True(m_objDal.ExecuteQuery(m_objDal.PrepareUpdateQuery("Mails", new[] { "Tags", "TagDescription" }, new[] { ",Legal" },
                "ID = 1", false, true, true)));
            DataSet l_objRows = m_objDal.ReadRecords("Mails", null, null);
            Assert.Equal(new[] { "uno", "two" }, Column(l_objRows, "Subject"));
            Assert.Equal(new[] { ",Don't", "" }, Column(l_objRows, "Tags"));
            Assert.Equal(new[] { ",Don't::keep", "" }, Column(l_objRows, "TagDescription"));
        }

        [Fact]
        public void DeleteRecordRemovesTheMatchingRows()
        {
            NewMails("a", "b", "c");
            // Removes "a" and "c". The next delete matches no row and reports false.
            Assert.True(m_objDal.DeleteRecord("Mails", "Subject <> 'b'"));
            Assert.False(m_objDal.DeleteRecord("Mails", "Subject = 'a'"));
            Assert.Equal(new[] { "b" }, Column(m_objDal.ReadRecords("Mails", null, null), "Subject"));
        }

        [Fact]
        public void ReadsFilterSortPageAndReturnScalarsAndAReader()
        {
            NewMails("Report", "Lunch", "Re: Report", "Invoice");
            // The column-type map from getDataTypes is passed to prepareFilter with each Filter.
            var l_objTypes = m_objDal.getDataTypes("Mails");
            Func<Filter, string[]> l_objRead = p_objFilter => Column(m_objDal.ReadRecords("Mails", null,
                m_objDal.prepareFilter(new[] { p_objFilter }, l_objTypes, Logical_Operator.AND)), "Subject").ToArray();
            Assert.Equal(new[] { "Lunch" }, l_objRead(new Filter { FieldName = "Subject", Operator = Operator.EQUALTO, Value = "Lunch" }));
            // IN picks IDs 1 and 4, and the rows come back in insert order: Report, Invoice.
            Assert.Equal(new[] { "Report", "Invoice" }, l_objRead(new Filter { FieldName = "ID", Operator = Operator.IN, ListValue = new List<string> { "1", "4" } }));
            Assert.Equal(new[] { "Lunch", "Re: Report" }, l_objRead(new Filter { FieldName = "ID", Operator = Operator.NOT_IN, ListValue = new List<string> { "1", "4" } }));
            // This prepareFilter overload takes no type map; the pattern carries its own %, and
            // only "Re: Report" starts with "Re:".
            string l_strLike = m_objDal.prepareFilter(new[] { new Filter { FieldName = "Subject", Value = "Re:%" } }, Logical_Operator.AND, Like_Placeholder.NONE);
            Assert.Equal(new[] { "Re: Report" }, Column(m_objDal.ReadRecords("Mails", null, l_strLike), "Subject"));
            // Sorted ascending the subjects are Invoice, Lunch, Re: Report, Report (':' sorts
            // before 'p'). The expected two rows after skipping the first give Lunch, Re: Report.
            Assert.Equal(new[] { "Lunch", "Re: Report" }, Column(m_objDal.ReadRecords("Mails", null, null,
                new Sort_Column { ColumnName = "Subject", sortorder = SortOrder.asc }, 2, 1), "Subject"));

            object l_objValue;
            // The out overload hands back the single value for ID 2, "Lunch".
            Assert.True(m_objDal.ReadRecord("Mails", new[] { "Subject" }, "ID = 2", out l_objValue));
            Assert.Equal("Lunch", l_objValue);
            // Without the out parameter, ReadRecord returns an open reader that the caller must
            // Close.
            IDataReader l_objReader = (IDataReader)m_objDal.ReadRecord("Mails", new[] { "Subject" }, "ID = 3");
            Assert.True(l_objReader.Read());
            Assert.Equal("Re: Report", l_objReader[0]);
            l_objReader.Close();
            // SQLite returns COUNT(*) as a 64-bit integer, hence 4L rather than 4.
            Assert.True(m_objDal.ExecuteScalar(new StringBuilder("SELECT COUNT(*) FROM [MAILS]"), out l_objValue));
            Assert.Equal(4L, l_objValue);
            Assert.Equal(4, m_objDal.ExecuteRead(new StringBuilder("SELECT * FROM [MAILS]")).Tables[0].Rows.Count);
        }

        [Fact]
        public void GetDataTypesGivesEachColumnsType()
        {
            NewMails();
            var l_objTypes = m_objDal.getDataTypes("Mails");
            // Keys come back in the order the columns were declared in NewMails.
            Assert.Equal(new[] { "ID", "Subject", "Tags", "TagDescription", "Data" }, new List<object>(ToKeys(l_objTypes)).ConvertAll(Convert.ToString));
            Assert.Equal("System.Int64", l_objTypes["ID"]);
            Assert.Equal("System.String", l_objTypes["Subject"]);
        }

        /// <summary>
        /// Copies the non-generic IDictionary keys into an IEnumerable&lt;object&gt; so a List can
        /// be built from them.
        /// </summary>
        private static IEnumerable<object> ToKeys(IDictionary p_objDict) { foreach (object l_objKey in p_objDict.Keys) yield return l_objKey; }

        [Fact]
        public void ParamQueryBindsItsBlob()
        {
            NewMails("a");
            // Names in strParamName pair by position with objParamValues; the byte array is bound
            // to @Data and reads back as an equal byte[].
            Assert.True(m_objDal.ExecuteParamQuery(new ParamProperties { Query = "UPDATE [MAILS] SET Data = @Data WHERE ID = 1",
                strParamName = new List<string> { "@Data" }, objParamValues = new object[] { new byte[] { 1, 2, 3 } } }));
            Assert.Equal(new byte[] { 1, 2, 3 }, m_objDal.ReadRecords("Mails", null, null).Tables[0].Rows[0]["Data"]);
        }
    }
}
