/*
 * Builds a SysPreviewTabControl and reaches into its first child, a TabControl, to check two
 * things. The normal-mail view's presenter must pass tag-description requests on to the control's
 * OnRequestTagDescription handler. Setting ShowNormalMailView to false must remove that page from
 * TabPages.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex.TabControls;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using GalneVan.Widgets.BriroNex.TabPages.View;
using Xunit;

namespace Tests.Widgets
{
    [Collection("WinForms")]
    public class PreviewTabControlTests
    {
        [Fact]
        public void MailTagDescriptionIsAskedFromTheHost()
        {
            using (var l_control = new SysPreviewTabControl())
            {
                // The handler echoes the tag back under "tag", so the returned dictionary shows
                // the request reached it.
                l_control.OnRequestTagDescription += (p_tag, p_id) => new Dictionary<string, string> { { "tag", p_tag } };
                // The tab page keyed "m_normalMailView" holds the view as its first control.
                var l_view = (NormalMailView)((TabControl)l_control.Controls[0]).TabPages["m_normalMailView"].Controls[0];

                var l_description = ((NormalMailViewPresenter)l_view.ObjViewPresenter).MailControl_EventGetTagDescription("Urgent", null);

                Assert.Equal("Urgent", l_description["tag"]);
            }
        }

        [Fact]
        public void AHiddenTabLeavesTheStrip()
        {
            using (var l_control = new SysPreviewTabControl())
            {
                l_control.ShowNormalMailView = false;

                Assert.False(((TabControl)l_control.Controls[0]).TabPages.ContainsKey("m_normalMailView"));
            }
        }
    }
}
