namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework
{
    /// <summary>
    /// Column and direction of the ORDER BY of a paged read.
    /// </summary>
    public class Sort_Column
    {
        public string ColumnName;
        public SortOrder sortorder;
    }
}
