/*
 * Lets the user assign rooms to lessons: the left grid shows lesson rows from the manager's
 * ViewValues, and the right grid shows rooms from a name search, led by an empty entry. The form's
 * Load handler creates both grid binds, so every handler that uses them depends on it having run.
 * The grade and course filters rebind the left grid to a filtered list built from ViewValues. Room
 * picks write ClassroomId and ClassroomName onto the lesson rows, and AppointClassroomMng.Save
 * persists them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TorsaRen;
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.SimpleVC.Drawing;
using TorsaRen.Extend;
using Evrinia.K12EM.UICommon;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.Criterion;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// Dialog that applies one room to the selected lessons in the left grid; edits stay in memory
    /// until Save, OK, or closing with OK.
    /// </summary>
    public class AppointClassroomFm : Form
    {
        #region 构造函数和析构函数

        public AppointClassroomFm()
        {
            InitializeComponent();

            // The manager is created here, before Load runs, because Load binds Mng.ViewValues and
            // the filter controls ask Mng for their item lists.
            Mng = new AppointClassroomMng();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.SquadLessonGrid = new System.Windows.Forms.DataGridView();
            this.ClassroomGrid = new System.Windows.Forms.DataGridView();
            this.GradeWc = new TorsaRen.Framework.Criterion.WhereCtlCodeIntCb();
            this.SaveBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.CourseWc = new TorsaRen.Framework.Criterion.WhereCtlCodeIntCb();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.button1 = new System.Windows.Forms.Button();
            this.NameQueryUc = new Evrinia.SimpleVC.Drawing.NameQueryPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.SquadLessonGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClassroomGrid)).BeginInit();
            this.panel2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // SquadLessonGrid
            // 
            this.SquadLessonGrid.AllowUserToAddRows = false;
            this.SquadLessonGrid.AllowUserToDeleteRows = false;
            this.SquadLessonGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SquadLessonGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SquadLessonGrid.Location = new System.Drawing.Point(0, 84);
            this.SquadLessonGrid.Name = "SquadLessonGrid";
            this.SquadLessonGrid.ReadOnly = true;
            this.SquadLessonGrid.RowTemplate.Height = 23;
            this.SquadLessonGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.SquadLessonGrid.Size = new System.Drawing.Size(364, 281);
            this.SquadLessonGrid.TabIndex = 2;
            // 
            // ClassroomGrid
            // 
            this.ClassroomGrid.AllowUserToAddRows = false;
            this.ClassroomGrid.AllowUserToDeleteRows = false;
            this.ClassroomGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ClassroomGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ClassroomGrid.Location = new System.Drawing.Point(30, 84);
            this.ClassroomGrid.MultiSelect = false;
            this.ClassroomGrid.Name = "ClassroomGrid";
            this.ClassroomGrid.ReadOnly = true;
            this.ClassroomGrid.RowTemplate.Height = 23;
            this.ClassroomGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ClassroomGrid.Size = new System.Drawing.Size(234, 281);
            this.ClassroomGrid.TabIndex = 5;
            this.ClassroomGrid.DoubleClick += new System.EventHandler(this.ClassroomGrid_DoubleClick);
            // 
            // GradeWc
            // 
            this.GradeWc.BindProperty = null;
            this.GradeWc.Location = new System.Drawing.Point(12, 12);
            this.GradeWc.Name = "GradeWc";
            this.GradeWc.ParentItem = null;
            this.GradeWc.Size = new System.Drawing.Size(212, 25);
            this.GradeWc.TabIndex = 0;
            this.GradeWc.Text = "年级：";
            this.GradeWc.TextAlign = TorsaRen.Framework.Criterion.WhereContentAlignment.MiddleRight;
            this.GradeWc.TextSectionLength = 83;
            this.GradeWc.LoadItems += new System.EventHandler<TorsaRen.Framework.Criterion.WhereCodeEventArgsInt>(this.GradeWc_LoadItems);
            this.GradeWc.WhereChanged += new System.EventHandler<TorsaRen.Framework.Criterion.WhereNodeEventArgs>(this.GradeWc_WhereChanged);
            // 
            // SaveBtn
            // 
            this.SaveBtn.Location = new System.Drawing.Point(30, 18);
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.Size = new System.Drawing.Size(75, 23);
            this.SaveBtn.TabIndex = 6;
            this.SaveBtn.Text = "保存";
            this.SaveBtn.UseVisualStyleBackColor = true;
            this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(554, 18);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(66, 23);
            this.CancelBtn.TabIndex = 8;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(482, 18);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(66, 23);
            this.OkBtn.TabIndex = 7;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.CourseWc);
            this.panel2.Controls.Add(this.GradeWc);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(364, 84);
            this.panel2.TabIndex = 1;
            // 
            // CourseWc
            // 
            this.CourseWc.BindProperty = null;
            this.CourseWc.Location = new System.Drawing.Point(12, 42);
            this.CourseWc.Name = "CourseWc";
            this.CourseWc.ParentItem = null;
            this.CourseWc.Size = new System.Drawing.Size(212, 25);
            this.CourseWc.TabIndex = 1;
            this.CourseWc.Text = "课程：";
            this.CourseWc.TextAlign = TorsaRen.Framework.Criterion.WhereContentAlignment.MiddleRight;
            this.CourseWc.TextSectionLength = 83;
            this.CourseWc.LoadItems += new System.EventHandler<TorsaRen.Framework.Criterion.WhereCodeEventArgsInt>(this.CourseWc_LoadItems);
            this.CourseWc.WhereChanged += new System.EventHandler<TorsaRen.Framework.Criterion.WhereNodeEventArgs>(this.GradeWc_WhereChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.SquadLessonGrid);
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ClassroomGrid);
            this.splitContainer1.Panel2.Controls.Add(this.button1);
            this.splitContainer1.Panel2.Controls.Add(this.NameQueryUc);
            this.splitContainer1.Size = new System.Drawing.Size(632, 365);
            this.splitContainer1.SplitterDistance = 364;
            this.splitContainer1.TabIndex = 35;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.button1.Dock = System.Windows.Forms.DockStyle.Left;
            this.button1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button1.Location = new System.Drawing.Point(0, 84);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 281);
            this.button1.TabIndex = 4;
            this.button1.Text = "<<";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.ClassroomGrid_DoubleClick);
            // 
            // NameQueryUc
            // 
            this.NameQueryUc.Dock = System.Windows.Forms.DockStyle.Top;
            this.NameQueryUc.IsAutoDoQuery_Load = false;
            this.NameQueryUc.IsAutoDoQuery_TextChanged = false;
            this.NameQueryUc.Location = new System.Drawing.Point(0, 0);
            this.NameQueryUc.Name = "NameQueryUc";
            this.NameQueryUc.NameValue = "";
            this.NameQueryUc.Size = new System.Drawing.Size(264, 84);
            this.NameQueryUc.TabIndex = 3;
            this.NameQueryUc.Query += new System.EventHandler<Evrinia.SimpleVC.Drawing.QueryEventArgs>(this.QueryUc_Query);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.SaveBtn);
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 365);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(632, 53);
            this.panel1.TabIndex = 34;
            // 
            // AppointClassroomFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 418);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 445);
            this.Name = "AppointClassroomFm";
            this.Text = "安排场地";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AppointClassroomFm_FormClosing);
            this.Load += new System.EventHandler(this.AppointClassroomFm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.SquadLessonGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClassroomGrid)).EndInit();
            this.panel2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView SquadLessonGrid;
        private System.Windows.Forms.DataGridView ClassroomGrid;
        private TorsaRen.Framework.Criterion.WhereCtlCodeIntCb GradeWc;
        protected System.Windows.Forms.Button SaveBtn;
        protected System.Windows.Forms.Button CancelBtn;
        protected System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// The "&lt;&lt;" button is wired to the same handler as a double-click on the room grid,
        /// so both assign the current room.
        /// </summary>
        private System.Windows.Forms.Button button1;
        private Evrinia.SimpleVC.Drawing.NameQueryPanel NameQueryUc;
        private TorsaRen.Framework.Criterion.WhereCtlCodeIntCb CourseWc;

        #endregion

        #region 属性、事件

        /// <summary>
        /// Wraps the mng field; nothing outside this form sets it.
        /// </summary>
        private AppointClassroomMng Mng { get => mng; set => mng = value; }

        #endregion

        #region 方法

        private void AppointClassroomFm_Load(object sender, EventArgs e)
        {
            // 构造Bind对象，并执行名字搜索
            ClassroomBind = new GridViewBind<EnVCClassroom>(
                ClassroomGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);

            SquadLessonBind = new GridViewBind<ViewGradeLesson_AptClsrm>(
                SquadLessonGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);

            // Fills the room grid before the lesson grid is bound, so the "空" row and search
            // results are present from the start, since the query panel does not query on load by
            // itself.
            NameQueryUc.DoQuery();

            // The second argument joins the current solution's name with a suffix, and the filter
            // handler passes the same string when it rebinds.
            SquadLessonBind.Binding(Mng.ViewValues, WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_场地安排");

            // 恢复窗口的ANCHOR和SIZE
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void AppointClassroomFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing with Cancel or the title-bar button keeps earlier Save calls but drops later
            // edits; only OK saves on close.
            if (this.DialogResult != DialogResult.OK) return;
            Mng.Save();
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            Mng.Save();
        }

        /// <summary>
        /// Also handles the "&lt;&lt;" button. With no current room it does nothing; with no
        /// selected lessons it only refreshes.
        /// </summary>
        private void ClassroomGrid_DoubleClick(object sender, EventArgs e)
        {
            // The room grid has MultiSelect off, so a single current room is applied to every
            // selected lesson.
            var classroom = ClassroomBind.Current;
            if (classroom == null) return;

            foreach (var item in SquadLessonBind.SelectedObjects)
            {
                // For example, picking a room with AutoId 7 named "A101" sets ClassroomId 7 and
                // ClassroomName "A101" on each selected lesson.
                item.ClassroomId = classroom.AutoId;
                // AutoId 0 is the "空" row added in QueryUc_Query, so choosing it clears the room
                // name and sets ClassroomId to 0.
                item.ClassroomName = classroom.AutoId == 0 ? null : classroom.Name;
            }

            // Refresh runs once, after all selected rows have been updated.
            SquadLessonBind.Refresh();
        }

        private void QueryUc_Query(object sender, QueryEventArgs e)
        {
            // e.Value is the search text from the name panel. The returned list must accept Insert
            // for the next step to work.
            IList<EnVCClassroom> values = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.ClassroomMng.Query(e.Value);
            // The "空" entry goes first on every search, even with no matches, so a room can always
            // be cleared.
            values.Insert(0, new EnVCClassroom() { Name = "空", });
            // The bind is rebuilt on each search, which replaces the previous result set in the
            // grid.
            ClassroomBind.Binding(values, WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_场地");
        }

        private void GradeWc_LoadItems(object sender, WhereCodeEventArgsInt e)
        {
            // The grade filter's choices come from the manager's GradeList each time the control
            // asks for items.
            foreach (var item in Mng.GradeList)
                e.Value.Add(item);
        }

        private void CourseWc_LoadItems(object sender, WhereCodeEventArgsInt e)
        {
            foreach (var item in Mng.CourseList)
                e.Value.Add(item);
        }

        /// <summary>
        /// Shared by the grade and course filters. Each applies only when enabled; with both
        /// enabled a lesson must match both, and with neither all lessons show.
        /// </summary>
        private void GradeWc_WhereChanged(object sender, WhereNodeEventArgs e)
        {
            var gradeItem = GradeWc.WhereAtom;
            var courseItem = CourseWc.WhereAtom;

            // Filtering always starts from the full ViewValues, so changing one filter does not
            // narrow results left by an earlier choice.
            IEnumerable<ViewGradeLesson_AptClsrm> values = Mng.ViewValues;

            if (gradeItem.Enabled)
                values = SGLinq.Where(values, x => x.GradeId == gradeItem.CompareValue);

            if (courseItem.Enabled)
                values = SGLinq.Where(values, x => x.Value.CourseId == courseItem.CompareValue);

            // The filtered sequence is turned into a list before binding, so the grid receives a
            // fixed set of rows.
            SquadLessonBind.Binding(SGLinq.ToList(values), WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_场地安排");
        }

        #endregion

        #region 字段

        private IGridViewBind<EnVCClassroom> ClassroomBind;
        private IGridViewBind<ViewGradeLesson_AptClsrm> SquadLessonBind;
        private AppointClassroomMng mng;

        #endregion
    }
}
