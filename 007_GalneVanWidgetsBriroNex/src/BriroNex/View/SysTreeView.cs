/*
 * Makes a TreeView that paints double-buffered by asking the native control to draw its client
 * area into the paint Graphics, skips background erasing, and swallows left-button double-clicks
 * so that neither the native control nor the base class handles them.
 */
using System;
using System.Windows.Forms;
namespace BriroNex.View
{
    public class SysTreeView : TreeView
    {

        #region Constructor

        public SysTreeView()
        {
            // Double buffering together with UserPaint routes all drawing through OnPaint into an
            // off-screen buffer.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
        }
        #endregion

        #region Filed

        const int WM_ERASEBKGND = 0x0014;
        const int WM_PRINTCLIENT = 0x0318;
        const int PRF_CLIENT = 0x00000004;
        const int WM_PAINT = 0x000F;

        // Here we define the constant for handling the double click
        const int WM_LBUTTONDBLCLK = 0x0203;
        #endregion

        #region Override
        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.GetStyle(ControlStyles.UserPaint))
            {
                // WM_PRINTCLIENT with PRF_CLIENT makes the native tree draw into the buffer's
                // device context, and that context must be released before base.OnPaint uses the
                // Graphics.
                Message m = new Message();
                m.HWnd = Handle;
                m.Msg = WM_PRINTCLIENT;
                m.WParam = e.Graphics.GetHdc();
                m.LParam = (IntPtr)PRF_CLIENT;
                DefWndProc(ref m);
                e.Graphics.ReleaseHdc(m.WParam);
            }
            base.OnPaint(e);
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_ERASEBKGND:
                    // Returning 1 reports the background as erased, which avoids flicker because
                    // OnPaint covers the whole client area.
                    m.Result = (IntPtr)1;
                    break;
                // Here we intercept the node double click message
                case WM_LBUTTONDBLCLK:
                    // The message is not passed to base.WndProc.
                    m.Result = System.IntPtr.Zero;
                    break;
                case WM_PAINT:
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
        #endregion
    }
}
