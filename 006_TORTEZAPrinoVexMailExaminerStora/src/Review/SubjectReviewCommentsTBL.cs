/*
 * Names the subject review comment table and its columns, which mirror SubjectReviewCommentVO's
 * fields. COMMENT_BY_REV lines up with CommentedByReviewer, and VIEW_NAME equals the table name.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class SubjectReviewCommentsTBL
    {
        public const string TABLE_NAME = "TBL_SUBJECT_REVIEW_COMMENTS";

        public const string VIEW_NAME = "TBL_SUBJECT_REVIEW_COMMENTS";

        public const string COL_SUBJECT_REVIEW_COMMENTS_ID = "SUBJECT_REVIEW_COMMENTS_ID";

        public const string COL_SUBJECT_ID = "SUBJECT_ID";

        public const string COL_REVIEWER_ID = "REVIEWER_ID";

        public const string COL_COMMENT = "COMMENT";

        public const string COL_COMMENT_BY_REV = "COMMENT_BY_REV";

        public const string COL_POSTED_ON = "POSTED_ON";
    }
}
