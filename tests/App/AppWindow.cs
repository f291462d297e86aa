/*
 * Drives the program's MainForm from the tests in place of a user. Start builds the sample folder,
 * opens the window on it and pumps messages so the window is created and laid out. Pump and Until
 * run the WinForms message loop by hand, because no Application.Run loop is running on the test
 * thread. Find and All search the control tree. Click sends raw mouse messages to a control's
 * WndProc by reflection, and CloseDialog uses a timer to close the modal dialogs that such clicks
 * open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MailForensicsApp;

namespace Tests.App
{
    /// <summary>
    /// Starts the program's window on a fresh folder and works its controls as a user does:
    /// mouse messages go through the controls' own WndProc.
    /// </summary>
    internal static class AppWindow
    {
        public static MainForm Start()
        {
            string l_strFolder = AppFolder.Make();
            // The form and its FolderReader are both given the same freshly made folder.
            MainForm l_objForm = new MainForm(l_strFolder, new FolderReader(l_strFolder));
            // The form is shown and messages are pumped so that its controls get handles and a
            // layout before any test clicks. Click needs a control's Handle.
            l_objForm.Show();
            Pump();
            return l_objForm;
        }

        /// <summary>
        /// Pump calls DoEvents, then sleeps 5 ms, and repeats until the given time has passed.
        /// Because it is a do-loop, messages are processed at least once even for zero
        /// milliseconds.
        /// </summary>
        public static void Pump(int p_intMilliseconds = 50)
        {
            DateTime l_objEnd = DateTime.Now.AddMilliseconds(p_intMilliseconds);
            do { Application.DoEvents(); System.Threading.Thread.Sleep(5); } while (DateTime.Now < l_objEnd);
        }

        /// <summary>Waits (pumping messages) until p_funcDone holds, at most two seconds.</summary>
        public static bool Until(Func<bool> p_funcDone)
        {
            // 200 rounds of Pump(10) make the limit of about two seconds; it runs longer when
            // message handling is slow. The condition is checked once more on return, so a state
            // reached in the last round still counts.
            for (int i = 0; i < 200 && !p_funcDone(); i++)
                Pump(10);
            return p_funcDone();
        }

        public static T Find<T>(Control p_objParent, string p_strName = null) where T : Control
        {
            // First throws InvalidOperationException when no control matches. With a null name,
            // Find returns the first control of type T in the walk order, so tests that pass no
            // name depend on the order the controls were added in.
            return All<T>(p_objParent).First(c => p_strName == null || c.Name == p_strName);
        }

        public static IEnumerable<T> All<T>(Control p_objParent) where T : Control
        {
            // Each child is yielded before its own descendants, so the walk is depth-first and in
            // pre-order over every Controls collection.
            foreach (Control l_objChild in p_objParent.Controls)
            {
                if (l_objChild is T)
                    yield return (T)l_objChild;
                foreach (T l_objInner in All<T>(l_objChild))
                    yield return l_objInner;
            }
        }

        /// <summary>Runs p_action and closes the modal dialog it opens; gives that dialog's title and texts, or null when none opened.</summary>
        public static string CloseDialog(Action p_action)
        {
            string l_strTitle = null;
            // A WinForms timer ticks on this thread, so it still fires while the modal dialog's
            // own message loop runs inside p_action. Without it, a ShowDialog call would block
            // p_action until someone closed the dialog. The timer is disposed once p_action
            // returns, so a dialog opened after that is left open. If several dialogs open in
            // turn, only the texts of the last one are kept.
            using (Timer l_objTimer = new Timer { Interval = 50 })
            {
                l_objTimer.Tick += (s, e) =>
                {
                    Form l_objDialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (l_objDialog != null)
                    {
                        // The dialog's title and the Text of every control in it are joined with
                        // "|", so a test can look for a label's text with Contains.
                        l_strTitle = string.Join("|", new[] { l_objDialog.Text }.Concat(All<Control>(l_objDialog).Select(c => c.Text)));
                        l_objDialog.Close();
                    }
                };
                l_objTimer.Start();
                p_action();
            }
            return l_strTitle;
        }

        /// <summary>A left (or right) click, or a double click, on a grid cell.</summary>
        public static void ClickCell(DataGridView p_objGrid, int p_intColumn, int p_intRow, MouseButtons p_enButton = MouseButtons.Left, bool p_bDouble = false)
        {
            // The click lands at the middle of the cell's displayed rectangle. A cell that is
            // scrolled out of view has an empty rectangle, so the click would go to its top-left
            // corner point instead.
            Rectangle l_objCell = p_objGrid.GetCellDisplayRectangle(p_intColumn, p_intRow, false);
            Click(p_objGrid, new Point(l_objCell.X + l_objCell.Width / 2, l_objCell.Y + l_objCell.Height / 2), p_enButton, p_bDouble);
        }

        public static void Click(Control p_objControl, Point p_objPoint, MouseButtons p_enButton = MouseButtons.Left, bool p_bDouble = false)
        {
            MethodInfo l_objWndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            // The point is packed into lParam as Windows does: Y in the high 16 bits and X in the
            // low 16. For example, the point (30, 12) gives 12<<16 | 30 = 786462.
            IntPtr l_ptrPoint = (IntPtr)((p_objPoint.Y << 16) | (p_objPoint.X & 0xFFFF));
            Cursor.Position = p_objControl.PointToScreen(p_objPoint);
            Pump();
            // 0x201 and 0x204 are WM_LBUTTONDOWN and WM_RBUTTONDOWN; the up message follows at +1
            // and the double-click message at +2. wParam carries MK_LBUTTON (1) or MK_RBUTTON (2)
            // on the down message, and zero on the up message, since no button is held by then.
            int l_intDown = p_enButton == MouseButtons.Right ? 0x204 : 0x201;
            IntPtr l_ptrButton = (IntPtr)(p_enButton == MouseButtons.Right ? 2 : 1);
            l_objWndProc.Invoke(p_objControl, new object[] { Message.Create(p_objControl.Handle, l_intDown, l_ptrButton, l_ptrPoint) });
            l_objWndProc.Invoke(p_objControl, new object[] { Message.Create(p_objControl.Handle, l_intDown + 1, IntPtr.Zero, l_ptrPoint) });
            // A double click is sent the way Windows sends one: a first down/up pair, then the
            // double-click message, then another up.
            if (p_bDouble)
            {
                l_objWndProc.Invoke(p_objControl, new object[] { Message.Create(p_objControl.Handle, l_intDown + 2, l_ptrButton, l_ptrPoint) });
                l_objWndProc.Invoke(p_objControl, new object[] { Message.Create(p_objControl.Handle, l_intDown + 1, IntPtr.Zero, l_ptrPoint) });
            }
            Pump();
        }
    }
}
