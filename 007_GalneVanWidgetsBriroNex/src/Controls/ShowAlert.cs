using System.Windows.Forms;

namespace PrinoVex.Gadgets
{
    /// <summary>The buttons of an alert.</summary>
    public enum Choice { OK, OKCancel, YesNo, YesNoCancel }

    /// <summary>The icon of an alert.</summary>
    public enum IconType { None, Information, Warning, Stop, Question }

    public static class Util
    {
        /// <summary>
        /// Shows a message box titled with the product (and company), and returns the button
        /// the user pressed.
        /// </summary>
        public static DialogResult ShowAlert(string p_companyName, string p_productName, string p_message, Choice p_choice, IconType p_icon)
        {
            string l_title = string.IsNullOrEmpty(p_companyName) ? p_productName : p_companyName + " " + p_productName;
            MessageBoxButtons l_buttons = p_choice == Choice.OKCancel ? MessageBoxButtons.OKCancel
                : p_choice == Choice.YesNo ? MessageBoxButtons.YesNo
                : p_choice == Choice.YesNoCancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.OK;
            MessageBoxIcon l_icon = p_icon == IconType.Information ? MessageBoxIcon.Information
                : p_icon == IconType.Warning ? MessageBoxIcon.Warning
                : p_icon == IconType.Stop ? MessageBoxIcon.Stop
                : p_icon == IconType.Question ? MessageBoxIcon.Question : MessageBoxIcon.None;
            return MessageBox.Show(p_message, l_title ?? string.Empty, l_buttons, l_icon);
        }
    }
}
