/*
 * Shows the relay servers of a mail as a list. The presenter unfolds the mail's transport headers
 * and takes each "Received:" header as one hop of [from host, by host, IP]. LoadViewDetails then
 * writes one numbered row per hop, and for each non-empty IP asks the OnGetIPDetails handler for
 * domain, latitude and longitude. Each server adds its Received header at the top, so the
 * presenter reverses the order to put the oldest hop first.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    /// <summary>
    /// The servers a mail passed, oldest first, read from its "Received:" headers: each hop's
    /// sending and receiving host and IP, with the place of the IP that the host looks up
    /// (OnGetIPDetails).
    /// </summary>
    public class EmailHopView : ViewUserControl
    {
        private const string CLASS_NAME = "EmailHopView";

        /// <summary>
        /// A handler may return null; that hop then shows empty domain and location cells.
        /// </summary>
        public delegate IPDetails GetIPDetails(string p_IP);
        public event GetIPDetails OnGetIPDetails;

        private readonly ListView m_listHops = new ListView();

        public EmailHopView()
        {
            m_listHops.Dock = DockStyle.Fill;
            m_listHops.View = System.Windows.Forms.View.Details;
            m_listHops.FullRowSelect = true;
            foreach (string l_column in new string[] { "#", "From", "By", "IP", "Domain", "Latitude", "Longitude" })
                m_listHops.Columns.Add(l_column, 100);
            Controls.Add(m_listHops);
        }

        protected override void createPresenter()
        {
            ObjViewPresenter = new EmailHopViewPresenter();
        }

        internal override bool LoadViewDetails(object p_viewDetails)
        {
            try
            {
                SetNoPreviewImage();
                m_listHops.Items.Clear();
                List<string[]> l_hops = p_viewDetails as List<string[]>;
                // Anything other than a hop list, such as the presenter's null for a mail without
                // headers, leaves the list empty and returns false.
                if (l_hops == null)
                    return false;
                for (int i = 0; i < l_hops.Count; i++)
                {
                    // A lookup happens only when a handler is attached and the hop has an IP. A
                    // hop without a dotted IP has an empty IP cell and no lookup.
                    IPDetails l_details = OnGetIPDetails == null || string.IsNullOrEmpty(l_hops[i][2]) ? null : OnGetIPDetails(l_hops[i][2]);
                    // Numbering is 1-based and follows the list order, oldest hop first.
                    m_listHops.Items.Add(new ListViewItem(new string[] { (i + 1).ToString(), l_hops[i][0], l_hops[i][1], l_hops[i][2],
                        l_details == null ? "" : l_details.DestinationDomainName,
                        l_details == null ? "" : l_details.Latitude, l_details == null ? "" : l_details.Longitude }));
                }
                return true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", ex);
                // Rows added before the exception stay in the list.
                return false;
            }
        }

        internal override void ResetControl()
        {
            m_listHops.Items.Clear();
            base.ResetControl();
        }

        /// <summary>Reads the hops (from host, by host, first IP) from a mail's transport headers.</summary>
        internal class EmailHopViewPresenter : ViewPresenter
        {
            internal override object InitViewDetails(object p_objectToView)
            {
                Mail l_mail = p_objectToView as Mail;
                if (l_mail == null || string.IsNullOrEmpty(l_mail.TransportMessageHeader))
                    return null;
                // Unfolds headers: a line break followed by spaces or tabs becomes one space, so a
                // Received header spread over several lines matches as one. For example,
                // "Received: from a\r\n\tby b" becomes "Received: from a by b".
                string l_headers = Regex.Replace(l_mail.TransportMessageHeader, @"\r?\n[ \t]+", " ");
                List<string[]> l_hops = new List<string[]>();
                // Multiline makes ^ and $ match at each line, and IgnoreCase also accepts
                // "received:".
                foreach (Match l_received in Regex.Matches(l_headers, @"^Received:(.*)$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    string l_value = l_received.Groups[1].Value;
                    // Insert(0) reverses the header order: headers A, B, C from top to bottom give
                    // hops C, B, A. A pattern that does not match gives an empty string. The IP is
                    // the first dotted group of four 1–3 digit numbers in the header, with no
                    // check that each number is 255 or less.
                    l_hops.Insert(0, new string[] {
                        Regex.Match(l_value, @"\bfrom\s+(\S+)", RegexOptions.IgnoreCase).Groups[1].Value,
                        Regex.Match(l_value, @"\bby\s+([^\s;]+)", RegexOptions.IgnoreCase).Groups[1].Value,
                        Regex.Match(l_value, @"\b(\d{1,3}(\.\d{1,3}){3})\b").Groups[1].Value });
                }
                return l_hops;
            }
        }
    }
}
