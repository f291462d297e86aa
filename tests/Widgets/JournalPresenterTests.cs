/*
 * Checks that JournalPresenter writes a journal item's Duration into the Duration column of its
 * JournalDT table, and that adding the same item twice gives two rows with the same text while the
 * item keeps its minutes.
 */
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex.Journals;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace Tests.Widgets
{
    public class JournalPresenterTests
    {
        /// <summary>A journal's row shows its duration in hours from 60 minutes on, and the item keeps its minutes.</summary>
        [Fact]
        public void AJournalAddedTwiceShowsTheSameDuration()
        {
            JournalPresenter l_objPresenter = new JournalPresenter();
            JournalItem l_objJournal = new JournalItem { Subject = "Call", Duration = 150, Journal_ID = new MailID("F", "j1") };

            l_objPresenter.AddJournal(l_objJournal, new ImageList());
            l_objPresenter.AddJournal(l_objJournal, new ImageList());

            // 150 minutes shows as whole hours, "2 hours", not 2.5.
            Assert.Equal("2 hours", l_objPresenter.JournalDT.Rows[0]["Duration"]);
            Assert.Equal("2 hours", l_objPresenter.JournalDT.Rows[1]["Duration"]);
            Assert.Equal(150, l_objJournal.Duration);
        }
    }
}
