/*
 * Routes a function code from the schedule-design function tree to the dialog or action that
 * handles it. Plan commands (new, open, properties, save as) work on the current plan held by
 * WinFmApp.BizLogic.ScheduleDesign. Before a plan is replaced, they offer to save an engine that
 * has unsaved changes, then call SolutionMng and open the resulting plan. Base-data, lesson and
 * rule editors open modally, and most are followed by SynchronizationClientModule so client data
 * matches what the dialog changed. The two print helpers collect the selected squads or teachers,
 * drop repeated ids and pass one schedule per entity to PrintDoc. Any code without a case falls to
 * default, which reports the function as not implemented.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaRen.Extend;
using Evrinia.K12EM.Model;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.ClientBizLogic;

namespace Evrinia.SimpleVC.ClientApp
{
    //==========================================
    // 窗口
    //==========================================
    public static class FunctionResponse_SlnDsn
    {
        /// <summary>
        /// Each case label is a FunctionTree_SlnDsn constant, and tcode is matched against them.
        /// ShowDialog is modal, so each case waits for its dialog to close before running the code
        /// after it, such as synchronization or reopening a plan.
        /// </summary>
        public static void Response(int tcode)
        {
            switch (tcode)
            {
                // A null VcEngine means no schedule engine is loaded, so nothing is checked for
                // unsaved changes. The save prompt runs before the edit form opens, so cancelling
                // the prompt never shows that form.
                case FunctionTree_SlnDsn.Solution.NewSolution:
                    {
                        //方案设计之新建方案
                        if (WinFmApp.BizLogic.ScheduleDesign.VcEngine != null && WinFmApp.BizLogic.ScheduleDesign.VcEngine.IsModified)
                        {
                            // Yes saves, Cancel aborts, No replaces the plan without saving.
                            DialogResult answer = ExUI.ConfirmYesNoCancel(
                                "方案 " + WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + " 的课表已经改变，是否保存？"
                            );
                            // A Cancel answer returns from Response itself, not just from this
                            // case, so no plan is created.
                            if (answer == DialogResult.Yes)
                                WinFmApp.BizLogic.ScheduleDesign.VcEngine.Save();
                            else if (answer == DialogResult.Cancel)
                                return;
                        }

                        // No Value is assigned here, so the form starts empty for a new plan. The
                        // properties case below loads the current plan into the same form instead.
                        SolutionEditFm form = new SolutionEditFm();
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            // AddSolution reports failure with a null Key and puts the reason in
                            // Text. A non-null Key is the stored plan, which is opened straight
                            // away.
                            KeyText<EnVCSolution> kt = WinFmApp.BizLogic.ScheduleDesign.SolutionMng.AddSolution(form.Value);
                            if (kt.Key == null)
                                ExUI.ShowErrInfo("新建排课方案失败, 信息: " + kt.Text);
                            else
                            {
                                ExUI.ShowInfo("新建排课方案成功");
                                // The new plan replaces the current one only after it was stored
                                // successfully, which is why the unsaved-changes prompt had to
                                // come first.
                                WinFmApp.BizLogic.ScheduleDesign.OpenSolution(kt.Key);
                            }
                        }
                        break;
                    }
                case FunctionTree_SlnDsn.Solution.OpenSolution:
                    //方案设计之打开方案
                    {
                        // The manager dialog starts with the current plan selected and returns the
                        // user's choice in Value.
                        SolutionMngFm form = new SolutionMngFm();
                        // Preselecting the current plan lets the AutoId check below treat
                        // confirming it without a change as a no-op.
                        form.Value = WinFmApp.BizLogic.ScheduleDesign.NowSolution;
                        if (form.ShowDialog() == DialogResult.OK)
                            if (form.Value != null && (WinFmApp.BizLogic.ScheduleDesign.NowSolution == null || WinFmApp.BizLogic.ScheduleDesign.NowSolution.AutoId != form.Value.AutoId))
                            {
                                // This point is reached only when a different plan was chosen,
                                // compared by AutoId. Example: current AutoId 5 and chosen 5 skip
                                // everything, with no prompt and no reopen. With no current plan,
                                // any non-null choice is opened.
                                if (WinFmApp.BizLogic.ScheduleDesign.VcEngine != null && WinFmApp.BizLogic.ScheduleDesign.VcEngine.IsModified)
                                {
                                    DialogResult answer = ExUI.ConfirmYesNoCancel(
                                        "方案 " + WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + " 的课表已经改变，是否保存？"
                                    );
                                    // Yes saves before switching, Cancel leaves Response with the
                                    // current plan still open, and No switches and leaves the
                                    // engine's changes unsaved.
                                    if (answer == DialogResult.Yes)
                                        WinFmApp.BizLogic.ScheduleDesign.VcEngine.Save();
                                    else if (answer == DialogResult.Cancel)
                                        return;
                                }
                                // OpenSolution receives the plan object returned by the manager
                                // dialog, not a freshly stored one as in the new-plan case.
                                WinFmApp.BizLogic.ScheduleDesign.OpenSolution(form.Value);
                            }

                        break;
                    }
                // Edits the properties of the plan that is already open, without replacing or
                // reopening it.
                case FunctionTree_SlnDsn.Solution.SolutionProperty:
                    //方案设计之修改方案
                    {
                        SolutionEditFm form = new SolutionEditFm();
                        // The form is loaded with the current plan object, and the code after OK
                        // reads its edited values back through form.Value.
                        form.Value = WinFmApp.BizLogic.ScheduleDesign.NowSolution;
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            // The logged-in user's AutoId is stamped on the plan before it is
                            // sent, so the stored record names the user who changed it.
                            form.Value.UserId = WinFmApp.BizLogic.LoginInfo.User.AutoId;
                            // ModifySolution_Schedule signals success through a boolean Key. Only
                            // failure is reported, with Text as the reason, and success is silent.
                            KeyText<bool> result = WinFmApp.BizLogic.ScheduleDesign.SolutionMng.ModifySolution_Schedule(form.Value);
                            if (!result.Key)
                                ExUI.ShowErrInfo("修改排课方案失败, 信息: " + result.Text);
                        }
                        break;
                    }
                // Copies the current plan under a new name. The user can open the copy or stay on
                // the current plan.
                case FunctionTree_SlnDsn.Solution.SaveAsSolution:
                    //方案设计之另存为方案
                    {
                        // The name field starts with the current plan's name for the user to
                        // change.
                        SolutionNameInputFm form = new SolutionNameInputFm();
                        form.SolutionName = WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name;
                        // Cancelling the name dialog only ends this case, through break, and
                        // nothing is cloned.
                        if (form.ShowDialog() != DialogResult.OK)
                            break;

                        // Only acts the engine reports as modified are collected and passed to the
                        // clone along with the source plan.
                        IList<EnVCLessonActEgn> modifiedActs = WinFmApp.BizLogic.ScheduleDesign.VcEngine.GetModifiedActs();
                        // Each EnVCLessonActEgn is added to a List<EnVCLessonAct>, because
                        // CloneSolution takes lesson acts of that type.
                        List<EnVCLessonAct> lsn = new List<EnVCLessonAct>();
                        foreach (EnVCLessonActEgn act in modifiedActs)
                            lsn.Add(act);

                        // CloneSolution gets the source plan, the new name and the modified acts,
                        // and signals failure the same way AddSolution does, with a null Key and
                        // the reason in Text.
                        KeyText<EnVCSolution> kt = WinFmApp.BizLogic.ScheduleDesign.SolutionMng.CloneSolution(WinFmApp.BizLogic.ScheduleDesign.NowSolution, form.SolutionName, lsn);
                        if (kt.Key == null)
                        {
                            ExUI.ShowErrInfo("另存排课方案失败, 信息: " + kt.Text);
                            break;
                        }
                        else
                        {
                            // OpenIt comes from the name dialog. When set, the copy is opened and
                            // becomes the current plan. Otherwise only a confirmation naming the
                            // copy is shown.
                            if (form.OpenIt)
                                WinFmApp.BizLogic.ScheduleDesign.OpenSolution(kt.Key);
                            else
                                ExUI.ShowInfo("排课方案成功另存为: " + form.SolutionName);

                            break;
                        }
                    }
                //==========================================
                case FunctionTree_SlnDsn.BaseData.GradeMng:
                    //年级管理
                    {
                        // The dialog's result is ignored. Synchronization runs after every close,
                        // whether or not anything was changed.
                        new BaseDataMng.GradeMngFm().ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.BaseData.SquadMng:
                    //班级管理
                    {
                        new BaseDataMng.SquadMngFm().ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.BaseData.CourseMng:
                    //课程管理
                    {
                        new BaseDataMng.CourseMngFm().ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.BaseData.TeacherMng:
                    //教师管理
                    {
                        new BaseDataMng.TeacherMngFm().ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.BaseData.ClassroomMng:
                    //教室管理
                    {
                        new BaseDataMng.ClassroomMngFm().ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.BaseData.BaseDataExport:
                    //基础数据导出
                    {
                        // Unlike the editors and the import next to it, this export dialog is not
                        // followed by SynchronizationClientModule.
                        new BaseDataMng.BaseDataExportFm().ShowDialog();
                        break;
                    }
                case FunctionTree_SlnDsn.BaseData.BaseDataImport:
                    //基础数据导入
                    {
                        new BaseDataMng.BaseDataImportFm().ShowDialog();
                        // After an import closes, synchronization runs so the client picks up
                        // whatever the import wrote.
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.Lesson.HeadTeacher:
                    //班主任管理
                    {
                        // The lesson editors from here on use the same pattern: modal dialog, then
                        // synchronization whatever the result.
                        new LessonMngV3.HeadTeacherMngFm().ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.Lesson.GradeLesson:
                    //班级课程管理
                    {
                        new LessonMngV3.GradeLessonMngFm().ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.Lesson.GradeFixedLesson:
                    //年级课程配置管理
                    {
                        new LessonMngV3.GradeFixedLsnMngFm().ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.Lesson.AppointTeacher:
                    //课程老师管理
                    {
                        new LessonMngV3.AppointTeacherFm().ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.Lesson.AppointClassroom:
                    //课程教室管理
                    {
                        new LessonMngV3.AppointClassroomFm().ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.Lesson.GradeLessonExport:
                    //年级课程定义导出
                    {
                        // This export, unlike the base-data and special-lesson exports, is still
                        // followed by synchronization.
                        new LessonMngV3.GradeLessonExportFm().ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.Lesson.GradeLessonImport:
                    //年级课程定义导入
                    {
                        new LessonMngV3.GradeLessonImportFm().ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.Lesson.SpecialLesson:
                    //特殊课程管理
                    {
                        new LessonMngV3.SpecialLsnMngFm().ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.Lesson.SpecialLessonExport:
                    //特殊课程导出
                    {
                        // The special-lesson export closes without synchronization, the same as
                        // the base-data export.
                        new LessonMngV3.SpecialLsnExportFm().ShowDialog();
                        break;
                    }
                case FunctionTree_SlnDsn.Lesson.SpecialLessonImport:
                    //特殊课程导入
                    {
                        new LessonMngV3.SpecialLsnImportFm().ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.Rule.LessonKindRule:
                    //规则设置之"课程属性规则设置"
                    {
                        new RuleMng.LessonKindRuleFm().ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.Rule.BaseDataRule:
                    //规则设置之"年级及班级属性设置"
                    {
                        new RuleMng.BaseDataRuleFm().ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.Rule.BaseDataGroup:
                    //规则设置之"班级课程组"
                    {
                        // The group editor opens with default settings here. The special-lesson
                        // group case below reuses the same form type with IsSpecialLsn switched
                        // on.
                        new RuleMng.GroupMngFmV3().ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.Rule.GradeLessonRule:
                    //规则设置之"年级课程属性规则设置"
                    {
                        new RuleMng.GradeLessonRuleFm().ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.Rule.SpecialLessonRule:
                    //规则设置之"特殊课程属性规则设置"
                    {
                        new RuleMng.SpecialLsnRuleFm().ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.Rule.SpecialLessonGroup:
                    //规则设置之"特殊课程"
                    {
                        // The object initializer sets IsSpecialLsn before ShowDialog, so the form
                        // already has the flag when it is shown.
                        new RuleMng.GroupMngFmV3() { IsSpecialLsn = true }.ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                case FunctionTree_SlnDsn.Rule.DblLessonStartTime:
                    //规则设置之"连堂课开始时段定位"
                    {
                        // The form is kept in a local variable, but nothing is read from it after
                        // it closes. Synchronization follows as for the other rule dialogs.
                        RuleMng.DblLessonStartTimeFm form = new RuleMng.DblLessonStartTimeFm();
                        form.ShowDialog();
                        WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
                        break;
                    }
                //==============================================================
                case FunctionTree_SlnDsn.Schedule.AutoSchedule:
                    //查看课表
                    ScheduleFm scheduleFm = new ScheduleFm();
                    // scheduleFm is declared in a switch section without braces, so its name is in
                    // scope for the whole switch block, and no other case can declare a local with
                    // that name.
                    scheduleFm.ShowDialog();
                    break;
                case FunctionTree_SlnDsn.Schedule.LockActMng:
                    //锁定课表
                    new ScheduleV1.LockActMngFm().ShowDialog();
                    break;
                case FunctionTree_SlnDsn.Output.SquadLessonCount:
                    //年级课程数统计
                    new LessonMngV3.LsnActCountFm_Squad().ShowDialog();
                    break;
                case FunctionTree_SlnDsn.Output.TeacherLessonCount:
                    //老师课程数统计
                    new LessonMngV3.LsnActCountFm_Teacher().ShowDialog();
                    break;
                case FunctionTree_SlnDsn.Output.WebPublish:
                    //发布之网络课程表发布设置
                    new AppForm.SolutionWebPublishMngFm().ShowDialog();
                    break;
                #region 7系列

                case FunctionTree_SlnDsn.Output.PrintSquad:
                    //打印之指定班级课表打印
                    PrintSomeSqd();
                    break;
                case FunctionTree_SlnDsn.Output.PrintTeacher:
                    //打印之指定老师课程打印
                    PrintSomeTch();
                    break;
                case FunctionTree_SlnDsn.Output.ExportExcel:
                    //发布之导出课表到Excel文件
                    {
                        // The default file name is the current plan's name plus a fixed suffix,
                        // with the .xls filter listed first. A cancelled dialog gives a null or
                        // empty name, and the case ends without exporting.
                        string fileName = ExIO.GetSaveFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_课表", null);
                        if (string.IsNullOrEmpty(fileName))
                            break;

                        // The export writes to the chosen path, and the boolean Key decides
                        // between the success message and the error that shows Text.
                        KeyText<bool> result = WinFmApp.BizLogic.ScheduleDesign.SolutionMng.ExportSolution_Excel(fileName);
                        if (result.Key)
                            ExUI.ShowInfo("成功导出课表到文件 " + fileName + "，\r\n导出的课表格式适合通过邮件合并灵活打印，具体操作见网站上邮件合并操作手册");
                        else
                            ExUI.ShowErrInfo("导出课表失败, 信息: " + result.Text);
                    }
                    break;
                case FunctionTree_SlnDsn.Output.WordSquad:
                    //发布之导出班级课表到Word表格
                    new AppForm.ExportToWordSqdFm().ShowDialog();
                    break;
                case FunctionTree_SlnDsn.Output.WordTeacher:
                    //发布之导出教师课表到Word表格
                    new AppForm.ExportToWordTchFm().ShowDialog();
                    break;
                #endregion
                //#################################################
                //用户管理之基本资料，密码修改
                case FunctionTree_SlnDsn.System.UserInfo:
                    {
                        // These user-account forms do their own work, and their dialog results are
                        // ignored.
                        Evrinia.K12EM.UICommon.UserInfoViewFm form = new Evrinia.K12EM.UICommon.UserInfoViewFm();
                        form.ShowDialog();
                        break;
                    }
                case FunctionTree_SlnDsn.System.ModifyUserInfo:
                    {
                        Evrinia.K12EM.UICommon.UserInfoModifyFm form = new Evrinia.K12EM.UICommon.UserInfoModifyFm();
                        form.ShowDialog();
                        break;
                    }
                case FunctionTree_SlnDsn.System.ModifyPassword:
                    {
                        Evrinia.K12EM.UICommon.UserPasswordModifyFm form = new Evrinia.K12EM.UICommon.UserPasswordModifyFm();
                        form.ShowDialog();
                        break;
                    }
                //#################################################
                //配置、定制
                case FunctionTree_SlnDsn.System.ViewConfig:
                    {
                        // Only OK raises ViewStyleChanged through UIMessageHandler, with a null
                        // argument, so any handler of that message can apply the new settings.
                        // Cancel changes nothing.
                        ConfigFm_Schedule form = new ConfigFm_Schedule();
                        if (form.ShowDialog() == DialogResult.OK)
                            WinFmApp.BizLogic.UI.UIMessageHandler(Message_UI.ViewStyleChanged, null);
                        break;
                    }
                case FunctionTree_SlnDsn.System.ColorConfig:
                    {
                        // The color settings raise the same ViewStyleChanged message as the view
                        // settings, so one handler covers both.
                        ConfigFm_Color form = new ConfigFm_Color();
                        if (form.ShowDialog() == DialogResult.OK)
                            WinFmApp.BizLogic.UI.UIMessageHandler(Message_UI.ViewStyleChanged, null);
                        break;
                    }

                // GetDescription turns the unmatched code into a readable function name for the
                // not-implemented message.
                default:
                    ExUI.ShowErrInfo("功能 " + FunctionTree_SlnDsn.GetDescription(tcode) + " 尚未实现");
                    break;
            }
        }

        /// <summary>
        /// Lets the user pick squads, builds one printable schedule for each distinct squad, and
        /// prints them all as a single job.
        /// </summary>
        public static void PrintSomeSqd()
        {
            BaseDataSelect.TreeMultiSltFm_Squad form = new BaseDataSelect.TreeMultiSltFm_Squad();
            // Returns on cancel or on an empty selection, so PrintDoc is never given an empty
            // schedule list.
            if (form.ShowDialog() != DialogResult.OK || form.Values.Count == 0)
                return;

            // printedIds drops repeated squads by AutoId and keeps the first one's position.
            // Example: selected ids 3, 7, 3 give schedules for 3 and 7, in that order.
            HashSet20<long> printedIds = new HashSet20<long>();
            List<EntitySchedule<IViewEntity>> lst = new List<EntitySchedule<IViewEntity>>();
            foreach (EnVCSquad s in form.Values)
            {
                if (printedIds.Contains(s.AutoId))
                    continue;
                printedIds.Add(s.AutoId);
                // GetPrintSchedule runs outside the try below, so an exception while building a
                // schedule is not caught by this method's error message.
                lst.Add(ScheduleV1.ScheduleFmComm.GetPrintSchedule(s));
            }
            try
            {
                // Every property used for printing is assigned before Print, so values left from
                // an earlier job on the returned object do not carry over.
                PrintDoc doc = PrintDoc.GetInstance();
                doc.User = new ViewEMUser(WinFmApp.BizLogic.LoginInfo.User);
                doc.BaseDataProvider = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
                doc.DocumentName = "班级课表";
                doc.Schedules = lst;
                // The print layout comes from the current view style's print settings, so changes
                // made through the view settings dialog also affect printing.
                doc.Config = DrawComm.ViewStyle.PrintCfg;
                doc.Print();
            }
            catch (Exception ex)
            {
                // Any exception from setup or printing is shown as a message that includes
                // ex.Message instead of propagating to Response.
                ExUI.ShowErrInfo("打印出错, 信息: " + ex.Message);
            }
        }
        /// <summary>
        /// Works the same way as PrintSomeSqd, using the teacher selector, EnVCTeacher items and a
        /// teacher document name. The dedup and error handling are the same.
        /// </summary>
        public static void PrintSomeTch()
        {
            BaseDataSelect.TreeMultiSltFm_Teacher form = new BaseDataSelect.TreeMultiSltFm_Teacher();
            if (form.ShowDialog() != DialogResult.OK || form.Values.Count == 0)
                return;

            // Repeated teachers are dropped by AutoId in the same way, so a teacher selected twice
            // prints once.
            HashSet20<long> printedIds = new HashSet20<long>();
            List<EntitySchedule<IViewEntity>> lst = new List<EntitySchedule<IViewEntity>>();
            foreach (EnVCTeacher s in form.Values)
            {
                if (printedIds.Contains(s.AutoId))
                    continue;
                printedIds.Add(s.AutoId);
                lst.Add(ScheduleV1.ScheduleFmComm.GetPrintSchedule(s));
            }
            try
            {
                PrintDoc doc = PrintDoc.GetInstance();
                doc.User = new ViewEMUser(WinFmApp.BizLogic.LoginInfo.User);
                doc.BaseDataProvider = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
                // The document name is the only print setting that differs from the squad version.
                // User, data provider and layout come from the same sources.
                doc.DocumentName = "教师课表";
                doc.Schedules = lst;
                doc.Config = DrawComm.ViewStyle.PrintCfg;
                doc.Print();
            }
            catch (Exception ex)
            {
                ExUI.ShowErrInfo("打印出错, 信息: " + ex.Message);
            }
        }
    }
}
