/*
 * Wraps MessageBox.Show in three static helpers that differ only in their icon (information,
 * warning, error); each shows a modal dialog with a single OK button and returns once it closes.
 */
using System.Windows.Forms;

namespace BaiDuYunShare.Helper
{
    public class MsgBox
    {
        public static void MsgBoxShowInfo(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void MsgBoxShowWarning(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void MsgBoxShowError(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
