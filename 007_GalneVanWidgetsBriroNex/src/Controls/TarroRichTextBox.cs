namespace Tarro.Windows.Forms
{
    /// <summary>
    /// The rich text box the source views use: the Windows Forms one, read-only text and RTF.
    /// </summary>
    public class RichTextBox : System.Windows.Forms.RichTextBox
    {
    }
}
