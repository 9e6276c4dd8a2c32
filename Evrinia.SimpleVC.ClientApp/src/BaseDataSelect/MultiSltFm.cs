using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataSelect
{
    /// <summary>
    /// A picker of checked rows, like CourseMultiSltFm: Values preselects on entry and holds the
    /// choice on OK (null otherwise); more than MaxCount (when above zero) is refused.
    /// </summary>
    public abstract class MultiSltFm<T> : SltFm<T> where T : class, ISlnEntity
    {
        private readonly Label MaxCountLab = new Label();
        private GridCheckBind<T> CheckBind;

        protected MultiSltFm(string title, string sourceName, bool byMainCourse) : base(title, sourceName, byMainCourse)
        {
            MainGrid.ShowEditingIcon = false;
            MaxCountLab.AutoSize = true;
            MaxCountLab.Font = new Font("SimSun", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
            MaxCountLab.ForeColor = Color.Blue;
            MaxCountLab.Location = new Point(35, 21);
            MaxCountLab.Name = "MaxCountLab";
            MaxCountLab.Text = "数量限制：";
            panel1.Controls.Add(MaxCountLab);
        }

        public IList<T> Values { get; set; }

        /// <summary>
        /// The most rows that may be chosen (zero or less: any number).
        /// </summary>
        public int MaxCount { get; set; }

        protected override GridViewBind<T> CreateBind()
        {
            return CheckBind = new GridCheckBind<T>(MainGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // All rows, so that every preselected one can be checked.
            Binding(Query(""));
            if (Values != null) CheckBind.SelectedObjects = Values;
            if (MaxCount > 0) MaxCountLab.Text += MaxCount;
            else MaxCountLab.Visible = false;
        }

        protected override void OnQuery(string name)
        {
            // The checked rows stay, first, ahead of the other rows found.
            IList<T> selected = CheckBind.SelectedObjects;
            List<T> list = new List<T>(selected);
            foreach (T x in Query(name))
            {
                if (!SGLinq.Any(selected, y => y.AutoId == x.AutoId)) list.Add(x);
            }
            Binding(list);
            CheckBind.SelectedObjects = selected;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK && MaxCount > 0 && CheckBind.SelectedObjects.Count > MaxCount)
            {
                ExUI.ShowErrInfo("选择数不得大于：" + MaxCount);
                e.Cancel = true;
            }
            else Values = DialogResult == DialogResult.OK ? CheckBind.SelectedObjects : null;
            base.OnFormClosing(e);
        }

        protected override void OnGridDoubleClick()
        {
            CheckBind.CurrentSelected = !CheckBind.CurrentSelected;
        }
    }
}
