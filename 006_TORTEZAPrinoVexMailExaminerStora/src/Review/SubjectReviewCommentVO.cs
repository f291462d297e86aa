/*
 * Holds one comment posted on a subject, with its text and post time. A new instance has
 * CommentedByReviewer set to true and all IDs at 0.
 */
using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class SubjectReviewCommentVO
    {
        public ulong SubRevCommentID;
        public ulong SubjectID;
        public ulong ReviewerID;
        public string Comment;
        public bool CommentedByReviewer;

        public DateTime PostedOn;

        public SubjectReviewCommentVO()
        {
            SubRevCommentID = 0;
            SubjectID = 0;
            ReviewerID = 0;
            Comment = null;
            CommentedByReviewer = true;
        }

    }
}
