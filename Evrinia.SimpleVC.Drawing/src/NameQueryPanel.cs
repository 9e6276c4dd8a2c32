/*
 * Name query box: a label, a text box and a button that raise Query with the trimmed text. Enter
 * or a click always queries. Two flags can also make it query when it loads and on every text
 * change. Resize keeps the box between 80 and 240 px wide and keeps the button just to its right.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// The name typed in a query panel.
    /// </summary>
    public class QueryEventArgs : TorsaRen.Extend.EventArgs<string>
    {
    }

    /// <summary>
    /// A name box with a query button; Query carries the trimmed name.
    /// </summary>
    [DefaultEvent("Query")]
    public partial class NameQueryPanel : UserControl
    {
        public NameQueryPanel()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Raw text, not trimmed; only Query's value is trimmed.
        /// </summary>
        public string NameValue { get { return NameTb.Text; } set { NameTb.Text = value; } }
        /// <summary>
        /// The label's caption.
        /// </summary>
        new public string Text { get { return NameLab.Text; } set { NameLab.Text = value; } }
        public bool IsAutoDoQuery_Load { get; set; }
        /// <summary>
        /// When set, every keystroke raises Query at once, with no delay.
        /// </summary>
        public bool IsAutoDoQuery_TextChanged { get; set; }
        public event EventHandler<QueryEventArgs> Query;
        public void DoQuery()
        {
            if (Query != null) Query(this, new QueryEventArgs { Value = NameTb.Text.Trim() });
        }
        private void NameQueryPanel_Resize(object sender, EventArgs e)
        {
            // Room left after the box's left edge, the button, a 5 px gap and a 10 px margin: a
            // 454 px panel gives 454 - 72 - 75 - 15 = 292, clamped to 240.
            int width = this.Width - NameTb.Left - QueryBtn.Width - 5 - 10; //- border 10
            if (width < 80) width = 80; else if (width > 240) width = 240;
            NameTb.Width = width;
            QueryBtn.Left = NameTb.Left + NameTb.Width + 5;
        }
        private void NameQueryPanel_Load(object sender, EventArgs e)
        {
            // Load is raised once, before the control is first shown, so this gives the host an
            // initial result.
            if (this.IsAutoDoQuery_Load) DoQuery();
        }
        private void NameTb_TextChanged(object sender, EventArgs e)
        {
            if (this.IsAutoDoQuery_TextChanged) DoQuery();
        }
        private void NameTb_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') DoQuery();
        }
        private void QueryBtn_Click(object sender, EventArgs e)
        {
            DoQuery();
        }
    }
}
