/*
 * Supplies the shared layout and lifecycle of the grid pickers, and leaves the row source, the
 * remembered filter, the binding and the reaction to a query to subclasses. The constructor picks
 * one of two query panels, so exactly one of QueryUc and TchQueryUc is set, and every later branch
 * tests TchQueryUc for null; both panels raise OnQuery with the typed name. OnLoad must build Bind
 * before it triggers the first query, because the subclass's OnQuery ends in Binding, which uses
 * Bind. When a close is not cancelled, the panel's current name text goes back to LastName for the
 * next opening.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataSelect
{
    /// <summary>
    /// The frame of the grid pickers, as in GradeSingleSltFm and CourseMultiSltFm: a name query on
    /// top (NameQueryPanel_Tch for teachers, whose main course may filter them), the grid, 确定/取消,
    /// and the name filter remembered for the next opening.
    /// </summary>
    public abstract class SltFm<T> : Form where T : class, ISlnEntity
    {
        protected readonly DataGridView MainGrid = new DataGridView();
        protected readonly Panel panel1 = new Panel();
        protected readonly Button OkBtn = new Button();
        protected readonly Button CancelBtn = new Button();
        private readonly NameQueryPanel QueryUc;
        private readonly NameQueryPanel_Tch TchQueryUc;
        private readonly string sourceName;

        protected SltFm(string title, string sourceName, bool byMainCourse)
        {
            this.sourceName = sourceName;
            UserControl queryUc;
            if (byMainCourse)
            {
                queryUc = TchQueryUc = new NameQueryPanel_Tch();
                TchQueryUc.Query += (s, e) => OnQuery(e.Value);
            }
            else
            {
                queryUc = QueryUc = new NameQueryPanel();
                QueryUc.Query += (s, e) => OnQuery(e.Value);
            }
            queryUc.Dock = DockStyle.Top;
            queryUc.Name = "QueryUc";
            MainGrid.AllowUserToAddRows = false;
            MainGrid.AllowUserToDeleteRows = false;
            MainGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            MainGrid.Dock = DockStyle.Fill;
            MainGrid.Name = "MainGrid";
            MainGrid.RowTemplate.Height = 23;
            MainGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MainGrid.TabIndex = 1;
            MainGrid.DoubleClick += (s, e) => OnGridDoubleClick();
            OkBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            OkBtn.DialogResult = DialogResult.OK;
            OkBtn.Location = new Point(332, 18);
            OkBtn.Name = "OkBtn";
            OkBtn.Size = new Size(66, 23);
            OkBtn.TabIndex = 3;
            OkBtn.Text = "确定";
            CancelBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            CancelBtn.DialogResult = DialogResult.Cancel;
            CancelBtn.Location = new Point(404, 18);
            CancelBtn.Name = "CancelBtn";
            CancelBtn.Size = new Size(66, 23);
            CancelBtn.TabIndex = 4;
            CancelBtn.Text = "取消";
            panel1.Size = new Size(502, 53);
            panel1.Controls.Add(OkBtn);
            panel1.Controls.Add(CancelBtn);
            panel1.Dock = DockStyle.Bottom;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(502, 376);
            // MainGrid is added first. Docking lays out controls from the end of the collection,
            // so the query panel and the bottom panel take their edges before the grid fills what
            // is left.
            Controls.Add(MainGrid);
            Controls.Add(panel1);
            Controls.Add(queryUc);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MinimizeBox = false;
            MinimumSize = new Size(510, 400);
            Name = GetType().Name;
            Text = title;
        }

        protected GridViewBind<T> Bind { get; private set; }

        /// <summary>
        /// The course the teacher query panel may filter by; set before the form is shown.
        /// </summary>
        protected EnVCCourse MainCourseOfQuery { get; set; }

        /// <summary>
        /// The main course the rows must have now, or null.
        /// </summary>
        protected EnVCCourse CourseFilter
        {
            // This is null for the plain name panel and while the teacher panel's course filter is
            // off, so subclasses then pass null as the course.
            get { return TchQueryUc != null && TchQueryUc.IsMainCourseFiltrate ? TchQueryUc.MainCourse : null; }
        }

        /// <summary>
        /// The rows whose name holds the text ("" gives all).
        /// </summary>
        protected abstract IList<T> Query(string name);

        /// <summary>
        /// The name filter kept in BaseDataSelectCommon for this kind.
        /// </summary>
        protected abstract string LastName { get; set; }

        protected abstract GridViewBind<T> CreateBind();

        protected abstract void OnQuery(string name);

        protected abstract void OnGridDoubleClick();

        protected void Binding(IList<T> values)
        {
            // The key joins the current solution's name with sourceName. For example, a solution
            // named A with sourceName "_班级" gives "A_班级", so each solution and each kind bind
            // under their own key.
            Bind.Binding(values, WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + sourceName);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Bind exists only from here on, and every OnQuery path reaches Binding, so this must
            // come before the queries below.
            Bind = CreateBind();
            Bind.Comparison = BaseDataSelectCommon.SlnEntityAutoIdComparison<T>;
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            if (TchQueryUc == null)
            {
                // The remembered filter is restored before querying, so the first list already
                // honours it.
                QueryUc.NameValue = LastName;
                QueryUc.DoQuery();
            }
            else
            {
                TchQueryUc.NameValue = LastName;
                // The setter queries.
                TchQueryUc.MainCourse = MainCourseOfQuery;
            }
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // This is skipped when an override has already set e.Cancel, so a refused close does
            // not overwrite the remembered filter.
            if (!e.Cancel) LastName = TchQueryUc == null ? QueryUc.NameValue : TchQueryUc.NameValue;
            base.OnFormClosing(e);
        }
    }
}
