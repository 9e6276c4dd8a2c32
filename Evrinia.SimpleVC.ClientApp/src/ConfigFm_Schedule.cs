/*
 * Edits the schedule display and behaviour settings held in the shared DrawComm.ViewStyle object.
 * On Load, every checkbox and the font coefficient are filled from ViewStyle. On FormClosing, and
 * only when the dialog ends with OK, the same fields are written back and SaveScheduleViewCfg
 * persists them. AllLikeUICfgCb decides whether the Print, Export and Publish tabs are shown;
 * their controls stay on the form either way. ResetGridBtn resets stored grid customisation
 * through the business logic, independently of the OK/Cancel outcome.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.ClientBizLogic;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// 系统显示风格与操作习惯配置窗体
    /// </summary>
    public partial class ConfigFm_Schedule : Form
    {
        public ConfigFm_Schedule()
        {
            // Builds the controls and hooks the Load, FormClosing, reset-button and AllLikeUICfgCb
            // handlers, so it must run before any control is touched.
            InitializeComponent();
        }

        /// <summary>
        /// 设置背景色
        /// </summary>
        private void ColorPnl_DoubleClick(object sender, EventArgs e)
        {
            // The sender is cast with as, so this handler only works when it is attached to a
            // Panel; any other sender gives null and the next line throws.
            Panel        panel       = sender as Panel;
            ColorDialog  colordialog = new ColorDialog();
            // The dialog starts from the panel's current colour, so pressing Cancel leaves the
            // colour unchanged.
            colordialog.Color = panel.BackColor;
            if (colordialog.ShowDialog() == DialogResult.OK)
                panel.BackColor = colordialog.Color;
        }

        /// <summary>
        /// 窗口关闭事件
        /// </summary>
        private void ConfigViewFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // btnOK and btnCancel set DialogResult through their designer property; Cancel or the
            // title-bar close leaves it non-OK, so nothing is written and nothing is saved.
            if (DialogResult != DialogResult.OK)  return;

            // Each group copies one tab's checkboxes into the matching ViewStyle sub-config, field
            // for field with ConfigViewFm_Load. A new setting must be added to both methods.
            DrawComm.ViewStyle.UICfg.SectionsOrderIsColumn            = UISectionsOrderIsColumnCb.Checked;
            DrawComm.ViewStyle.UICfg.SelfStudyCourseIsShow            = UISelfStudyCourseIsShowCb.Checked;

            DrawComm.ViewStyle.UICfg.Squad_CourseIsShortName          = UISquad_CourseIsShortNameCb.Checked;
            DrawComm.ViewStyle.UICfg.Squad_TeacherIsShow              = UISquad_TeacherIsShowCb.Checked;

            DrawComm.ViewStyle.UICfg.Teacher_SquadIsShortName         = UITeacher_SquadIsShortNameCb.Checked;
            DrawComm.ViewStyle.UICfg.Teacher_CourseIsShortName        = UITeacher_CourseIsShortNameCb.Checked;

            DrawComm.ViewStyle.UICfg.Classroom_SquadIsShortName       = UIClassroom_SquadIsShortNameCb.Checked;
            DrawComm.ViewStyle.UICfg.Classroom_CourseIsShow           = UIClassroom_CourseIsShowCb.Checked;
            DrawComm.ViewStyle.UICfg.Classroom_CourseIsShortName      = UIClassroom_CourseIsShortNameCb.Checked;

            //打印
            DrawComm.ViewStyle.PrintCfg.SectionsOrderIsColumn         = PrintSectionsOrderIsColumnCb.Checked;
            // Print, Export and Publish values are written even when AllLikeUICfgCb has removed
            // their tabs; the hidden checkboxes still hold what Load put there, so those settings
            // are saved back as they were.
            DrawComm.ViewStyle.PrintCfg.SelfStudyCourseIsShow         = PrintSelfStudyCourseIsShowCb.Checked;

            DrawComm.ViewStyle.PrintCfg.Squad_CourseIsShortName       = PrintSquad_CourseIsShortNameCb.Checked;
            DrawComm.ViewStyle.PrintCfg.Squad_TeacherIsShow           = PrintSquad_TeacherIsShowCb.Checked;

            DrawComm.ViewStyle.PrintCfg.Teacher_SquadIsShortName      = PrintTeacher_SquadIsShortNameCb.Checked;
            DrawComm.ViewStyle.PrintCfg.Teacher_CourseIsShortName     = PrintTeacher_CourseIsShortNameCb.Checked;

            DrawComm.ViewStyle.PrintCfg.Classroom_SquadIsShortName    = PrintClassroom_SquadIsShortNameCb.Checked;
            DrawComm.ViewStyle.PrintCfg.Classroom_CourseIsShow        = PrintClassroom_CourseIsShowCb.Checked;
            DrawComm.ViewStyle.PrintCfg.Classroom_CourseIsShortName   = PrintClassroom_CourseIsShortNameCb.Checked;

            //导出
            DrawComm.ViewStyle.ExportCfg.SelfStudyCourseIsShow        = ExportSelfStudyCourseIsShowCb.Checked;

            // Export has no SectionsOrderIsColumn assignment; the disabled checkBox1 on that tab
            // is bound to nothing, so ExportCfg.SectionsOrderIsColumn is left as it was.
            DrawComm.ViewStyle.ExportCfg.Squad_CourseIsShortName      = ExportSquad_CourseIsShortNameCb.Checked;
            DrawComm.ViewStyle.ExportCfg.Squad_TeacherIsShow          = ExportSquad_TeacherIsShowCb.Checked;

            DrawComm.ViewStyle.ExportCfg.Teacher_SquadIsShortName     = ExportTeacher_SquadIsShortNameCb.Checked;
            DrawComm.ViewStyle.ExportCfg.Teacher_CourseIsShortName    = ExportTeacher_CourseIsShortNameCb.Checked;

            DrawComm.ViewStyle.ExportCfg.Classroom_SquadIsShortName   = ExportClassroom_SquadIsShortNameCb.Checked;
            DrawComm.ViewStyle.ExportCfg.Classroom_CourseIsShow       = ExportClassroom_CourseIsShowCb.Checked;
            DrawComm.ViewStyle.ExportCfg.Classroom_CourseIsShortName  = ExportClassroom_CourseIsShortNameCb.Checked;

            //发布
            DrawComm.ViewStyle.PublishCfg.SectionsOrderIsColumn         = PublishSectionsOrderIsColumnCb.Checked;
            DrawComm.ViewStyle.PublishCfg.SelfStudyCourseIsShow         = PublishSelfStudyCourseIsShowCb.Checked;

            DrawComm.ViewStyle.PublishCfg.Squad_CourseIsShortName       = PublishSquad_CourseIsShortNameCb.Checked;
            DrawComm.ViewStyle.PublishCfg.Squad_TeacherIsShow           = PublishSquad_TeacherIsShowCb.Checked;

            DrawComm.ViewStyle.PublishCfg.Teacher_SquadIsShortName      = PublishTeacher_SquadIsShortNameCb.Checked;
            DrawComm.ViewStyle.PublishCfg.Teacher_CourseIsShortName     = PublishTeacher_CourseIsShortNameCb.Checked;

            DrawComm.ViewStyle.PublishCfg.Classroom_SquadIsShortName    = PublishClassroom_SquadIsShortNameCb.Checked;
            DrawComm.ViewStyle.PublishCfg.Classroom_CourseIsShow        = PublishClassroom_CourseIsShowCb.Checked;
            DrawComm.ViewStyle.PublishCfg.Classroom_CourseIsShortName   = PublishClassroom_CourseIsShortNameCb.Checked;

            DrawComm.ViewStyle.AutoSave = this.AutoSaveCb.Checked;
            DrawComm.ViewStyle.AllLikeUICfg = AllLikeUICfgCb.Checked;
            // The NumericUpDown is limited to 0..20 with no decimals, so the int cast keeps the
            // shown value.
            DrawComm.ViewStyle.FontSizeCfg = (int)FontSizeCfgNud.Value;

            // Runs last so the persisted configuration includes every assignment above.
            DrawComm.ViewStyle.SaveScheduleViewCfg();
        }

        /// <summary>
        /// 窗口加载
        /// </summary>
        private void ConfigViewFm_Load(object sender, EventArgs e)
        {
            // Pushes the stored settings into the controls in the same grouping that FormClosing
            // reads them back.
            UISectionsOrderIsColumnCb.Checked                   = DrawComm.ViewStyle.UICfg.SectionsOrderIsColumn;
            UISelfStudyCourseIsShowCb.Checked                   = DrawComm.ViewStyle.UICfg.SelfStudyCourseIsShow;

            UISquad_CourseIsShortNameCb.Checked                 = DrawComm.ViewStyle.UICfg.Squad_CourseIsShortName;
            UISquad_TeacherIsShowCb.Checked                     = DrawComm.ViewStyle.UICfg.Squad_TeacherIsShow;

            UITeacher_SquadIsShortNameCb.Checked                = DrawComm.ViewStyle.UICfg.Teacher_SquadIsShortName;
            UITeacher_CourseIsShortNameCb.Checked               = DrawComm.ViewStyle.UICfg.Teacher_CourseIsShortName;

            UIClassroom_SquadIsShortNameCb.Checked              = DrawComm.ViewStyle.UICfg.Classroom_SquadIsShortName;
            UIClassroom_CourseIsShowCb.Checked                  = DrawComm.ViewStyle.UICfg.Classroom_CourseIsShow;
            UIClassroom_CourseIsShortNameCb.Checked             = DrawComm.ViewStyle.UICfg.Classroom_CourseIsShortName;


            PrintSectionsOrderIsColumnCb.Checked                = DrawComm.ViewStyle.PrintCfg.SectionsOrderIsColumn;
            PrintSelfStudyCourseIsShowCb.Checked                = DrawComm.ViewStyle.PrintCfg.SelfStudyCourseIsShow;

            PrintSquad_CourseIsShortNameCb.Checked              = DrawComm.ViewStyle.PrintCfg.Squad_CourseIsShortName;
            PrintSquad_TeacherIsShowCb.Checked                  = DrawComm.ViewStyle.PrintCfg.Squad_TeacherIsShow;

            PrintTeacher_SquadIsShortNameCb.Checked             = DrawComm.ViewStyle.PrintCfg.Teacher_SquadIsShortName;
            PrintTeacher_CourseIsShortNameCb.Checked            = DrawComm.ViewStyle.PrintCfg.Teacher_CourseIsShortName;

            PrintClassroom_SquadIsShortNameCb.Checked           = DrawComm.ViewStyle.PrintCfg.Classroom_SquadIsShortName;
            PrintClassroom_CourseIsShowCb.Checked               = DrawComm.ViewStyle.PrintCfg.Classroom_CourseIsShow;
            PrintClassroom_CourseIsShortNameCb.Checked          = DrawComm.ViewStyle.PrintCfg.Classroom_CourseIsShortName;

            // Only eight Export fields are loaded, which matches the eight written on close.
            ExportSelfStudyCourseIsShowCb.Checked               = DrawComm.ViewStyle.ExportCfg.SelfStudyCourseIsShow;

            ExportSquad_CourseIsShortNameCb.Checked             = DrawComm.ViewStyle.ExportCfg.Squad_CourseIsShortName;
            ExportSquad_TeacherIsShowCb.Checked                 = DrawComm.ViewStyle.ExportCfg.Squad_TeacherIsShow;

            ExportTeacher_SquadIsShortNameCb.Checked            = DrawComm.ViewStyle.ExportCfg.Teacher_SquadIsShortName;
            ExportTeacher_CourseIsShortNameCb.Checked           = DrawComm.ViewStyle.ExportCfg.Teacher_CourseIsShortName;

            ExportClassroom_SquadIsShortNameCb.Checked          = DrawComm.ViewStyle.ExportCfg.Classroom_SquadIsShortName;
            ExportClassroom_CourseIsShowCb.Checked              = DrawComm.ViewStyle.ExportCfg.Classroom_CourseIsShow;
            ExportClassroom_CourseIsShortNameCb.Checked         = DrawComm.ViewStyle.ExportCfg.Classroom_CourseIsShortName;

            PublishSectionsOrderIsColumnCb.Checked              = DrawComm.ViewStyle.PublishCfg.SectionsOrderIsColumn;
            PublishSelfStudyCourseIsShowCb.Checked              = DrawComm.ViewStyle.PublishCfg.SelfStudyCourseIsShow;

            PublishSquad_CourseIsShortNameCb.Checked            = DrawComm.ViewStyle.PublishCfg.Squad_CourseIsShortName;
            PublishSquad_TeacherIsShowCb.Checked                = DrawComm.ViewStyle.PublishCfg.Squad_TeacherIsShow;

            PublishTeacher_SquadIsShortNameCb.Checked           = DrawComm.ViewStyle.PublishCfg.Teacher_SquadIsShortName;
            PublishTeacher_CourseIsShortNameCb.Checked          = DrawComm.ViewStyle.PublishCfg.Teacher_CourseIsShortName;

            PublishClassroom_SquadIsShortNameCb.Checked         = DrawComm.ViewStyle.PublishCfg.Classroom_SquadIsShortName;
            PublishClassroom_CourseIsShowCb.Checked             = DrawComm.ViewStyle.PublishCfg.Classroom_CourseIsShow;
            PublishClassroom_CourseIsShortNameCb.Checked        = DrawComm.ViewStyle.PublishCfg.Classroom_CourseIsShortName;

            AutoSaveCb.Checked                                  = DrawComm.ViewStyle.AutoSave;
            // Setting Checked raises AllLikeUICfgCb_CheckedChanged when the value changes from the
            // designer's false, so the tabs may already be hidden before SetControlEnabled is
            // called below.
            AllLikeUICfgCb.Checked                              = DrawComm.ViewStyle.AllLikeUICfg;
            // Assigning an out-of-range Value to a NumericUpDown throws
            // ArgumentOutOfRangeException. A stored value outside 0..20 therefore keeps the
            // designer default of 15. For example, a stored 25 shows 15, and pressing OK then
            // saves 15 over the 25.
            if (DrawComm.ViewStyle.FontSizeCfg >= FontSizeCfgNud.Minimum && DrawComm.ViewStyle.FontSizeCfg <= FontSizeCfgNud.Maximum)
                FontSizeCfgNud.Value = DrawComm.ViewStyle.FontSizeCfg;

            // Created with this form, the client configuration and the key "FormRem"; no reference
            // to the instance is kept here.
            new FormMemoryImpl(this, EMClientApp.ClientConfig, "FormRem");
            // Called explicitly because no CheckedChanged fires when the stored AllLikeUICfg is
            // false. This keeps the tab set matched to the checkbox in both cases.
            SetControlEnabled();
        }

        private void ResetGridBtn_Click(object sender, EventArgs e)
        {
            // If the user declines the confirmation, nothing is reset.
            if (!ExUI.Confirm("终极排课大部分表格允许通过鼠标右键菜单定制并保存，重置后这些表格将恢复默认状态")) return;

            // The reset happens at once and does not depend on whether this dialog later closes
            // with OK. Key reports success and Text carries the failure message.
            KeyText<bool> ret = WinFmApp.BizLogic.ResetUserConfig();
            if (ret.Key) ExUI.ShowInfo("所有表格已重置，清保存课表并重新启动此程序");
            else ExUI.ShowErrInfo("表格重置失败，信息：" + ret.Text);
        }

        private void SetControlEnabled()
        {
            // When checked, only the UI tab remains and the other three tab pages are taken out of
            // ConfigTc; when unchecked they are put back. The pages themselves are never disposed,
            // so their checkbox values survive the toggle and are still saved on OK.
            bool on = AllLikeUICfgCb.Checked;
            if (on)
            {
                ConfigTc.TryRemove(PrintTp);
                ConfigTc.TryRemove(ExportTp);
                ConfigTc.TryRemove(PublishTp);
            }
            else
            {
                ConfigTc.TryAdd(PrintTp);
                ConfigTc.TryAdd(ExportTp);
                ConfigTc.TryAdd(PublishTp);
            }
        }

        private void AllLikeUICfgCb_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the visible tabs in step with the checkbox each time the user toggles it, and
            // also during Load when the stored value differs.
            SetControlEnabled();
        }
    }
}
