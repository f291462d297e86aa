using System.Drawing;
using System.Windows.Forms;

namespace GalneVan.Tools
{
    public enum TabPageStyle
    {
        /// <summary>The system's tab look.</summary>
        Standard,
        /// <summary>Flat buttons without a 3-D border, painted in myBackColor.</summary>
        Flat
    }

    /// <summary>
    /// A TabControl that can draw its tabs flat, in one back colour.
    /// </summary>
    public class FlatTabControl : TabControl
    {
        private TabPageStyle m_tabPagesStyle = TabPageStyle.Standard;

        /// <summary>Colour behind the tabs.</summary>
        public Color myBackColor { get; set; } = SystemColors.Control;

        public TabPageStyle TabPagesStyle
        {
            get { return m_tabPagesStyle; }
            set
            {
                m_tabPagesStyle = value;
                Appearance = value == TabPageStyle.Flat ? TabAppearance.FlatButtons : TabAppearance.Normal;
                DrawMode = value == TabPageStyle.Flat ? TabDrawMode.OwnerDrawFixed : TabDrawMode.Normal;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0 || e.Index >= TabPages.Count)
                return;
            bool l_selected = e.Index == SelectedIndex;
            using (Brush l_back = new SolidBrush(l_selected ? SystemColors.Window : myBackColor))
                e.Graphics.FillRectangle(l_back, e.Bounds);
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, e.Bounds, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
