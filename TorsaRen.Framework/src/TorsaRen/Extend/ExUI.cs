using System.Windows.Forms;

namespace TorsaRen.Extend
{
    /// <summary>
    /// Message boxes of the forms.
    /// </summary>
    public static class ExUI
    {
        public static void ShowInfo(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowErrInfo(string msg)
        {
            MessageBox.Show(msg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// True when the user answers Yes.
        /// </summary>
        public static bool Confirm(string msg)
        {
            return MessageBox.Show(msg, "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Yes, No or Cancel.
        /// </summary>
        public static DialogResult ConfirmYesNoCancel(string msg)
        {
            return MessageBox.Show(msg, "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
    }

    /// <summary>
    /// File dialogs; a cancelled dialog gives null.
    /// </summary>
    public static class ExIO
    {
        public static string GetOpenFileName(string filter, string defaultFileName, string initialDir)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
                return Show(dlg, filter, defaultFileName, initialDir);
        }

        public static string GetSaveFileName(string filter, string defaultFileName, string initialDir = null)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
                return Show(dlg, filter, defaultFileName, initialDir);
        }

        private static string Show(FileDialog dlg, string filter, string defaultFileName, string initialDir)
        {
            dlg.Filter = filter;
            dlg.FileName = defaultFileName;
            // Without a folder the dialog would start in the last one it used, which may be gone.
            dlg.InitialDirectory = string.IsNullOrEmpty(initialDir) ? System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) : initialDir;
            return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : null;
        }
    }
}
