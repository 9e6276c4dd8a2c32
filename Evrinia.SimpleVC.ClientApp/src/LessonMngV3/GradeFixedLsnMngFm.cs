/*
 * Lets the user place a grade's fixed lessons on a timetable grid by drag and drop. Load draws the
 * grid cells for the current solution, hooks the same drag handlers onto the unplaced-lesson list
 * and onto every cell, and binds the grade list. Selecting a grade fetches that grade's lessons
 * from Mng: those whose time is enabled go onto the grid and the rest stay in the list. A drop
 * moves the shared ViewEntityCommon object between list and cells and writes the new time into the
 * lesson's TimeValue. The Save button and form closing both persist through Mng.Save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using Evrinia.K12EM.UICommon;
using TorsaRen.Framework.GridBind.WinForm;
using TorsaRen.Framework.GridBind;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.Drawing;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// 年级固定课管理窗口
    /// </summary>
    public partial class GradeFixedLsnMngFm : Form
    {
        /// <summary>
        /// Left-button press point, in the coordinates of the control that was pressed;
        /// MouseMoveHandler measures the drag distance from it.
        /// </summary>
        Point DownXY;

        /// <summary>
        /// 方案
        /// </summary>
        VcSolution Solution;
        /// <summary>
        /// 年级固定课管理器
        /// </summary>
        GradeFixedLsnMng Mng;
        /// <summary>
        /// 年级数据绑定器
        /// </summary>
        IGridViewBind<EnVCGrade> GradeBind;
        /// <summary>
        /// 年级课程绑定器
        /// </summary>
        IGridViewBind<ViewEntityCommon> GradeLsnActBind;
        /// <summary>
        /// 构造函数
        /// </summary>
        public GradeFixedLsnMngFm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Order matters here: Solution and Mng must exist before any grade selection runs, and the
        /// cells must be drawn before BindEvent.
        /// </summary>
        void GradeLessonFixedMngFm_Load(object sender, EventArgs e)
        {
            Solution = new VcSolution(WinFmApp.BizLogic.ScheduleDesign.NowSolution);
            Mng = new GradeFixedLsnMng();
            // Cells must exist before BindEvent, which hooks drag handlers onto each cell present
            // at that moment.
            gradeFixedLsnEditGrid1.DrawGridCells(WinFmApp.BizLogic.ScheduleDesign.NowSolution, DrawComm.ViewStyle);

            BindEvent();

            // GradeLsnActBind is created before the grades are bound, so if binding the grades
            // raises SelectionChanged, the handler finds it set and loads the first grade's
            // lessons.
            GradeLsnActBind = new GridViewBind<ViewEntityCommon>(GradeLsnActGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            GradeBind = new GridViewBind<EnVCGrade>(GradeGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            GradeBind.Binding(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider.ListGrade());

            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }
        /// <summary>
        /// The list grid and every cell get the same five handlers, so each can be both a drag
        /// source and a drop target; the handlers tell them apart by sender.
        /// </summary>
        void BindEvent()
        {
            GradeLsnActGrid.AllowDrop = true;
            GradeLsnActGrid.DragDrop += DragDropHandler;
            GradeLsnActGrid.DragEnter += DragEnterHandler;
            GradeLsnActGrid.QueryContinueDrag += QueryContinueDragHandler;
            GradeLsnActGrid.MouseDown += MouseDownHandler;
            GradeLsnActGrid.MouseMove += MouseMoveHandler;

            foreach (var each in gradeFixedLsnEditGrid1.EachCell())
            {
                each.AllowDrop = true;
                each.DragDrop += DragDropHandler;
                each.DragEnter += DragEnterHandler;
                each.QueryContinueDrag += QueryContinueDragHandler;
                each.MouseDown += MouseDownHandler;
                each.MouseMove += MouseMoveHandler;
            }
        }
        void GradeFixedLsnMngFm_MouseMove(object sender, MouseEventArgs e)
        {
            MouseMoveHandler(sender, e);
        }
        /// <summary>
        /// Once a drag ends by drop or cancel, the highlight is removed from every focused cell,
        /// including the second cell of a double lesson focused in MouseMoveHandler.
        /// </summary>
        void QueryContinueDragHandler(object sender, QueryContinueDragEventArgs e)
        {
            if (e.Action != DragAction.Continue)
            {
                foreach (var each in gradeFixedLsnEditGrid1.EachFocusedCell()) each.IsFocused = false;
            }
        }
        void MouseDownHandler(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                DownXY = e.Location;
        }
        void MouseMoveHandler(object sender, MouseEventArgs e)
        {
            // A drag starts only after moving 5 px or more on either axis, so a plain click never
            // starts one.
            if (Math.Abs(e.X - DownXY.X) < 5 && Math.Abs(e.Y - DownXY.Y) < 5) return;
            if (e.Button != MouseButtons.Left) return;

            // An empty list has no row to drag.
            if (sender == GradeLsnActGrid && GradeLsnActBind.Count > 0)
            {
                var point = GradeLsnActGrid.HitTest(e.X, e.Y);
                // Selects the row under the cursor so that Current is the row being dragged.
                GradeLsnActBind.Position = point.RowIndex;
                GradeLsnActGrid.Refresh();
                // The payload is the view object itself; drop targets fetch it by the type
                // ViewEntityCommon and compare it by reference with what each cell holds.
                ViewEntityCommon data = GradeLsnActBind.Current;
                ((Control)sender).DoDragDrop(data, DragDropEffects.Move);
            }
            else if (sender is GradeFixedLsnEditCell)
            {
                GradeFixedLsnEditCell cell = (GradeFixedLsnEditCell)sender;
                ViewEntityCommon act = cell.Act;
                // An empty cell has nothing to drag.
                if (act == null) return;
                EnVCGradeFixedLsnAct actModel = (EnVCGradeFixedLsnAct)act.SourceEntity;
                // A double lesson fills two cells but can only be dragged from its first one. Both
                // cells are highlighted during the drag.
                if (actModel.IsDblLessonAct)
                {
                    // For example, a double lesson starting at section 3 covers sections 3 and 4;
                    // a drag from cell 3 highlights cell 4 as well, and a drag from cell 4 returns
                    // here.
                    if (actModel.Time == cell.Time) gradeFixedLsnEditGrid1[cell.Time.GetNext()].IsFocused = true;
                    else return;
                }
                cell.IsFocused = true;
                ((Control)sender).DoDragDrop(act, DragDropEffects.Move);
            }
        }
        void DragEnterHandler(object sender, DragEventArgs e)
        {
            // Starts at None, so every early return below refuses the drop.
            e.Effect = DragDropEffects.None;
            // The as-cast yields null when the dragged data is not a ViewEntityCommon, so drags
            // from elsewhere are refused.
            ViewEntityCommon viewAct = e.Data.GetData(typeof(ViewEntityCommon)) as ViewEntityCommon;
            if (viewAct == null) return;

            if (sender == GradeLsnActGrid)
            {
                // The list accepts any lesson, whether it comes from a cell or from the list
                // itself.
                e.Effect = DragDropEffects.Move;
            }
            else if (sender is GradeFixedLsnEditCell)
            {
                ViewEntityCommon aimCellAct = ((GradeFixedLsnEditCell)sender).Act;
                // The target must be empty or already hold the dragged lesson, which lets it shift
                // onto its own slot.
                if (aimCellAct != null && aimCellAct != viewAct) return;
                EnVCGradeFixedLsnAct actModel = (EnVCGradeFixedLsnAct)viewAct.SourceEntity;
                if (actModel.IsDblLessonAct == false) e.Effect = DragDropEffects.Move;
                else
                {
                    // A double lesson also needs the following section to be enabled and either
                    // free or held by the same lesson.
                    VcTime lastTime = ((GradeFixedLsnEditCell)sender).Time;
                    // Moves one section past the target: dropping a double lesson on section 3
                    // checks section 4.
                    lastTime.SectionsOrder += 1;
                    if (Solution.TimeIsEnabled(lastTime, false) &&
                        (gradeFixedLsnEditGrid1[lastTime].Act == null || gradeFixedLsnEditGrid1[lastTime].Act == viewAct))
                        e.Effect = DragDropEffects.Move;
                }
            }
        }
        void DragDropHandler(object sender, DragEventArgs e)
        {
            ViewEntityCommon sourceViewAct = e.Data.GetData(typeof(ViewEntityCommon)) as ViewEntityCommon;
            // DragEnter sets an effect only when this data is present, so a drop without it is
            // reported as a program error.
            if (sourceViewAct == null) throw new Exception("程序错误");
            // Drops on any other control are ignored.
            if (sender != GradeLsnActGrid && !(sender is GradeFixedLsnEditCell))
                return;
            EnVCGradeFixedLsnAct act = (EnVCGradeFixedLsnAct)sourceViewAct.SourceEntity;
            // The cell currently holding the lesson, or null if it comes from the list. For a
            // double lesson this may be either of its two cells.
            GradeFixedLsnEditCell cell = SGLinq.FirstOrDefault(gradeFixedLsnEditGrid1.EachCell(), x => x.Act == sourceViewAct);
            if (sender == GradeLsnActGrid)
            {
                // Dropping a list item back onto the list does nothing. A placed lesson is removed
                // from the grid, and TimeValue 0 marks it as unplaced.
                if (cell != null)
                {
                    if (act.IsDblLessonAct)
                        gradeFixedLsnEditGrid1[act.Time.GetNext()].Act = null;
                    act.TimeValue = 0;

                    // The lesson goes back into the unplaced list before its grid cell is cleared.
                    GradeLsnActBind.Add(sourceViewAct);
                    cell.Act = null;
                    cell.IsFocused = false;
                }
            }
            else
            {
                GradeFixedLsnEditCell aimCell = (GradeFixedLsnEditCell)sender;
                if (cell == null)
                {
                    // A lesson coming from the list leaves it, because it now sits on the grid.
                    GradeLsnActBind.Remove(sourceViewAct);
                }
                else
                {
                    // The old cells are cleared before the new ones are filled, because the target
                    // may overlap the old position. Clearing afterwards would wipe the new
                    // placement.
                    cell.Act = null;
                    cell.IsFocused = false;
                    if (act.IsDblLessonAct)
                    {
                        // If the found cell is the lesson's start, its partner is the next
                        // section, otherwise the previous one.
                        var extraCell = (act.Time == cell.Time) ? gradeFixedLsnEditGrid1[cell.Time.GetNext()] : gradeFixedLsnEditGrid1[cell.Time.GetPrevious()];
                        extraCell.Act = null;
                        extraCell.IsFocused = false;
                    }
                }
                // The lesson's own time becomes the target cell's time. The cells only hold the
                // view object, and the saved data is read from the lesson entities.
                act.TimeValue = aimCell.Time.Int32Value;
                aimCell.Act = sourceViewAct;
                // A double lesson also fills the next section, which DragEnter has already checked
                // is enabled and free or held by this lesson.
                if (act.IsDblLessonAct)
                {
                    var extraCell = gradeFixedLsnEditGrid1[aimCell.Time.GetNext()];
                    extraCell.Act = sourceViewAct;
                }
            }
        }
        void GradeGrid_SelectionChanged(object sender, EventArgs e)
        {
            // Selection can change before Load has created the lesson binder.
            if (GradeLsnActBind == null) return;
            // Loads the fixed lessons of the selected grade and wraps each one in a view object
            // for the grids.
            var actList = Mng.GetGradeFixedLesson(GradeBind.Current);
            var viewList = Mng.ConvertToView(actList);
            // Clears the previous grade's lessons from the grid.
            foreach (var each in gradeFixedLsnEditGrid1.EachCell()) each.Act = null;
            // Runs backwards because placed items are removed while iterating. Lessons whose time
            // is enabled go onto the grid, and the rest stay in the list.
            for (int i = viewList.Count - 1; i >= 0; i--)
            {
                EnVCGradeFixedLsnAct act = (EnVCGradeFixedLsnAct)viewList[i].SourceEntity;
                if (Solution.TimeIsEnabled(act.TimeValue, false))
                {
                    // Example: a double lesson at section 2 is written to cells 2 and 3, and is
                    // then removed from the list so it doesn't also show there.
                    gradeFixedLsnEditGrid1[act.Time].Act = viewList[i];
                    if (act.IsDblLessonAct) 
                        gradeFixedLsnEditGrid1[act.Time.GetNext()].Act = viewList[i];
                    viewList.RemoveAt(i);
                }
            }
            // Only lessons that weren't placed are bound to the list, so each lesson appears
            // either on the grid or in the list.
            GradeLsnActBind.Binding(viewList);
        }
        void SaveBtn_Click(object sender, EventArgs e)
        {
            // If Mng reports no changes, nothing is saved and no message is shown.
            if (Mng.IsChanged == false) return;
            var ok = Mng.Save();
            // Save returns a pair: Key is the success flag and Text holds the failure message.
            if (ok.Key)
            {
                ExUI.ShowInfo( "年级固定课保存成功" );
                // Reloads the current grade from the saved data. The handler ignores its
                // arguments.
                GradeGrid_SelectionChanged(null, null);
            }
            else ExUI.ShowErrInfo( "年级固定课保存失败，信息：" + ok.Text);
        }

        private void GradeFixedLsnMngFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing with OK skips the prompt and goes straight to the save below. Otherwise, No
            // closes without saving and Cancel keeps the form open.
            if (this.DialogResult != DialogResult.OK)
            {
                // If nothing changed, the form closes without asking.
                if (Mng.IsChanged == false) return;
                DialogResult result = ExUI.ConfirmYesNoCancel( "年级固定课设置变更，是否保存？" );
                if (result == DialogResult.Yes)
                {
                    var save = Mng.Save();
                    if (save.Key == false)
                    {
                        ExUI.ShowErrInfo( "年级固定课保存失败，信息：" + save.Text);
                        // Cancelling the close after a failed save keeps the form open with its
                        // edits intact.
                        e.Cancel = true;
                    }
                    return;
                }
                else if (result == DialogResult.No) return;
                else
                {
                    e.Cancel = true;
                    return;
                }
            }
            // A failed save cancels closing so the edits are kept.
            var ok = Mng.Save();
            if (ok.Key == false)
            {
                ExUI.ShowErrInfo( "年级固定课保存失败，信息：" + ok.Text);
                e.Cancel = true;
            }
        }
        #region 自动生成代码
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        ToolTip toolTip1;
        /// <summary>
        /// OkBtn's DialogResult is OK, so closing through it takes the save-without-prompt path in
        /// FormClosing. CancelBtn's is Cancel, so closing through it takes the prompt path.
        /// </summary>
        protected Button OkBtn;
        private Panel panel1;
        private SplitContainer MainSplit;
        private SplitContainer InfoSplit;
        private DataGridView GradeGrid;
        /// <summary>
        /// The list of the selected grade's lessons that have no enabled time yet; it is both a
        /// drag source and a drop target.
        /// </summary>
        private DataGridView GradeLsnActGrid;
        /// <summary>
        /// Its cells are created by DrawGridCells in Load, and an indexer finds each cell by its
        /// time.
        /// </summary>
        private GradeFixedLsnEditGrid gradeFixedLsnEditGrid1;
        private TextBox textBox2;
        protected Button SaveBtn;
        protected Button CancelBtn;
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
            this.OkBtn = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SaveBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.MainSplit = new System.Windows.Forms.SplitContainer();
            this.InfoSplit = new System.Windows.Forms.SplitContainer();
            this.GradeGrid = new System.Windows.Forms.DataGridView();
            this.GradeLsnActGrid = new System.Windows.Forms.DataGridView();
            this.gradeFixedLsnEditGrid1 = new Evrinia.SimpleVC.ClientApp.LessonMngV3.GradeFixedLsnEditGrid();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.MainSplit.Panel1.SuspendLayout();
            this.MainSplit.Panel2.SuspendLayout();
            this.MainSplit.SuspendLayout();
            this.InfoSplit.Panel1.SuspendLayout();
            this.InfoSplit.Panel2.SuspendLayout();
            this.InfoSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GradeGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GradeLsnActGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point( 388, 18 );
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size( 66, 23 );
            this.OkBtn.TabIndex = 4;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add( this.SaveBtn );
            this.panel1.Controls.Add( this.CancelBtn );
            this.panel1.Controls.Add( this.OkBtn );
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point( 0, 431 );
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size( 538, 53 );
            this.panel1.TabIndex = 33;
            // 
            // SaveBtn
            // 
            this.SaveBtn.Location = new System.Drawing.Point( 30, 18 );
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.Size = new System.Drawing.Size( 75, 23 );
            this.SaveBtn.TabIndex = 3;
            this.SaveBtn.Text = "保存";
            this.SaveBtn.UseVisualStyleBackColor = true;
            this.SaveBtn.Click += new System.EventHandler( this.SaveBtn_Click );
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point( 460, 18 );
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size( 66, 23 );
            this.CancelBtn.TabIndex = 5;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // MainSplit
            // 
            this.MainSplit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.MainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.MainSplit.Location = new System.Drawing.Point( 0, 0 );
            this.MainSplit.Name = "MainSplit";
            this.MainSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // MainSplit.Panel1
            // 
            this.MainSplit.Panel1.Controls.Add( this.InfoSplit );
            // 
            // MainSplit.Panel2
            // 
            this.MainSplit.Panel2.AllowDrop = true;
            this.MainSplit.Panel2.Controls.Add( this.gradeFixedLsnEditGrid1 );
            this.MainSplit.Size = new System.Drawing.Size( 538, 388 );
            this.MainSplit.SplitterDistance = 120;
            this.MainSplit.TabIndex = 35;
            // 
            // InfoSplit
            // 
            this.InfoSplit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.InfoSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InfoSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.InfoSplit.Location = new System.Drawing.Point( 0, 0 );
            this.InfoSplit.Name = "InfoSplit";
            // 
            // InfoSplit.Panel1
            // 
            this.InfoSplit.Panel1.Controls.Add( this.GradeGrid );
            // 
            // InfoSplit.Panel2
            // 
            this.InfoSplit.Panel2.Controls.Add( this.GradeLsnActGrid );
            this.InfoSplit.Size = new System.Drawing.Size( 538, 120 );
            this.InfoSplit.SplitterDistance = 182;
            this.InfoSplit.TabIndex = 0;
            // 
            // GradeGrid
            // 
            this.GradeGrid.AllowDrop = true;
            this.GradeGrid.AllowUserToAddRows = false;
            this.GradeGrid.AllowUserToDeleteRows = false;
            this.GradeGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.GradeGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GradeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GradeGrid.Location = new System.Drawing.Point( 0, 0 );
            this.GradeGrid.MultiSelect = false;
            this.GradeGrid.Name = "GradeGrid";
            this.GradeGrid.ReadOnly = true;
            this.GradeGrid.RowTemplate.Height = 23;
            this.GradeGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GradeGrid.Size = new System.Drawing.Size( 178, 116 );
            this.GradeGrid.TabIndex = 0;
            this.GradeGrid.SelectionChanged += new System.EventHandler( this.GradeGrid_SelectionChanged );
            // 
            // GradeLsnActGrid
            // 
            this.GradeLsnActGrid.AllowUserToAddRows = false;
            this.GradeLsnActGrid.AllowUserToDeleteRows = false;
            this.GradeLsnActGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GradeLsnActGrid.Location = new System.Drawing.Point( 0, 0 );
            this.GradeLsnActGrid.MultiSelect = false;
            this.GradeLsnActGrid.Name = "GradeLsnActGrid";
            this.GradeLsnActGrid.ReadOnly = true;
            this.GradeLsnActGrid.RowTemplate.Height = 23;
            this.GradeLsnActGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GradeLsnActGrid.Size = new System.Drawing.Size( 348, 116 );
            this.GradeLsnActGrid.TabIndex = 1;
            // 
            // gradeFixedLsnEditGrid1
            // 
            this.gradeFixedLsnEditGrid1.AllowDrop = true;
            this.gradeFixedLsnEditGrid1.BackColor = System.Drawing.SystemColors.Control;
            this.gradeFixedLsnEditGrid1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gradeFixedLsnEditGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradeFixedLsnEditGrid1.Location = new System.Drawing.Point( 0, 0 );
            this.gradeFixedLsnEditGrid1.Name = "gradeFixedLsnEditGrid1";
            this.gradeFixedLsnEditGrid1.Size = new System.Drawing.Size( 534, 260 );
            this.gradeFixedLsnEditGrid1.TabIndex = 2;
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.SystemColors.Control;
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBox2.Font = new System.Drawing.Font( "SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)) );
            this.textBox2.ForeColor = System.Drawing.Color.Blue;
            this.textBox2.Location = new System.Drawing.Point( 0, 388 );
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size( 538, 43 );
            this.textBox2.TabIndex = 0;
            this.textBox2.TabStop = false;
            this.textBox2.Text = "\r\n  拖动课程定义固定课\r\n  年级固定课 > 锁定课 > 普通课";
            // 
            // GradeFixedLsnMngFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 538, 484 );
            this.Controls.Add( this.MainSplit );
            this.Controls.Add( this.textBox2 );
            this.Controls.Add( this.panel1 );
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size( 546, 511 );
            this.Name = "GradeFixedLsnMngFm";
            this.Text = "年级固定课设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.GradeFixedLsnMngFm_FormClosing );
            this.Load += new System.EventHandler( this.GradeLessonFixedMngFm_Load );
            this.MouseMove += new System.Windows.Forms.MouseEventHandler( this.GradeFixedLsnMngFm_MouseMove );
            this.panel1.ResumeLayout( false );
            this.MainSplit.Panel1.ResumeLayout( false );
            this.MainSplit.Panel2.ResumeLayout( false );
            this.MainSplit.ResumeLayout( false );
            this.InfoSplit.Panel1.ResumeLayout( false );
            this.InfoSplit.Panel2.ResumeLayout( false );
            this.InfoSplit.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.GradeGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GradeLsnActGrid)).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion
        #endregion
    }
}
