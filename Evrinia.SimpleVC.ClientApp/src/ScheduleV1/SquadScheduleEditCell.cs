using System;
using System.Drawing;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    /// <summary>
    /// 班级课表单元[排课视图]: the teacher cell, its lessons worded as a class timetable words them.
    /// </summary>
    public class SquadScheduleEditCell : TeacherScheduleEditCell
    {
        private readonly ViewStyleMng styleMng;
        private bool isSquadSchedule = true;

        public SquadScheduleEditCell(ViewStyleMng styleMng, VcTime time)
            : base(styleMng, time)
        {
            this.styleMng = styleMng;
        }

        /// <summary>
        /// True for a class's timetable, false for a teacher's (the floating timetable shows both).
        /// </summary>
        public bool IsSquadSchedule
        {
            get { return isSquadSchedule; }
            set
            {
                isSquadSchedule = value;
                OnSizeChanged(EventArgs.Empty);
                Refresh();
            }
        }

        /// <summary>
        /// Sizes the font for the lines of one lesson in the wording shown.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (isSquadSchedule)
            {
                Font sized = SizedFont;
                Font = SizedFont = new Font(Font.FontFamily, DrawComm.SuitFontSize(Height, ViewEntityBuilder.GetTextLineNum(typeof(EnVCSquad), styleMng.UICfg)), FontStyle.Bold);
                if (sized != null) sized.Dispose();
            }
        }

        private Font SizedFont;

        public override void Refresh()
        {
            base.Refresh();
            if (isSquadSchedule && ViewActs != null && ViewActs.Count > 0)
                Text = ViewEntityBuilder.BuildText(ViewActs, typeof(EnVCSquad), styleMng.UICfg, "\r\n");
        }
    }
}
