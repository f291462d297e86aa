/*
 * Carries one chat row whose properties map through Property attributes to ChatTBL column
 * constants.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public class ChatVO
    {
        /// <summary>
        /// Has no Property attribute, unlike the other four properties; ChatTBL marks CHAT_ID as
        /// the PrimaryKey.
        /// </summary>
        public int CHAT_ID { get; set; }

        [Property(ChatTBL.COL_REVIEW_ID)]
        public ulong REVIEW_ID { get; set; }

        [Property(ChatTBL.COL_TECH_ID)]
        public ulong TECH_ID { get; set; }

        [Property(ChatTBL.COL_COMMENT)]
        public string COMMENT { get; set; }

        [Property(ChatTBL.COL_TIMESTAMP)]
        public string TIMESTAMP { get; set; }
    }
}
