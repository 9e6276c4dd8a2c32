/*
 * Turns the grid picker frame of SltFm into a one-row dialog. The constructor locks the grid to a
 * single read-only selection and adds the 选择空项 button. OnLoad preselects Value once the base load
 * has built Bind, and each load or requery re-evaluates whether OK may be pressed. On close the
 * dialog result decides what Value holds, and both a grid double-click and 选择空项 finish through
 * OkBtn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataSelect
{
    /// <summary>
    /// A picker of one row, like GradeSingleSltFm: Value preselects on entry and holds the choice on
    /// OK (null otherwise); 选择空项 shows when AllowNull is set.
    /// </summary>
    public abstract class SingleSltFm<T> : SltFm<T> where T : class, ISlnEntity
    {
        protected readonly Button ClearBtn = new Button();

        protected SingleSltFm(string title, string sourceName, bool byMainCourse) : base(title, sourceName, byMainCourse)
        {
            MainGrid.MultiSelect = false;
            MainGrid.ReadOnly = true;
            ClearBtn.Location = new Point(38, 18);
            ClearBtn.Name = "ClearBtn";
            ClearBtn.Size = new Size(66, 23);
            ClearBtn.TabIndex = 2;
            ClearBtn.Text = "选择空项";
            ClearBtn.Click += ClearBtn_Click;
            panel1.Controls.Add(ClearBtn);
        }

        public T Value { get; set; }

        public bool AllowNull { get; set; }

        protected override GridViewBind<T> CreateBind()
        {
            return new GridViewBind<T>(MainGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This must follow base.OnLoad, which creates Bind and runs the first query; before
            // that call Bind is null.
            if (Value != null) Bind.Current = Value;
            ClearBtn.Visible = AllowNull;
            SetControlEnabled();
        }

        protected override void OnQuery(string name)
        {
            Binding(Query(name));
            SetControlEnabled();
        }

        private void SetControlEnabled()
        {
            OkBtn.Enabled = Bind.IsOnlyOneSelect;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Value is set before base.OnFormClosing, so the base's saving of the name filter runs
            // afterwards. Any result other than OK, including closing with the window's close box,
            // leaves Value null.
            Value = DialogResult == DialogResult.OK ? Bind.CurrentSelect : null;
            base.OnFormClosing(e);
        }

        protected override void OnGridDoubleClick()
        {
            // A double-click also selects in the grid, so it counts as OK only when OK is enabled.
            if (OkBtn.Enabled) OkBtn.ControlClick();
        }

        private void ClearBtn_Click(object sender, EventArgs e)
        {
            // Clears the rows and closes through OkBtn, whose DialogResult is OK, so Value is
            // taken from Bind.CurrentSelect with nothing selected.
            Bind.ClearSelection();
            OkBtn.ControlClick();
        }
    }
}
