/*
 * Declares the user roles and review status values used by the review storage types.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column.Review
{
    public enum RoleNames
    {
        Reviewer, PrinoVexAdmin, Customer, Technician
    }

    public enum ReviewStatusNames
    {
        OPEN, CLOSE, PROGRESS
    }

}
