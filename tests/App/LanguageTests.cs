/*
 * Checks that switching to the "de" language relabels the controls from the string table: the
 * preview's four tabs, the reader's From label, the comments Save button and the contact list's
 * FullName header. Each of these texts is first set to "?", so an assertion can pass only if the
 * language change wrote the text again. The finally block resets ResourceMapper.SelectedLanguage
 * to null, so that tests run later in the same process do not run in the chosen language.
 */
using System.Linq;
using System.Windows.Forms;
using GalneVan.Tools.SysDataGridView;
using GalneVan.Widgets.BriroNex;
using MailForensicsApp;
using SelriVel.UI.MailPreview;
using Xunit;

namespace Tests.App
{
    [Collection("App")]
    public class LanguageTests
    {
        [Fact]
        public void ALanguageChangeRelabelsTabsReaderCommentsAndContactsFromTheStringTable()
        {
            using (MainForm l_objForm = AppWindow.Start())
            {
                TabControl l_objTabs = AppWindow.Find<TabControl>(l_objForm.m_objPreview);
                DataGridViewColumn l_objName = AppWindow.Find<SysDataGridView>(l_objForm.m_objContactList).Columns["FullName"];
                // The first Label inside the reader is taken to be the From label, and the first
                // Button on the fourth tab page to be the Save button.
                Label l_objFrom = AppWindow.All<Label>(AppWindow.Find<MailControl>(l_objForm.m_objPreview)).First();
                Button l_objSave = AppWindow.Find<Button>(l_objTabs.TabPages[3]);
                foreach (Control l_objLabelled in new Control[] { l_objTabs.TabPages[0], l_objTabs.TabPages[1], l_objTabs.TabPages[2], l_objTabs.TabPages[3], l_objFrom, l_objSave })
                    l_objLabelled.Text = "?";
                l_objName.HeaderText = "?";
                try
                {
                    l_objForm.m_objPreview.OnLanguageChanged("de");
                    l_objForm.m_objContactList.ChangeLanguage("de");

                    // The expected texts come from ResourceFetcher.GetString, so this assertion
                    // follows whatever the string table holds. The next line also pins the literal
                    // texts the table is expected to give for these keys.
                    Assert.Equal(new[] { "TABPAGE_M_NORMALMAILVIEW", "TABPAGE_M_HEXVIEW", "TABPAGE_M_MAILPROPERTIESVIEW", "TABPAGE_M_COMMENTSVIEW" }.Select(ResourceFetcher.GetString),
                        l_objTabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                    Assert.Equal(new[] { "Mail", "Hex", "Properties", "Comments" }, l_objTabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                    Assert.Equal(ResourceFetcher.GetString("MAILCONTROL_FROM") + ":", l_objFrom.Text);
                    Assert.Equal(ResourceFetcher.GetString("COMMENTSVIEW_BTNSUBMIT"), l_objSave.Text);
                    Assert.Equal(ResourceFetcher.ContactGridColDispNames.FULLNAME, l_objName.HeaderText);
                    // This check fails if the header was never rewritten, even if the table
                    // constant itself were "?".
                    Assert.NotEqual("?", l_objName.HeaderText);
                }
                finally
                {
                    ResourceMapper.SelectedLanguage = null;
                }
            }
        }
    }
}
