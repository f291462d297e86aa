using System.Collections.Generic;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework
{
    /// <summary>
    /// One condition of a WHERE clause, joined to its neighbours by its Conjunction. IN and
    /// NOT_IN read their values from ListValue (or Value holding a List of string).
    /// </summary>
    public class Filter
    {
        public string FieldName;
        public Operator Operator;
        public object Value;
        public List<string> ListValue;
        public Conjunction Conjunction;
    }
}
