/*
 * Edits time-based rule values for special lessons. A query fills the lesson grid, and selecting a
 * row loads that lesson's rules into the editor. Leaving the editor caches the lesson's
 * non-default values by lesson id in SquadValues. Nothing reaches RuleValueMng until Save is
 * clicked or the form closes with OK; then each cached lesson still in the grid is written back.
 */
namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using TorsaRen.Extend;
    using TorsaRen.Extend.ControlEx;
    using TorsaRen.Framework.Criterion;
    using TorsaRen.Framework.GridBind.WinForm;
    using Evrinia.K12EM.UICommon;
    using Evrinia.SimpleVC.Drawing;
    using Evrinia.SimpleVC.Model;

    public partial class SpecialLsnRuleFm : Form
    {
        private IGridViewBind<ViewSquadLesson> Bind;

        /// <summary>
        /// Pending edits keyed by lesson AutoId. An entry here overrides the stored rules when the
        /// row is selected again, and it is what Save writes.
        /// </summary>
        private ListDictionary<long, IList<VcTimeValue<AbsRule>>> SquadValues = new ListDictionary<long, IList<VcTimeValue<AbsRule>>>();

        public SpecialLsnRuleFm()
        {
            InitializeComponent();
            ruleEdit1.ColorCfg = DrawComm.ViewStyle.ColorCfg;
            ruleEdit1.ScheduleCfg = DrawComm.ViewStyle.UICfg;
            ruleEdit1.Solution = new VcSolution(WinFmApp.BizLogic.ScheduleDesign.NowSolution);
            QueryUc.BaseDataProvider = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
        }

        private void CommonLessonRuleFm_Load(object sender, EventArgs e)
        {
            // Bind must exist before DoQuery, because the query handler binds its results to it.
            Bind = new GridViewBind<ViewSquadLesson>(LessonGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel, 0, null);
            QueryUc.DoQuery();
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void LessonGrid_SelectionChanged(object sender, EventArgs e)
        {
            ViewSquadLesson current = Bind.Current;
            if (current == null) return;

            // A cached edit wins over the stored rules, so unsaved changes survive moving between
            // rows.
            if (SquadValues.ContainsKey(current.Value.AutoId))
                SetValue(SquadValues[current.Value.AutoId]);
            else
            {
                IList<VcTimeValue<AbsRule>> values = WinFmApp.BizLogic.ScheduleDesign.RuleValueMng.GetEntityRule(current.Value);
                SetValue(values);
            }
        }

        /// <summary>
        /// Hands the editor a new list holding the same items, so the editor never gets the cached
        /// or loaded list object itself.
        /// </summary>
        private void SetValue(IList<VcTimeValue<AbsRule>> value)
        {
            IList<VcTimeValue<AbsRule>> copy = new List<VcTimeValue<AbsRule>>();
            foreach (VcTimeValue<AbsRule> item in value)
                copy.Add(item);
            ruleEdit1.Values = copy;
        }

        private void ruleEdit1_Leave(object sender, EventArgs e)
        {
            ViewSquadLesson current = Bind.Current;
            if (current == null) return;

            List<VcTimeValue<AbsRule>> values = new List<VcTimeValue<AbsRule>>();
            // Entries whose Value equals default(AbsRule) are dropped, so only set rules are
            // cached.
            foreach (VcTimeValue<AbsRule> item in ruleEdit1.Values)
                if (item.Value != default(AbsRule))
                    values.Add(item);

            if (SquadValues.ContainsKey(current.Value.AutoId))
                SquadValues[current.Value.AutoId] = values;
            else
                SquadValues.Add(current.Value.AutoId, values);
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            // Only lessons in the current grid are written. Cached edits for lessons left out by a
            // later query are not saved here.
            foreach (ViewSquadLesson lesson in Bind.DataSource)
                if (SquadValues.ContainsKey(lesson.Value.AutoId))
                    WinFmApp.BizLogic.ScheduleDesign.RuleValueMng.SetEntityRule(lesson.Value, SquadValues[lesson.Value.AutoId]);

            // The message shows only for a button click. The closing path passes a null sender and
            // saves silently.
            if (sender == SaveBtn)
                ExUI.ShowInfo("规则保存成功");
        }

        private void CommonLessonRuleFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) return;

            SaveBtn_Click(null, null);
        }

        private void QueryUc_Query(object sender, WhereEventArgs e)
        {
            IEnumerable<EnVCSquadLesson> lessons = WinFmApp.BizLogic.ScheduleDesign.LessonMng.ListSpecialLsnLsn();
            // Special lessons are narrowed by the query panel's criteria before being wrapped as
            // view rows.
            lessons = QueryUc.Filtrate(lessons, e.Value);

            IEnumerable<ViewSquadLesson> views = SGLinq.Select(lessons,
                x => new ViewSquadLesson(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider, x));

            Bind.Binding(SGLinq.ToList(views), WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_特殊课务安排");
        }
    }
}
