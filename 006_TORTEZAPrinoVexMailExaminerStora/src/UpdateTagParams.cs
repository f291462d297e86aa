/*
 * Holds a tag update request: data text, a filter, and two flags defaulting to false.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class UpdateTagParams
    {
        public string data;
        public string filter;
        public bool IsConcat= false;
        public bool IsReplace = false;
    }
}
