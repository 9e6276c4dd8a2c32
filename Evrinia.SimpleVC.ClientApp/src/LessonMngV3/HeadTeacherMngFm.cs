/*
 * Shows a dialog that assigns a head teacher to each class. On load it builds one entry per class
 * from the class list and any existing assignments. It then runs the name filter, which binds the
 * matching entries to the grid. Picking a teacher, from the toolbar button or by double-clicking a
 * row, changes the selected entry in place, so edits stay in the shared list when the filter
 * changes. Save sends the whole list, and OK also saves on close.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.SimpleVC.ClientApp.BaseDataSelect;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    public class HeadTeacherMngFm : Form
    {
        /// <summary>
        /// Created in Load. Current is the entry behind the selected row, and teacher selection
        /// edits that entry directly.
        /// </summary>
        private IGridViewBind<ViewSquad_HeadTchMng> Bind;
        /// <summary>
        /// One entry per class, kept across filters. This is the edit state that Save sends.
        /// </summary>
        private IList<ViewSquad_HeadTchMng> AtEditValues;

        private Panel panel1;
        protected Button SaveBtn;
        protected Button CancelBtn;
        protected Button OkBtn;
        private ToolStrip toolStrip2;
        private DataGridView MainGrid;
        private NameQueryPanel QueryUc;
        private ToolStripButton SelectTchBtn;
        private System.ComponentModel.IContainer components = null;

        public HeadTeacherMngFm()
        {
            InitializeComponent();
        }

        private void HeadTeacherMngFm_Load(object sender, System.EventArgs e)
        {
            Bind = new GridViewBind<ViewSquad_HeadTchMng>(MainGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel, 0);

            LoadValues();

            new FormMemoryImpl(this, Evrinia.K12EM.UICommon.EMClientApp.ClientConfig);
            // The query panel does not query on load, so this call fills the grid. It must follow
            // LoadValues and the Bind setup, because the query handler reads both.
            QueryUc.DoQuery();
        }

        private void LoadValues()
        {
            // A fresh list, so calling this again drops any teacher picks that were not saved.
            AtEditValues = new List<ViewSquad_HeadTchMng>();
            // Fetched once, and each class then looks up its assignment in this list in memory.
            var headTchs = WinFmApp.BizLogic.ScheduleDesign.LessonMng.ListHeadTch();
            var baseData = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
            foreach (var squad in baseData.ListSquad())
            {
                // A GradeId of 0, or a grade that is not found, leaves GradeName null.
                var grade = squad.GradeId == 0 ? null : baseData.TryGetGrade(squad.GradeId);
                // Matches by AutoId, and the first match wins if several share a class.
                var headTch = headTchs.FirstOrDefault(x => x.Squad.AutoId == squad.AutoId);
                if (headTch == null)
                {
                    // No assignment was found, so the entry keeps Teacher at its default. The two
                    // branches differ only in Teacher.
                    AtEditValues.Add(new ViewSquad_HeadTchMng
                        {
                            Squad = new EnVCSquadView(squad) { GradeName = grade == null ? null : grade.Name }
                        });
                }
                else
                {
                    AtEditValues.Add(new ViewSquad_HeadTchMng
                        {
                            Squad = new EnVCSquadView(squad) { GradeName = grade == null ? null : grade.Name },
                            Teacher = headTch.Teacher,                            
                        });
                }
            }
        }

        private void QueryUc_Query(object sender, QueryEventArgs e)
        {
            var values = new List<ViewSquad_HeadTchMng>();
            foreach (var value in AtEditValues)
            {
                // An empty filter keeps every class. Otherwise a class is dropped only when none
                // of its name, short name or grade name contains the text. A missing field counts
                // as no match.
                if (!string.IsNullOrEmpty(e.Value))
                    if (value.Squad.Name == null || !value.Squad.Name.Contains(e.Value))
                        if (value.Squad.ShortName == null || !value.Squad.ShortName.Contains(e.Value))
                            if (value.Squad.GradeName == null || !value.Squad.GradeName.Contains(e.Value)) continue;
                values.Add(value);
            }

            // The filtered list holds the same entries as AtEditValues. Save walks AtEditValues,
            // so classes hidden by the filter are still saved.
            Bind.Binding(values, WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_班主任");
            SetControlEnabled();
        }

        private void MainGrid_DoubleClick(object sender, System.EventArgs e)
        {
            // Passes the double-click to the toolbar button, so both paths run the same null check
            // and picker.
            SelectTchBtn.ControlClick();
        }

        private void SelectTchBtn_Click(object sender, System.EventArgs e)
        {
            if (Bind.Current == null)
                return;
            var rs = BaseDataSelectCommon.SelectTeacher("选择班主任", 
                new EnVCCourse { Name = "班主任", ShortName = "班主任" }, null, true);
            // Only a confirmed choice replaces the teacher.
            if (rs.Key)
            {
                // The entry is the same object held in AtEditValues, so the pick survives
                // refiltering and Save sends it. Refresh redraws the grid because the entry
                // changed outside it.
                Bind.Current.Teacher = rs.Value;
                Bind.Refresh();
            }
        }

        private void SetControlEnabled()
        {
            // Picking a teacher needs a selected row.
            SelectTchBtn.Enabled = Bind.HasSelected;
        }

        private void MainGrid_SelectionChanged(object sender, System.EventArgs e)
        {
            SetControlEnabled();
        }

        private void SaveBtn_Click(object sender, System.EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Every class is sent, including those with no teacher. Returns true only when the backend
        /// accepts the set.
        /// </summary>
        private bool Save()
        {
            var headTchs = new List<VcSquadHeadTch>();
            foreach (var value in AtEditValues)
            {
                headTchs.Add(new VcSquadHeadTch
                    {
                        Squad = value.Squad,
                        Teacher = value.Teacher
                    });
            }
            // Key reports success. On failure, Text carries the reason shown to the user.
            var saveRes = WinFmApp.BizLogic.ScheduleDesign.LessonMng.SetHeadTch(headTchs);
            if (saveRes.Key)
            {
                ExUI.ShowInfo("班主任设置保存成功");
                return true;
            }
            else
            {
                ExUI.ShowErrInfo("班主任设置保存失败, 信息: " + saveRes.Text);
                return false;
            }
        }

        private void HeadTeacherMngFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel and the title-bar close skip saving. OK saves, and a failed save keeps the
            // dialog open so the edits are not lost.
            if (DialogResult != DialogResult.OK)
                return;

            // Cancelling the close keeps AtEditValues as it is, so the user can press OK again or
            // Save to retry.
            if (!Save())
                e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the query panel on top, the toolbar below it, the grid filling the
        /// middle and the buttons docked at the bottom. The grid is read-only with single full-row
        /// selection, so at most one entry is current and teachers change only through the picker.
        /// The query panel's auto-query flags are off, which is why Load calls DoQuery itself.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(HeadTeacherMngFm));
            panel1 = new Panel();
            SaveBtn = new Button();
            CancelBtn = new Button();
            OkBtn = new Button();
            toolStrip2 = new ToolStrip();
            SelectTchBtn = new ToolStripButton();
            MainGrid = new DataGridView();
            QueryUc = new NameQueryPanel();
            panel1.SuspendLayout();
            toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)MainGrid).BeginInit();
            SuspendLayout();

            panel1.Controls.Add(SaveBtn);
            panel1.Controls.Add(CancelBtn);
            panel1.Controls.Add(OkBtn);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 423);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(477, 53);
            panel1.TabIndex = 33;

            SaveBtn.Location = new System.Drawing.Point(30, 18);
            SaveBtn.Name = "SaveBtn";
            SaveBtn.Size = new System.Drawing.Size(75, 23);
            SaveBtn.TabIndex = 2;
            SaveBtn.Text = "保存";
            SaveBtn.UseVisualStyleBackColor = true;
            SaveBtn.Click += SaveBtn_Click;

            CancelBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            CancelBtn.DialogResult = DialogResult.Cancel;
            CancelBtn.Location = new System.Drawing.Point(399, 18);
            CancelBtn.Name = "CancelBtn";
            CancelBtn.Size = new System.Drawing.Size(66, 23);
            CancelBtn.TabIndex = 4;
            CancelBtn.Text = "取消";
            CancelBtn.UseVisualStyleBackColor = true;

            OkBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            OkBtn.DialogResult = DialogResult.OK;
            OkBtn.Location = new System.Drawing.Point(327, 18);
            OkBtn.Name = "OkBtn";
            OkBtn.Size = new System.Drawing.Size(66, 23);
            OkBtn.TabIndex = 3;
            OkBtn.Text = "确定";
            OkBtn.UseVisualStyleBackColor = true;

            toolStrip2.Items.AddRange(new ToolStripItem[] { SelectTchBtn });
            toolStrip2.Location = new System.Drawing.Point(0, 53);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Size = new System.Drawing.Size(477, 25);
            toolStrip2.TabIndex = 0;
            toolStrip2.Text = "toolStrip2";

            SelectTchBtn.DisplayStyle = ToolStripItemDisplayStyle.Text;
            SelectTchBtn.Image = (System.Drawing.Image)resources.GetObject("SelectTchBtn.Image");
            SelectTchBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            SelectTchBtn.Name = "SelectTchBtn";
            SelectTchBtn.Size = new System.Drawing.Size(69, 22);
            SelectTchBtn.Text = "选择班主任";
            SelectTchBtn.Click += SelectTchBtn_Click;

            MainGrid.AllowUserToAddRows = false;
            MainGrid.AllowUserToDeleteRows = false;
            MainGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            MainGrid.Dock = DockStyle.Fill;
            MainGrid.Location = new System.Drawing.Point(0, 78);
            MainGrid.MultiSelect = false;
            MainGrid.Name = "MainGrid";
            MainGrid.ReadOnly = true;
            MainGrid.RowTemplate.Height = 23;
            MainGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MainGrid.Size = new System.Drawing.Size(477, 345);
            MainGrid.TabIndex = 1;
            MainGrid.SelectionChanged += MainGrid_SelectionChanged;
            MainGrid.DoubleClick += MainGrid_DoubleClick;

            QueryUc.Dock = DockStyle.Top;
            QueryUc.IsAutoDoQuery_Load = false;
            QueryUc.IsAutoDoQuery_TextChanged = false;
            QueryUc.Location = new System.Drawing.Point(0, 0);
            QueryUc.Name = "QueryUc";
            QueryUc.NameValue = "";
            QueryUc.Size = new System.Drawing.Size(477, 53);
            QueryUc.TabIndex = 0;
            QueryUc.Query += QueryUc_Query;

            AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(477, 476);
            Controls.Add(MainGrid);
            Controls.Add(toolStrip2);
            Controls.Add(panel1);
            Controls.Add(QueryUc);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(320, 240);
            Name = "HeadTeacherMngFm";
            Text = "班主任安排";
            FormClosing += HeadTeacherMngFm_FormClosing;
            Load += HeadTeacherMngFm_Load;
            panel1.ResumeLayout(false);
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)MainGrid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
