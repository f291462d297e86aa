/*
 * Holds the view name and column-name strings for V_REVIEWER_ARTIFACT. Each constant's string
 * equals its name after the COL_ prefix. Callers refer to these constants rather than repeating
 * the literals.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class V_Reviewer_Artifact
    {
        public const string VIEW_NAME = "V_REVIEWER_ARTIFACT";

        public const string COL_DOC_ID = "DOC_ID";

        public const string COL_DOC_NAME = "DOC_NAME";

        public const string COL_DOC_SIZE = "DOC_SIZE";

        public const string COL_DOC_TYPE = "DOC_TYPE";

        public const string COL_DOC_FROM = "DOC_FROM";

        public const string COL_DOC_TO = "DOC_TO";

        public const string COL_DOC_SENT = "DOC_SENT";

        /// <summary>
        /// The string keeps the same spelling as the constant. Renaming the constant leaves the
        /// column text alone, but editing the string changes the column it names.
        /// </summary>
        public const string COL_DOC_RECIEVED = "DOC_RECIEVED";

        /// <summary>
        /// These hold the same strings as V_Case_Reviewer's review and technician columns.
        /// </summary>
        public const string COL_REVIEW_ID = "REVIEW_ID";

        public const string COL_TECH_ID = "TECH_ID";

        public const string COL_IMPORTANCE = "IMPORTANCE";

        public const string COL_COMMENT = "COMMENT";

        public const string COL_TIMESTAMP = "TIMESTAMP";

    }
}
