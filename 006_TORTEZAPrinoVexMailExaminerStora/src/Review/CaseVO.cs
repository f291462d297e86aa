using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    /// <summary>
    /// One case row. Attributes bind each property to a CasesTBL constant, which is the single
    /// place to rename a column. CreationTime is a DateTime, not text.
    /// </summary>
    public class CaseVO
    {
        /// <summary>
        /// Get/Set CaseID.
        /// </summary>
        [Property(CasesTBL.COL_CASE_ID)]
        public string CaseID { get; set; }

        /// <summary>
        /// Get/Set CaseName.
        /// </summary>
        [Property(CasesTBL.COL_CASE_NAME)]
        public string CaseName { get; set; }

        /// <summary>
        /// Get/Set CaseDesc.
        /// </summary>
        [Property(CasesTBL.COL_CASE_DESC)]
        public string CaseDesc { get; set; }

        /// <summary>
        /// Get/Set CreationTime.
        /// </summary>
        [Property(CasesTBL.COL_CREATION_TIME)]
        public DateTime CreationTime { get; set; }

        /// <summary>
        /// Get/Set CustomerId.
        /// </summary>
        [Property(CasesTBL.COL_CUST_ID)]
        public ulong CustID { get; set; }
    }
}
