/*
 * A user control with a name box, a query button and a main-course-match checkbox; it raises Query
 * carrying the trimmed box text. Enter, a button click, DoQuery, toggling the checkbox and setting
 * MainCourse raise it whenever a handler is attached. Load and text edits raise it only when their
 * IsAutoDoQuery flags are set. The event args carry only the text, and the filter state is exposed
 * through IsMainCourseFiltrate and MainCourse. The checkbox is enabled only while MainCourse is
 * non-null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.Drawing
{
    [DefaultEvent("Query")]
    public partial class NameQueryPanel_Tch : UserControl
    {
        public NameQueryPanel_Tch()
        {
            InitializeComponent();
        }
        public string NameValue { get { return NameTb.Text; } set { NameTb.Text = value; } }
        /// <summary>
        /// Hides Control.Text, so Text reads and sets the label caption rather than the control's
        /// own text.
        /// </summary>
        new public string Text { get { return NameLab.Text; } set { NameLab.Text = value; } }
        private bool _IsAutoDoQuery_Load;
        public bool IsAutoDoQuery_Load { get { return _IsAutoDoQuery_Load; } set { _IsAutoDoQuery_Load = value; } }
        private bool _IsAutoDoQuery_TextChanged;
        public bool IsAutoDoQuery_TextChanged { get { return _IsAutoDoQuery_TextChanged; } set { _IsAutoDoQuery_TextChanged = value; } }
        public event EventHandler<QueryEventArgs> Query;
        public void DoQuery()
        {
            // QueryBtn_Click uses neither argument, so passing null is the same path as a real
            // click.
            QueryBtn_Click(this, null);
        }
        private void NameQueryPanel_Tch_Resize(object sender, EventArgs e)
        {
            // With the designer sizes (Width 454, box left 72, button 75) this is 454-72-75-5-10 =
            // 292, clamped to 240, and the button then moves to 72+240+5 = 317.
            int width = this.Width - NameTb.Left - QueryBtn.Width - 5 - 10; //- border 10
            if (width < 80) width = 80; else if (width > 240) width = 240;
            NameTb.Width = width;
            QueryBtn.Left = NameTb.Left + NameTb.Width + 5;
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsMainCourseFiltrate { get { return MatchMainCourseCb.Enabled && MatchMainCourseCb.Checked; } }
        private EnVCCourse _MainCourse;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EnVCCourse MainCourse
        {
            get { return _MainCourse; }
            set
            {
                _MainCourse = value;
                MatchMainCourseCb.Enabled = (_MainCourse != null);
                // Any assignment, including null and one made before Load, raises a query at once.
                DoQuery();
            }
        }

        private void NameQueryPanel_Tch_Load(object sender, EventArgs e)
        {
            // Covers the case where MainCourse was never set, leaving the checkbox disabled.
            MatchMainCourseCb.Enabled = (MainCourse != null);
            if (this.IsAutoDoQuery_Load && Query != null)
            {
                Query(this, new QueryEventArgs { Value = NameTb.Text.Trim() });
            }
        }

        private void NameTb_TextChanged(object sender, EventArgs e)
        {
            if (this.IsAutoDoQuery_TextChanged && Query != null)
            {
                Query(this, new QueryEventArgs { Value = NameTb.Text.Trim() });
            }
        }

        private void NameTb_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the Enter key.
            if (e.KeyChar == '\r' && Query != null)
            {                
                Query(this, new QueryEventArgs { Value = NameTb.Text.Trim() });
            }
        }

        private void QueryBtn_Click(object sender, EventArgs e)
        {
            if (Query != null)
            {
                Query(this, new QueryEventArgs { Value = NameTb.Text.Trim() });
            }
        }

        private void MatchMainCourseCb_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on both checking and unchecking.
            DoQuery();
        }
    }
}
