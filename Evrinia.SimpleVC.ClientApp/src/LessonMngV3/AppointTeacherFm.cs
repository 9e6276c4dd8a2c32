/*
 * Shows a two-pane dialog with class lesson rows on the left, filtered by grade and course, and
 * teachers on the right, found by name. Picking a teacher by double click or with the "<<" button
 * writes its id and name onto the selected rows. The filtered lists hold the manager's own row
 * objects, so refiltering keeps edits. Save and OK pass all rows to the manager, which sends only
 * the changed lessons, and a failed save on OK keeps the dialog open. Rows are loaded when the
 * form is constructed, from the solution open at that moment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.Criterion;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// Dialog that applies one teacher to the selected class lessons in the left grid, as
    /// AppointClassroomFm does with rooms; edits stay in memory until Save or OK.
    /// </summary>
    public class AppointTeacherFm : Form
    {
        private DataGridView SquadLessonGrid;
        private DataGridView TeacherGrid;
        private WhereCtlCodeIntCb GradeWc;
        private WhereCtlCodeIntCb CourseWc;
        private NameQueryPanel NameQueryUc;
        private Button AppointBtn;
        private Panel panel1;
        private Panel panel2;
        private SplitContainer splitContainer1;
        protected Button SaveBtn;
        protected Button OkBtn;
        protected Button CancelBtn;
        private IGridViewBind<EnVCTeacher> TeacherBind;
        private IGridViewBind<ViewGradeLesson_ImportExportAptTcher> SquadLessonBind;
        /// <summary>
        /// Built in the constructor; its GradeList and CourseList feed the filter combos through
        /// LoadItems, and its ViewValues are the rows edited here.
        /// </summary>
        private AppointTeacherMng Mng;

        public AppointTeacherFm()
        {
            InitializeComponent();
            Mng = new AppointTeacherMng();
        }

        private void InitializeComponent()
        {
            SquadLessonGrid = new DataGridView();
            TeacherGrid = new DataGridView();
            GradeWc = new WhereCtlCodeIntCb();
            CourseWc = new WhereCtlCodeIntCb();
            NameQueryUc = new NameQueryPanel();
            AppointBtn = new Button();
            panel1 = new Panel();
            panel2 = new Panel();
            splitContainer1 = new SplitContainer();
            SaveBtn = new Button();
            OkBtn = new Button();
            CancelBtn = new Button();
            panel1.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();

            foreach (DataGridView grid in new[] { SquadLessonGrid, TeacherGrid })
            {
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                grid.Dock = DockStyle.Fill;
                grid.ReadOnly = true;
                grid.RowTemplate.Height = 23;
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            SquadLessonGrid.Name = "SquadLessonGrid";
            SquadLessonGrid.TabIndex = 2;
            TeacherGrid.MultiSelect = false;
            TeacherGrid.Name = "TeacherGrid";
            TeacherGrid.TabIndex = 5;
            TeacherGrid.DoubleClick += TeacherGrid_DoubleClick;

            GradeWc.Location = new Point(12, 12);
            GradeWc.Name = "GradeWc";
            GradeWc.Size = new Size(212, 25);
            GradeWc.Text = "年级：";
            GradeWc.TextAlign = WhereContentAlignment.MiddleRight;
            GradeWc.TextSectionLength = 83;
            GradeWc.LoadItems += (s, e) => { foreach (var item in Mng.GradeList) e.Value.Add(item); };
            GradeWc.WhereChanged += GradeWc_WhereChanged;
            CourseWc.Location = new Point(12, 42);
            CourseWc.Name = "CourseWc";
            CourseWc.Size = new Size(212, 25);
            CourseWc.TabIndex = 1;
            CourseWc.Text = "课程：";
            CourseWc.TextAlign = WhereContentAlignment.MiddleRight;
            CourseWc.TextSectionLength = 83;
            CourseWc.LoadItems += (s, e) => { foreach (var item in Mng.CourseList) e.Value.Add(item); };
            CourseWc.WhereChanged += GradeWc_WhereChanged;
            panel2.Controls.Add(CourseWc);
            panel2.Controls.Add(GradeWc);
            panel2.Dock = DockStyle.Top;
            panel2.Size = new Size(364, 84);
            panel2.TabIndex = 1;

            AppointBtn.BackColor = Color.LightSteelBlue;
            AppointBtn.Dock = DockStyle.Left;
            AppointBtn.Font = new Font("SimSun", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            AppointBtn.Name = "AppointBtn";
            AppointBtn.Size = new Size(30, 281);
            AppointBtn.TabIndex = 4;
            AppointBtn.Text = "<<";
            AppointBtn.UseVisualStyleBackColor = false;
            AppointBtn.Click += TeacherGrid_DoubleClick;
            NameQueryUc.Dock = DockStyle.Top;
            NameQueryUc.Name = "NameQueryUc";
            NameQueryUc.Size = new Size(264, 84);
            NameQueryUc.TabIndex = 3;
            NameQueryUc.Query += NameQueryUc_Query;

            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(SquadLessonGrid);
            splitContainer1.Panel1.Controls.Add(panel2);
            splitContainer1.Panel2.Controls.Add(TeacherGrid);
            splitContainer1.Panel2.Controls.Add(AppointBtn);
            splitContainer1.Panel2.Controls.Add(NameQueryUc);
            splitContainer1.Size = new Size(632, 365);
            splitContainer1.SplitterDistance = 364;

            SaveBtn.Location = new Point(30, 18);
            SaveBtn.Name = "SaveBtn";
            SaveBtn.Size = new Size(75, 23);
            SaveBtn.TabIndex = 6;
            SaveBtn.Text = "保存";
            SaveBtn.Click += (s, e) => Save();
            OkBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            OkBtn.DialogResult = DialogResult.OK;
            OkBtn.Location = new Point(482, 18);
            OkBtn.Name = "OkBtn";
            OkBtn.Size = new Size(66, 23);
            OkBtn.TabIndex = 7;
            OkBtn.Text = "确定";
            CancelBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            CancelBtn.DialogResult = DialogResult.Cancel;
            CancelBtn.Location = new Point(554, 18);
            CancelBtn.Name = "CancelBtn";
            CancelBtn.Size = new Size(66, 23);
            CancelBtn.TabIndex = 8;
            CancelBtn.Text = "取消";
            panel1.Controls.Add(SaveBtn);
            panel1.Controls.Add(OkBtn);
            panel1.Controls.Add(CancelBtn);
            panel1.Dock = DockStyle.Bottom;
            panel1.Size = new Size(632, 53);

            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(632, 418);
            Controls.Add(splitContainer1);
            Controls.Add(panel1);
            MinimizeBox = false;
            MinimumSize = new Size(640, 445);
            Name = "AppointTeacherFm";
            Text = "安排教师";
            FormClosing += AppointTeacherFm_FormClosing;
            Load += AppointTeacherFm_Load;
            panel1.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }

        private void AppointTeacherFm_Load(object sender, EventArgs e)
        {
            // Both bindings must exist before DoQuery below, whose handler binds into TeacherBind.
            TeacherBind = new GridViewBind<EnVCTeacher>(TeacherGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            SquadLessonBind = new GridViewBind<ViewGradeLesson_ImportExportAptTcher>(SquadLessonGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            // The check columns serve the grade lesson import only.
            SquadLessonGrid.Columns["IsEnabledText"].Visible = false;
            SquadLessonGrid.Columns["Changing"].Visible = false;
            // Fills the teacher grid on opening; the handler puts the "空" row first.
            NameQueryUc.DoQuery();
            // Reads NowSolution.Name, so an open solution is required here.
            SquadLessonBind.Binding(Mng.ViewValues, WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_教师安排");
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        /// <summary>
        /// OK saves; a failed save keeps the dialog open with the edits.
        /// </summary>
        private void AppointTeacherFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only OK saves on close; Cancel or the close box discards any edits not already saved
            // with the Save button.
            if (DialogResult == DialogResult.OK) e.Cancel = !Save();
        }

        private bool Save()
        {
            KeyText<bool> result = Mng.Save();
            // The error is shown here, so callers act only on the returned flag.
            if (!result.Key) ExUI.ShowErrInfo("教师安排保存失败，信息：" + result.Text);
            return result.Key;
        }

        /// <summary>
        /// Also handles the "&lt;&lt;" button: the current teacher goes to every selected lesson,
        /// and the "空" row (AutoId 0) clears theirs.
        /// </summary>
        private void TeacherGrid_DoubleClick(object sender, EventArgs e)
        {
            EnVCTeacher teacher = TeacherBind.Current;
            // With no current teacher nothing changes.
            if (teacher == null) return;
            foreach (var item in SquadLessonBind.SelectedObjects)
            {
                item.TeacherId = teacher.AutoId;
                // AutoId 0 marks the "空" row; its id 0 is later sent as no teacher, and the name
                // is cleared rather than shown as "空".
                item.TeacherName = teacher.AutoId == 0 ? null : teacher.Name;
            }
            // Redraws the grid so the changed teacher names appear.
            SquadLessonBind.Refresh();
        }

        private void NameQueryUc_Query(object sender, QueryEventArgs e)
        {
            IList<EnVCTeacher> values = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.TeacherMng.Query(e.Value, null);
            // Inserted at index 0 after every query, so the clearing choice stays first whatever
            // the name filter; no AutoId is set on it, which the AutoId 0 test in the double-click
            // handler relies on.
            values.Insert(0, new EnVCTeacher { Name = "空" });
            TeacherBind.Binding(values, WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_教师");
        }

        private void GradeWc_WhereChanged(object sender, WhereNodeEventArgs e)
        {
            var gradeItem = GradeWc.WhereAtom;
            var courseItem = CourseWc.WhereAtom;
            IEnumerable<ViewGradeLesson_ImportExportAptTcher> values = Mng.ViewValues;
            // The two filters combine; a filter that is not enabled keeps every grade or course.
            // GradeIdOf looks up each row's class in the base data.
            if (gradeItem.Enabled)
                values = values.Where(x => AppointTeacherMng.GradeIdOf(x) == gradeItem.CompareValue);
            if (courseItem.Enabled)
                values = values.Where(x => x.CourseId == courseItem.CompareValue);
            // Rebinding a subset keeps edits because the rows are shared; Save still sends all of
            // ViewValues, including rows hidden by the filter.
            SquadLessonBind.Binding(values.ToList(), WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_教师安排");
        }
    }
}
