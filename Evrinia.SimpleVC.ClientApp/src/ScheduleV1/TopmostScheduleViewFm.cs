/*
 * Shows a topmost, taskbar-less window with the weekly schedule of one selected teacher or squad
 * in a grid, kept up to date by UI messages. On load, ReLoadSchedule builds the grid cells from
 * the current solution and then fills them through ReLoadScheduleData. UIMessageHandler routes
 * each message either to the Entity setter, to a full grid rebuild or to a refill of cell contents
 * only. Every title change is copied into the header label, so setting Text updates both.
 */
using System;
using System.Windows.Forms;

using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.Drawing;
using Evrinia.K12EM.UICommon;
using TorsaRen.Extend.ControlEx;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    /// <summary>
    /// 浮动课表窗口
    /// </summary>
    public partial class TopmostScheduleViewFm : Form,IEntityScheduleFm
    {
        /// <summary>
        /// Entity currently shown; null means the grid is empty and the title is the bare default.
        /// </summary>
        private ISlnEntity _Entity;




        public TopmostScheduleViewFm()
        {
            InitializeComponent();
        }
             


        private void TopmostScheduleFm_Load(object sender, EventArgs e)
        {
            ReLoadSchedule();

            // Created only after the first reload; the instance is not kept in a field.
            new FormMemoryImpl(this, EMClientApp.ClientConfig, "FormRem");
        }
        


        #region 属性

        public ISlnEntity Entity
        {
            get{ return _Entity; }
            set
            {
                // Same reference, or same runtime type with the same AutoId, counts as unchanged,
                // so a fresh copy of the teacher with AutoId 5 replacing another copy of teacher 5
                // triggers no reload.
                if (value == _Entity ||
                    value != null && _Entity != null &&
                   value.GetType() == _Entity.GetType() && value.AutoId == _Entity.AutoId)
                    return;

                _Entity = value;

                // A null entity clears the cell contents and resets the title but leaves the grid
                // layout in place.
                if (Entity == null)
                {
                    this.Text = "浮动课表";
                    foreach (var dataCell in techerDataGrid1.EachCell())
                        dataCell.ViewActs = null;
                    return;
                }

                ReLoadScheduleData();
            }
        }



        #endregion


        #region 功能


        private void ReLoadScheduleData()
        {
            if (this.Entity == null)
            {
                ClearScheduleGrid();
                return;
            }

            ScheduleFmComm.ViewScheduleBag scheduleBag;

            // Entities that are neither EnVCTeacher nor EnVCSquad fall through, leaving both the
            // title and the cells as they were.
            if (Entity is EnVCTeacher)
            {
                scheduleBag = ScheduleFmComm.GetScheduleBag<EnVCTeacher>(Entity as EnVCTeacher);
                if (scheduleBag == null)
                {
                    ClearScheduleGrid();
                    return;
                }

                var teacher = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider.TryGetTeacher(Entity.AutoId);
                Text = "浮动课表 " + teacher.Name;


                foreach (var dataCell in techerDataGrid1.EachCell())
                {
                    // Each cell takes the schedule entry for its own time slot; IsSquadSchedule
                    // false marks this as a teacher view.
                    dataCell.ViewActs = scheduleBag.Schedule[dataCell.Time];
                    dataCell.IsSquadSchedule = false;
                }

            }
            else if (Entity is EnVCSquad)
            {
                scheduleBag = ScheduleFmComm.GetScheduleBag<EnVCSquad>(Entity as EnVCSquad);
                if (scheduleBag == null)
                {
                    ClearScheduleGrid();
                    return;
                }

                var squad = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider.TryGetSquad(Entity.AutoId);
                Text = "浮动课表 " + squad.Name;


                foreach (var dataCell in techerDataGrid1.EachCell())
                {
                    dataCell.ViewActs = scheduleBag.Schedule[dataCell.Time];
                    // True marks the cells as showing a squad's schedule.
                    dataCell.IsSquadSchedule = true;
                }
            }
        }


        /// <summary>
        /// Empties only the cell contents; the cells built by DrawGridCells stay in place.
        /// </summary>
        private void ClearScheduleGrid()
        {
            Text = "浮动课表";
            foreach (var dataCell in techerDataGrid1.EachCell())
                dataCell.ViewActs = null;
        }

        private void SetFocuseTime(VcTime time)
        {
        }


        private void TopmostScheduleFm_TextChanged(object sender, EventArgs e)
        {
            // Keeps the header label identical to the window title.
            label1.Text = Text;
        }
        #endregion


        #region 处理UI消息


        /// <summary>
        /// 重新加载课表
        /// </summary>
        private void ReLoadSchedule()
        {
            // Outside SolutionDesign mode, or with no current solution, the grid is left
            // unchanged.
            if (WinFmApp.BizLogic.Mode != ClientBizLogicMode.SolutionDesign ||
                WinFmApp.BizLogic.ScheduleDesign.NowSolution == null)
                return;

            // Rebuilds the cells from the current solution before their contents are refilled, so
            // the refill works on the new cells.
            techerDataGrid1.DrawGridCells(WinFmApp.BizLogic.ScheduleDesign.NowSolution,
                DrawComm.ViewStyle,
                WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider,
                WinFmApp.BizLogic.ScheduleDesign.LessonMng.LessonProvider);

            ReLoadScheduleData();
        }



        public void UIMessageHandler(Message_UI message, object data)
        {
            // Messages that arrive after the window has been disposed are ignored.
            if (IsDisposed) return;

            // Leaving design mode or losing the current solution closes the window instead of
            // updating it.
            if (WinFmApp.BizLogic.Mode != ClientBizLogicMode.SolutionDesign ||
                WinFmApp.BizLogic.ScheduleDesign.NowSolution == null)
            {
                Close();
                return;
            }


            // A selection replaces the entity; highlight, solution or combine-mode changes rebuild
            // the whole grid; DATA_RELOADED only refills the contents.
            if (message == Message_UI.ITEM_NEWSELECTED)
                Entity = (ISlnEntity)data;

            else if (message == Message_UI.HIGLIGHT_ENABLED ||
                message == Message_UI.SolutionChanged || message == Message_UI.SQUAD_COMBINE_COMPERE_MODE_CHANGED)
                ReLoadSchedule();

            else if (message == Message_UI.DATA_RELOADED)
                ReLoadScheduleData();

            else if (message == Message_UI.SET_FOCUSED_TIME)
                SetFocuseTime((VcTime)data);
        }



        #endregion
    }
}
