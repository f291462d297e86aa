using GalneVan.Widgets.BriroNex;
using Xunit;

namespace Tests.Widgets
{
    public class MailsViewUserControlTests
    {
        [Fact]
        public void ASingleTagGivesAOneItemList()
        {
            Assert.Equal(new[] { "urgent" }, MailsViewUserControl.GetTagListFromString("urgent"));
            // Tags are split on the literal "PRINOVEXCOMMADELIMITER". Text without it gives one
            // tag.
            Assert.Equal(new[] { "a", "b" }, MailsViewUserControl.GetTagListFromString("aPRINOVEXCOMMADELIMITERb"));
        }
    }
}
