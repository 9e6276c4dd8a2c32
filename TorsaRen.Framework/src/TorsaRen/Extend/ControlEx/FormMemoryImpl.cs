using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Framework.Config;

namespace TorsaRen.Extend.ControlEx
{
    /// <summary>
    /// Keeps a form's bounds and window state in the config, under the form's Name: restores them
    /// when created (in the form's Load) and writes them when the form closes.
    /// </summary>
    public class FormMemoryImpl
    {
        private readonly Form form;
        private readonly IConfig config;
        private readonly string section;

        public FormMemoryImpl(Form form, IConfig config) : this(form, config, "FormMemory") { }

        public FormMemoryImpl(Form form, IConfig config, string section)
        {
            this.form = form;
            this.config = config;
            this.section = section;
            Restore();
            form.FormClosed += (s, e) => Save();
        }

        private void Restore()
        {
            string[] v = config.ReadString(section, form.Name, "").Split(',');
            int x, y, w, h, state;
            if (v.Length != 5 || !int.TryParse(v[0], out x) || !int.TryParse(v[1], out y) || !int.TryParse(v[2], out w)
                || !int.TryParse(v[3], out h) || !int.TryParse(v[4], out state)) return;
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = new Rectangle(x, y, w, h);
            if ((FormWindowState)state == FormWindowState.Maximized) form.WindowState = FormWindowState.Maximized;
        }

        private void Save()
        {
            Rectangle r = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            FormWindowState state = form.WindowState == FormWindowState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal;
            config.WriteString(section, form.Name, string.Format("{0},{1},{2},{3},{4}", r.X, r.Y, r.Width, r.Height, (int)state));
        }
    }

    /// <summary>
    /// ComboBox helpers.
    /// </summary>
    public static class ExComboBox
    {
        /// <summary>
        /// Index of the KeyText item with that key, or -1.
        /// </summary>
        public static int FindKeyTextItem<T>(ComboBox.ObjectCollection items, T key)
        {
            for (int i = 0; i < items.Count; i++)
            {
                KeyText<T> item = items[i] as KeyText<T>;
                if (item != null && Equals(item.Key, key)) return i;
            }
            return -1;
        }
    }

    /// <summary>
    /// Enter moves the focus on, as Tab does.
    /// </summary>
    public static class ExControlTab
    {
        public static void EnterKeyDownToNextTab(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            Control ctl = (Control)sender;
            ctl.FindForm().SelectNextControl(ctl, true, true, true, true);
            e.Handled = true;
            e.SuppressKeyPress = true;
        }
    }

    /// <summary>
    /// Shows or hides tab pages.
    /// </summary>
    public static class ExTabControl
    {
        /// <summary>
        /// Appends the page unless it is there.
        /// </summary>
        public static void TryAdd(this TabControl tc, TabPage page)
        {
            if (!tc.TabPages.Contains(page)) tc.TabPages.Add(page);
        }

        public static void TryRemove(this TabControl tc, TabPage page)
        {
            if (tc.TabPages.Contains(page)) tc.TabPages.Remove(page);
        }
    }
}
