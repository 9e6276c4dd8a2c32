/*
 * Lists special lesson arrangements in a grid and lets the user add, edit and delete them. The
 * query control raises Query, and its handler fetches all special lessons from the schedule-design
 * logic, filters them by the control's conditions, wraps each one in a ViewSquadLesson and rebinds
 * the grid. The edit dialog reports saved entities back through its add and modify events, which
 * insert or replace grid rows without querying again. The grid binder is created only in the Load
 * handler, so every handler that touches Bind relies on Load having run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.Criterion;
using TorsaRen.Framework.GridBind.WinForm;

using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.Drawing;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
	public class SpecialLsnMngFm : Form
	{
		IGridViewBind<ViewSquadLesson> Bind = null;

		protected ToolStrip MainTs;
		protected ToolStripButton AddTs;
		protected ToolStripButton EditTs;
		protected ToolStripButton DeleteTs;

		DataGridView MainGrid;
		CommonLsnQueryUc QueryUc;

		private System.ComponentModel.IContainer components = null;
			
		public SpecialLsnMngFm()
		{
			InitializeComponent();

			// InitializeComponent sets BaseDataProvider to null, so the real provider has to be
			// assigned after it.
			QueryUc.BaseDataProvider = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
		}

		private void CommonLessonMngFm_Load(object sender, EventArgs e)
		{            
			// Bind must exist before DoQuery runs, because the Query handler binds its results
			// into it.
			Bind = new GridViewBind<ViewSquadLesson>(MainGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);

            this.QueryUc.DoQuery();

			SetControlEnabled();

			new FormMemoryImpl(this, EMClientApp.ClientConfig);
		}

		protected void SetControlEnabled()
		{
			// Edit needs exactly one selected row, while delete needs only some selection.
			EditTs.Enabled = Bind.IsOnlyOneSelect;
			DeleteTs.Enabled = Bind.HasSelected;
		}

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            if (Bind.Current == null)
                return;

            // Double-click goes through the edit button's click path, so editing from the grid
            // behaves the same as pressing the button.
            ExWinFm.ControlClick(EditTs);
        }

		private void AddTs_Click(object sender, EventArgs e)
		{                      
            using SpecialLsnEditFm fm = new SpecialLsnEditFm();
			fm.AfterAddValue += new EventHandler<EventArgs<EnVCSquadLesson>>(AfterAddValue);
			fm.AfterModityValue += new EventHandler<EventArgs<EnVCSquadLesson>>(AfterModityValue);
			fm.ShowDialog();
		
			SetControlEnabled();
		}

		private void EditTs_Click(object sender, EventArgs e)
		{
            using SpecialLsnEditFm fm = new SpecialLsnEditFm();
            fm.Value = Bind.Current.Value;
			fm.AfterAddValue += new EventHandler<EventArgs<EnVCSquadLesson>>(AfterAddValue);
			fm.AfterModityValue += new EventHandler<EventArgs<EnVCSquadLesson>>(AfterModityValue);
			fm.ShowDialog();
		}

		private void DeleteTs_Click(object sender, EventArgs e)
		{
			ViewSquadLesson view = Bind.Current;
			if (view == null)
				return;

			if (!ExUI.Confirm("试图删除: " + view + "， 程序要求确认"))
				return;

			// The server-side delete runs before the grid row is removed, so if the delete throws,
			// the row stays in the grid.
			WinFmApp.BizLogic.ScheduleDesign.LessonMng.DeleteSpecialLsn(view.Value);
			Bind.Remove();

			SetControlEnabled();
		}

		private void AfterAddValue(object sender, EventArgs<EnVCSquadLesson> e)
		{
			Bind.Add(new ViewSquadLesson(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider, e.Value));
		}

		private void AfterModityValue(object sender, EventArgs<EnVCSquadLesson> e)
		{
			// Replaces the current row with a new view built from the saved entity instead of
			// changing the old view.
			Bind.Current = new ViewSquadLesson(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider, e.Value);
		}

        private void QueryUc_Query(object sender, WhereEventArgs e)
        {
            IEnumerable<EnVCSquadLesson> lessons = WinFmApp.BizLogic.ScheduleDesign.LessonMng.ListSpecialLsnLsn();
            lessons = QueryUc.Filtrate(lessons, e.Value);
            IEnumerable<ViewSquadLesson> views = lessons.Select(x => new ViewSquadLesson(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider, x));

            // Rebinding replaces the whole grid list; the label is the open solution's name
            // followed by a fixed suffix.
            Bind.Binding(views.ToList(), WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_特殊课务安排");
            SetControlEnabled();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 清理所有正在使用的资源。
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecialLsnMngFm));
            this.MainTs = new System.Windows.Forms.ToolStrip();
            this.AddTs = new System.Windows.Forms.ToolStripButton();
            this.EditTs = new System.Windows.Forms.ToolStripButton();
            this.DeleteTs = new System.Windows.Forms.ToolStripButton();
            this.MainGrid = new System.Windows.Forms.DataGridView();
            this.QueryUc = new Evrinia.SimpleVC.Drawing.CommonLsnQueryUc();
            this.MainTs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // MainTs
            // 
            this.MainTs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddTs,
            this.EditTs,
            this.DeleteTs});
            this.MainTs.Location = new System.Drawing.Point(0, 120);
            this.MainTs.Name = "MainTs";
            this.MainTs.Size = new System.Drawing.Size(632, 25);
            this.MainTs.TabIndex = 0;
            this.MainTs.Text = "toolStrip1";
            // 
            // AddTs
            // 
            this.AddTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.AddTs.Image = ((System.Drawing.Image)(resources.GetObject("AddTs.Image")));
            this.AddTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddTs.Name = "AddTs";
            this.AddTs.Size = new System.Drawing.Size(33, 22);
            this.AddTs.Text = "新增";
            this.AddTs.Click += new System.EventHandler(this.AddTs_Click);
            // 
            // EditTs
            // 
            this.EditTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.EditTs.Image = ((System.Drawing.Image)(resources.GetObject("EditTs.Image")));
            this.EditTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EditTs.Name = "EditTs";
            this.EditTs.Size = new System.Drawing.Size(33, 22);
            this.EditTs.Text = "编辑";
            this.EditTs.Click += new System.EventHandler(this.EditTs_Click);
            // 
            // DeleteTs
            // 
            this.DeleteTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.DeleteTs.Image = ((System.Drawing.Image)(resources.GetObject("DeleteTs.Image")));
            this.DeleteTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DeleteTs.Name = "DeleteTs";
            this.DeleteTs.Size = new System.Drawing.Size(33, 22);
            this.DeleteTs.Text = "删除";
            this.DeleteTs.Click += new System.EventHandler(this.DeleteTs_Click);
            // 
            // MainGrid
            // 
            this.MainGrid.AllowUserToAddRows = false;
            this.MainGrid.AllowUserToDeleteRows = false;
            this.MainGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainGrid.Location = new System.Drawing.Point(0, 145);
            this.MainGrid.MultiSelect = false;
            this.MainGrid.Name = "MainGrid";
            this.MainGrid.ReadOnly = true;
            this.MainGrid.RowTemplate.Height = 23;
            this.MainGrid.Size = new System.Drawing.Size(632, 273);
            this.MainGrid.TabIndex = 1;
            this.MainGrid.DoubleClick += new System.EventHandler(this.MainGrid_DoubleClick);
            // 
            // QueryUc
            // 
            this.QueryUc.BaseDataProvider = null;
            this.QueryUc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.QueryUc.Dock = System.Windows.Forms.DockStyle.Top;
            this.QueryUc.Location = new System.Drawing.Point(0, 0);
            this.QueryUc.MaxResults = 0;
            this.QueryUc.Name = "QueryUc";
            this.QueryUc.Padding = new System.Windows.Forms.Padding(1);
            this.QueryUc.QuerySleep = 500;
            this.QueryUc.Size = new System.Drawing.Size(632, 120);
            this.QueryUc.TabIndex = 0;
            this.QueryUc.Query += new System.EventHandler<TorsaRen.Framework.Criterion.WhereEventArgs>(this.QueryUc_Query);
            // 
            // SpecialLsnMngFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 418);
            this.Controls.Add(this.MainGrid);
            this.Controls.Add(this.MainTs);
            this.Controls.Add(this.QueryUc);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 445);
            this.Name = "SpecialLsnMngFm";
            this.Text = "特殊课务安排--辅导课、合班课、多教师、多场地，各班不同课时";
            this.Load += new System.EventHandler(this.CommonLessonMngFm_Load);
            this.MainTs.ResumeLayout(false);
            this.MainTs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
