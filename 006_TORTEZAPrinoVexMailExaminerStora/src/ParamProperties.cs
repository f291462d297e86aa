using System.Collections.Generic;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    /// <summary>
    /// A query with named parameters: strParamName[i] is bound to objParamValues[i].
    /// </summary>
    public class ParamProperties
    {
        public string Query { get; set; }
        public List<string> strParamName;
        public object[] objParamValues;
    }
}
