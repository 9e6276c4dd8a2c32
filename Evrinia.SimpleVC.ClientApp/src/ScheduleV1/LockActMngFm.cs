/*
 * Shows the schedule engine's locked lesson activities in a grid and lets the user lock or unlock
 * the selected rows, or open the schedules of a row's classes. On load, a grid binding wraps the
 * grid and is filled from the engine's locked acts, each paired with the base-data and lesson
 * providers. The lock and unlock buttons collect the qualifying selected rows, send them to the
 * engine in one call, and on success flip the flags on those same row objects and redraw. Every
 * handler goes through the binding, so it must exist before any of them runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework.GridBind;
using TorsaRen.Framework.GridBind.WinForm;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.ExcelImportExport;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.SimpleVC.ClientBizLogic.Cached;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    public class LockActMngFm : Form
    {
        public LockActMngFm()
        {
            InitializeComponent();
        }
        private void LockActMngFm_Load(object sender, EventArgs e)
        {
            // The binding is created here rather than in the constructor, and before ReLoad,
            // because ReLoad and every click handler dereference it.
            Bind = new GridViewBind<ActTime>(this.SquadLsnGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            ReLoad();

            new FormMemoryImpl(this, EMClientApp.ClientConfig, "FormRem");
        }

        private IGridViewBind<ActTime> Bind;
        private void ReLoad()
        {
            IDataProviderBaseData prdBaseData = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
            IDataProviderLesson prdLesson = WinFmApp.BizLogic.ScheduleDesign.LessonMng.LessonProvider;

            // The list is a snapshot taken only at load. Later lock and unlock actions change
            // flags on these rows but do not add or remove rows.
            IList<EnVCLessonActEgn> acts = WinFmApp.BizLogic.ScheduleDesign.VcEngine.GetLockedActs();
            var actTimeLst = new List<ActTime>();
            foreach (var act in acts)
                actTimeLst.Add(new ActTime(prdBaseData, prdLesson, act));
            Bind.Binding(actTimeLst);
        }

        private void LockTs_Click(object sender, EventArgs e)
        {
            var actLst = new List<EnVCLessonActEgn>();
            // Fixed acts and already locked acts are skipped, so the engine only receives acts
            // whose state would change. For example, selecting three rows where one is fixed and
            // one is already locked sends one act. If none qualify, nothing is sent.
            foreach (var act in Bind.SelectedObjects)
                if (!act.Act.IsFixed && !act.Act.IsLocked) actLst.Add(act.Act);
            if (actLst.Count == 0) return;

            // The result carries a success flag in Key and the engine's message in Text.
            var result = WinFmApp.BizLogic.ScheduleDesign.VcEngine.LockActs(actLst);
            if (result.Key)
            {
                // The rows are marked locked only after the engine reports success. The grid is
                // then redrawn in place rather than reloaded from the engine; fixed lessons, which
                // were not sent, stay unlocked. If the engine fails, the flags are left as they were
                // and its message is shown.
                foreach (var act in Bind.SelectedObjects)
                    if (!act.Act.IsFixed && !act.Act.IsLocked) act.Act.IsLocked = true;
                Bind.Refresh();
            }
            else
                ExUI.ShowErrInfo("锁定失败, 信息: " + result.Text);
        }

        private void unLockTs_Click(object sender, EventArgs e)
        {
            var actLst = new List<EnVCLessonActEgn>();
            // Only locked rows are sent. Unlike locking, fixed acts are not filtered out here.
            foreach (var act in Bind.SelectedObjects)
                if (act.Act.IsLocked) actLst.Add(act.Act);
            if (actLst.Count == 0) return;

            var result = WinFmApp.BizLogic.ScheduleDesign.VcEngine.UnLockActs(actLst);
            if (result.Key)
            {
                // The same filter is applied again to the current selection, so the rows changed
                // match the acts that were sent.
                foreach (var act in Bind.SelectedObjects)
                    if (act.Act.IsLocked) act.Act.IsLocked = false;
                // Unlocked rows stay in the grid until the form is reopened, because the grid is
                // redrawn rather than reloaded.
                Bind.Refresh();
            }
            else
                ExUI.ShowErrInfo("解锁失败, 信息: " + result.Text);
        }


        private void SquadLsnGrid_DoubleClick(object sender, EventArgs e)
        {
            //从当前行查找出班级
            var act = Bind.Current;
            // Without a current row, for example when the grid is empty, the double-click does
            // nothing.
            if (act == null) return;
            var lsn = WinFmApp.BizLogic.ScheduleDesign.LessonMng.LessonProvider.TryGetSquadLesson(act.Act.SquadLessonId);
            // A lesson can belong to several classes, so one schedule form is opened for each
            // class id.
            foreach (long sid in lsn.EachSquadId())
            {
                EnVCSquad squad = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider.TryGetSquad(sid);
                WinFmApp.OpenScheduleFm(this, new EventArgs<ISlnEntity>(squad));
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is only released on an explicit Dispose, not when the form is
            // finalized.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LockActMngFm));
            this.MTool = new System.Windows.Forms.ToolStrip();
            this.LockTs = new System.Windows.Forms.ToolStripButton();
            this.unLockTs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.SquadLsnGrid = new System.Windows.Forms.DataGridView();
            this.MTool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SquadLsnGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // MTool
            // 
            this.MTool.BackColor = System.Drawing.SystemColors.Control;
            this.MTool.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.MTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LockTs,
            this.unLockTs,
            this.toolStripSeparator2});
            this.MTool.Location = new System.Drawing.Point(0, 0);
            this.MTool.Name = "MTool";
            this.MTool.Size = new System.Drawing.Size(472, 39);
            this.MTool.TabIndex = 0;
            this.MTool.Text = "toolStrip1";
            // 
            // LockTs
            // 
            this.LockTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.LockTs.Image = ((System.Drawing.Image)(resources.GetObject("LockTs.Image")));
            this.LockTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.LockTs.Name = "LockTs";
            this.LockTs.Size = new System.Drawing.Size(36, 36);
            this.LockTs.Text = "课表锁定";
            this.LockTs.Click += new System.EventHandler(this.LockTs_Click);
            // 
            // unLockTs
            // 
            this.unLockTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.unLockTs.Image = ((System.Drawing.Image)(resources.GetObject("unLockTs.Image")));
            this.unLockTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.unLockTs.Name = "unLockTs";
            this.unLockTs.Size = new System.Drawing.Size(36, 36);
            this.unLockTs.Text = "课表解锁";
            this.unLockTs.Click += new System.EventHandler(this.unLockTs_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // SquadLsnGrid
            // 
            this.SquadLsnGrid.AllowDrop = true;
            this.SquadLsnGrid.AllowUserToAddRows = false;
            this.SquadLsnGrid.AllowUserToDeleteRows = false;
            this.SquadLsnGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.SquadLsnGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SquadLsnGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SquadLsnGrid.Location = new System.Drawing.Point(0, 39);
            this.SquadLsnGrid.Name = "SquadLsnGrid";
            this.SquadLsnGrid.ReadOnly = true;
            this.SquadLsnGrid.RowTemplate.Height = 23;
            this.SquadLsnGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.SquadLsnGrid.Size = new System.Drawing.Size(472, 231);
            this.SquadLsnGrid.TabIndex = 1;
            this.SquadLsnGrid.DoubleClick += new System.EventHandler(this.SquadLsnGrid_DoubleClick);
            // 
            // LockActMngFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 270);
            this.Controls.Add(this.SquadLsnGrid);
            this.Controls.Add(this.MTool);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(480, 297);
            this.Name = "LockActMngFm";
            this.Text = "锁定课管理";
            this.Load += new System.EventHandler(this.LockActMngFm_Load);
            this.MTool.ResumeLayout(false);
            this.MTool.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SquadLsnGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip MTool;
        private System.Windows.Forms.ToolStripButton LockTs;
        private System.Windows.Forms.ToolStripButton unLockTs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// This is the grid that the binding wraps. Its rows are ActTime objects, not raw engine
        /// acts.
        /// </summary>
        private System.Windows.Forms.DataGridView SquadLsnGrid;
    }
}
