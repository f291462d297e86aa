/*
 * Hosts a DetailContactView that fills a 600 by 500 form centred on its parent; AssignValues hands
 * the contact and its search tokens to the view.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelriVel.UI.MailPreview;
using SysPreviewControls.UserControls.Contacts;

namespace GalneVan.Widgets.BriroNex.Contacts
{
    /// <summary>A dialog with one contact's details, its search hits marked.</summary>
    internal class DetailContactControl : Form
    {
        private readonly DetailContactView m_objView = new DetailContactView();

        public DetailContactControl()
        {
            Text = "Contact";
            Size = new Size(600, 500);
            StartPosition = FormStartPosition.CenterParent;
            m_objView.Dock = DockStyle.Fill;
            Controls.Add(m_objView);
        }

        /// <summary>
        /// Returns false, and leaves the view empty, when the contact is null.
        /// </summary>
        public bool AssignValues(object p_objContact, Dictionary<string, HighlightTokens[]> p_dictTokens)
        {
            return m_objView.AssignValues(p_objContact, p_dictTokens);
        }
    }
}
