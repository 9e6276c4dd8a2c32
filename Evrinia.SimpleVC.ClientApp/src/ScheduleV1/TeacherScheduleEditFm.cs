/*
 * Edits a teacher's timetable on a plain ScheduleGrid of TeacherScheduleEditCell built through the
 * base class's NewGrid.
 */
using System.Collections.Generic;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    /// <summary>
    /// 教师课表: a teacher's editable timetable.
    /// </summary>
    public class TeacherScheduleEditFm : EntityScheduleEditFm
    {
        private ScheduleGrid<TeacherScheduleEditCell> TeacherGrid;

        public TeacherScheduleEditFm()
        {
            Name = "TeacherScheduleEditFm";
        }

        public EnVCTeacher Teacher
        {
            get { return Entity as EnVCTeacher; }
            set { Entity = value; }
        }

        protected override void DrawCells()
        {
            // Each redraw replaces TeacherGrid; NewGrid disposes the old grid first, and EachCell
            // then yields the new cells.
            TeacherGrid = NewGrid(time => new TeacherScheduleEditCell(DrawComm.ViewStyle, time));
        }

        protected override IEnumerable<TeacherScheduleEditCell> EachCell()
        {
            return TeacherGrid.EachCell();
        }
    }
}
