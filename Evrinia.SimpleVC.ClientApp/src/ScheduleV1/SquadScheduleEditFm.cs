/*
 * Edits a class's timetable on a SquadScheduleEditGrid docked in GridPanel, which the base edit
 * logic reaches through DrawCells and EachCell. A toolbar button opens SquadScheduleInfoFm for
 * this class as a modal dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    /// <summary>
    /// 班级课表: a class's editable timetable; its pending acts can be placed automatically.
    /// </summary>
    public class SquadScheduleEditFm : EntityScheduleEditFm
    {
        public SquadScheduleEditFm()
        {
            InitializeComponent();
        }

        public EnVCSquad Squad
        {
            get { return Entity as EnVCSquad; }
            set { Entity = value; }
        }

        protected override void DrawCells()
        {
            // Draws the class grid's cells from the open solution, the view style and the
            // base-data and lesson providers.
            SquadGrid.DrawGridCells(Design.NowSolution, DrawComm.ViewStyle, Design.BaseDataMng.BaseDataProvider, Design.LessonMng.LessonProvider);
        }

        protected override IEnumerable<TeacherScheduleEditCell> EachCell()
        {
            return SquadGrid.EachCell();
        }

        private void ScheduleFailActsTs_Click(object sender, EventArgs e)
        {
            // The dialog's result is not read here.
            new SquadScheduleInfoFm { Squad = Squad }.ShowDialog(this);
        }

        private SquadScheduleEditGrid SquadGrid;
        private ToolStrip MTool;
        private ToolStripButton ScheduleFailActsTs;

        private void InitializeComponent()
        {
            SquadGrid = new SquadScheduleEditGrid();
            MTool = new ToolStrip();
            ScheduleFailActsTs = new ToolStripButton();
            MTool.SuspendLayout();
            SuspendLayout();
            SquadGrid.Dock = DockStyle.Fill;
            SquadGrid.Name = "SquadGrid";
            GridPanel.Controls.Add(SquadGrid);
            MTool.Items.AddRange(new ToolStripItem[] { ScheduleFailActsTs });
            MTool.Name = "MTool";
            ScheduleFailActsTs.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ScheduleFailActsTs.Name = "ScheduleFailActsTs";
            ScheduleFailActsTs.Text = "自动安排待排课节";
            ScheduleFailActsTs.Click += new EventHandler(ScheduleFailActsTs_Click);
            Controls.Add(MTool);
            Name = "SquadScheduleEditFm";
            MTool.ResumeLayout(false);
            MTool.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
