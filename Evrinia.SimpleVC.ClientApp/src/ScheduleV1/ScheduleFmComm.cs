/*
 * Shared helpers for the MDI schedule forms: closing or checking sibling schedule forms, turning
 * the engine's lesson acts for one entity into view data, and saving the current solution.
 * GetScheduleBag reads an entity's acts from the engine and splits them into unplaced acts and
 * per-time lists. GetPrintSchedule builds on it, adding head-teacher pairings and keeping one
 * lesson per time. SaveSolution saves only when the engine reports changes, and it records in the
 * static CancelAutoSave flag whether a service failure occurred.
 */
using System;
using System.Collections.Generic;
using Evrinia.K12EM.Model;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.Drawing;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    public static class ScheduleFmComm
    {
        /// <summary>
        /// The form passed in must be a Form shown as an MDI child so that MdiParent is set; every
        /// sibling implementing IEntityScheduleFm is closed, whatever its entity type.
        /// </summary>
        public static void CloseOtherScheduleFm(IEntityScheduleFm scheduleFm)
        {
            Form parent = (scheduleFm as Form).MdiParent;
            foreach (Form f in parent.MdiChildren)
            {
                if (f is IEntityScheduleFm && f != scheduleFm)
                    f.Close();
            }
        }

        /// <summary>
        /// Unlike CloseOtherScheduleFm, this matches on the exact runtime type: it returns false as
        /// soon as another open child has the same form class.
        /// </summary>
        public static bool IsLastThisScheduleFm(IEntityScheduleFm scheduleFm)
        {
            Form parent = (scheduleFm as Form).MdiParent;
            foreach (Form f in parent.MdiChildren)
            {
                if (f.GetType() == scheduleFm.GetType() && f != scheduleFm)
                    return false;
            }
            return true;
        }

        public static EntitySchedule<IViewEntity> GetPrintSchedule(ISlnEntity entity)
        {
            EntitySchedule<IViewEntity> printSchedule = new EntitySchedule<IViewEntity>();
            printSchedule.Entity = entity as IViewEntity;
            printSchedule.Solution = new VcSolution(WinFmApp.BizLogic.ScheduleDesign.NowSolution);

            IList<EnVCSquad> classList = null;
            EnVCTeacher headTeacher = null;
            // Entities that are neither a teacher nor a class get no head-teacher list.
            if (entity is EnVCTeacher)
            {
                // A teacher may head several classes, and one pairing is added per class, each
                // with this teacher.
                classList = WinFmApp.BizLogic.ScheduleDesign.LessonMng.GetHeadTchTo(entity as EnVCTeacher);
                if (classList != null)
                {
                    printSchedule.HeadTeacherList = new List<VcSquadHeadTch>();
                    foreach (EnVCSquad cls in classList)
                    {
                        printSchedule.HeadTeacherList.Add(new VcSquadHeadTch()
                        {
                            Squad = cls,
                            Teacher = entity as EnVCTeacher
                        });
                    }
                }
            }
            else if (entity is EnVCSquad)
            {
                // At most one head teacher is returned for a class; the list stays unset when none
                // is found.
                headTeacher = WinFmApp.BizLogic.ScheduleDesign.LessonMng.GetHeadTch(entity as EnVCSquad);
                if (headTeacher != null)
                    printSchedule.HeadTeacherList = new List<VcSquadHeadTch>() {
                        new VcSquadHeadTch() {
                            Squad = entity as EnVCSquad,
                             Teacher = headTeacher
                        }
                    };
            }

            printSchedule.Schedule = new VcTimeMatrix<ViewSquadLesson>();
            ViewScheduleBag bag = GetScheduleBag<ISlnEntity>(entity);
            IList<ViewSquadLessonAct> cell;
            // Only the first act placed at each time is printed, and times with no acts stay
            // empty, as do all times when the engine has no schedule.
            foreach (VcTime time in printSchedule.Solution.EachTime())
            {
                cell = bag == null ? null : bag.Schedule[time];
                if (cell != null && cell.Count > 0)
                    printSchedule.Schedule[time] = cell[0].SquadLesson;
            }
            return printSchedule;
        }

        public static ViewScheduleBag GetScheduleBag<T>(T entity)
            where T : ISlnEntity
        {
            // A null result from the engine yields a null bag, which GetPrintSchedule treats as an
            // empty timetable.
            IList<EnVCLessonActEgn> acts = WinFmApp.BizLogic.ScheduleDesign.VcEngine.GetEntitySchedule(entity);
            if (acts == null)
                return null;
            VcTimeMatrix<IList<EnVCLessonActEgn>> acttInfos = VcCommonLogic.ActListToSchedule(acts);
            ViewScheduleBag bag = new ViewScheduleBag();

            foreach (EnVCLessonActEgn act in acts)
            {
                // Acts not placed in the schedule are wrapped for display into ToBeArrangedList.
                if (!act.IsInSchedule)
                {
                    bag.ToBeArrangedList.Add(new ViewSquadLessonAct(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng
                        .BaseDataProvider, act));
                }
            }

            // Only enabled times get a list, so readers of bag.Schedule must allow for times
            // without one, as GetPrintSchedule does with its null check.
            foreach (VcTimeValue<IList<EnVCLessonActEgn>> item in acttInfos.EachEnabled())
            {
                bag.Schedule[item.Time] = new List<ViewSquadLessonAct>();
                foreach (EnVCLessonActEgn act in item.Value)
                {
                    bag.Schedule[item.Time].Add(new ViewSquadLessonAct(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng
                        .BaseDataProvider, act));
                }
            }
            return bag;
        }

        /// <summary>
        /// Display form of one entity's acts: the unplaced ones, and for each enabled time the acts
        /// found there.
        /// </summary>
        public class ViewScheduleBag
        {
            public IList<ViewSquadLessonAct> ToBeArrangedList = new List<ViewSquadLessonAct>();
            public VcTimeMatrix<IList<ViewSquadLessonAct>> Schedule = new VcTimeMatrix<IList<ViewSquadLessonAct>>();
        }

        /// <summary>
        /// Set when a save fails on the service side and cleared by the next successful save; being
        /// static, it is shared by every caller of SaveSolution.
        /// </summary>
        private static bool _CancelAutoSave;
        public static bool CancelAutoSave
        {
            get { return _CancelAutoSave; }
            set { _CancelAutoSave = value; }
        }

        /// <summary>
        /// Returns true when there is nothing to save (no logic, design or engine, or no changes)
        /// or the save succeeds; every other outcome returns false. The argument e may be null.
        /// </summary>
        public static bool SaveSolution(FormClosingEventArgs e)
        {
            if (WinFmApp.BizLogic == null || WinFmApp.BizLogic.ScheduleDesign == null ||
                WinFmApp.BizLogic.ScheduleDesign.VcEngine == null || !WinFmApp.BizLogic.ScheduleDesign.VcEngine.IsModified)
                return true;

            KeyText<WSAdapterResultKind> result = WinFmApp.BizLogic.ScheduleDesign.VcEngine.Save();
            if (result.Key == WSAdapterResultKind.Successful)
            {
                CancelAutoSave = false;
                return true;
            }
            else if (result.Key == WSAdapterResultKind.ServiceFail)
            {
                String sErr = "自动保存失败，信息：" + result.Text + "\r\n不要轻易退出程序";
                CancelAutoSave = true;
                ExUI.ShowErrInfo(sErr);
            }
            else if (result.Key == WSAdapterResultKind.AdapterFail)
            {
                // On an adapter failure the user is asked to check the network, and then the
                // client logs in again.
                ExUI.ShowErrInfo("网络错误，信息： " + result.Text + " ，请检查网络连接后点'确定'， 系统将尝试重新连接");

                KeyText<Boolean> reLoginResult = WinFmApp.BizLogic.ReLogin();

                if (reLoginResult.Key)
                {
                    ExUI.ShowInfo("重新连接服务器成功");
                    // A successful reconnect cancels the close, so the closing form stays open,
                    // yet the method still returns false.
                    if (e != null)
                        e.Cancel = true;
                }
                else
                    ExUI.ShowErrInfo("重新连接服务器失败，信息：" + reLoginResult.Text + "\r\n不要轻易退出程序");
            }
            // Service failures, adapter failures and any other result kind all end here.
            return false;
        }
    }
}
