/*
 * Sends time-rule values to the server. It converts model times, rules and enums into the
 * RuleValueMngRef wire types through LocalRemote, calls the RuleValueMngSvc proxy, and maps the
 * boolean reply back to KeyText<bool>.
 */
namespace Evrinia.SimpleVC.WSAdapter {
    using Evrinia.SimpleVC.Model;
    using TorsaRen.Extend;
    using System.Collections.Generic;
    using System.Linq;
    using System;
    
    public class RuleValueMngAdapter
    {
        private WSAdapterImpl ThisModule;
        private Evrinia.SimpleVC.WSAdapter.RuleValueMngRef.RuleValueMngSvc svc;

        private TorsaRen.Framework.WSModelConvert.IWSModelConverter localRemote;
        protected TorsaRen.Framework.WSModelConvert.IWSModelConverter LocalRemote { get => localRemote; private set => localRemote = value; }

        internal RuleValueMngAdapter(WSAdapterImpl thisModule)
        {
            this.ThisModule = thisModule;
            this.LocalRemote = new TorsaRen.Framework.WSModelConvert.WSModelConverterImpl();
        }

        /// <summary>
        /// The first call builds the proxy and lets ThisModule set its address and cookies. The
        /// field keeps the proxy, so that setup happens once per adapter.
        /// </summary>
        private Evrinia.SimpleVC.WSAdapter.RuleValueMngRef.RuleValueMngSvc GetSvc()
        {
            if (svc == null)
            {
                svc = new Evrinia.SimpleVC.WSAdapter.RuleValueMngRef.RuleValueMngSvc();
                ThisModule.SetUriAndCookies(svc);
            }
            return svc;
        }

        #region ===应用接口==========

        /// <summary>
        /// 设置双节课起始时间
        /// </summary>
        /// <returns></returns>
        public KeyText<bool> SetDoubleLessonStartTime(EnVCSolution solution, IList<VcTime> values)
        {
            var items = new List<Evrinia.SimpleVC.WSAdapter.RuleValueMngRef.VcTime>();
            // Each VcTime is copied field by field instead of through Convert, and only Section
            // goes through ConvertEnum. values is enumerated directly, so it must not be null; an
            // empty list sends an empty array.
            foreach (var item in values) { items.Add(new WSAdapter.RuleValueMngRef.VcTime() { Day = item.Day, Section = LocalRemote.ConvertEnum<VcTimeDaysSection, WSAdapter.RuleValueMngRef.VcTimeDaysSection>(item.Section), SectionsOrder = item.SectionsOrder, Int32Value = item.Int32Value }); }
            var ret = GetSvc().SetDoubleLessonStartTime(solution.AutoId, items.ToArray());
            return LocalRemote.Convert<WSAdapter.RuleValueMngRef.KeyTextOfBoolean, KeyText<bool>>(ret);
        }


        #endregion


        #region ===更新规则==========
        /// <summary>
        /// 设置实体规则值，不检查存在性、流程状态等信息，有则更新、无则创建单个实体、规则值
        /// </summary>
        public KeyText<bool> SetEntityRule(ISlnEntity entity, IList<VcTimeValue<AbsRule>> values)
        {
            // This is checked before any conversion or network call, because an AutoId of 0 means
            // the entity has no id to key its rules by.
            if (entity.AutoId == 0) throw new Exception("无Id的实体不能保存规则");
            var rules = LocalRemote.ToArray<VcTimeValue<AbsRule>,
                Evrinia.SimpleVC.WSAdapter.RuleValueMngRef.VcTimeValueOfAbsRule>(values);
            // The entity is named by three values: its SolutionId, the short name of its runtime
            // class, and its AutoId. A derived class therefore sends its own class name.
            var ret = GetSvc().SetEntityRule(entity.SolutionId, entity.GetType().Name, entity.AutoId, rules);
            return LocalRemote.Convert<
                WSAdapter.RuleValueMngRef.KeyTextOfBoolean, KeyText<bool>>(ret);
        }

        public void SetLessonKindRule(EnVCSolution solution, LessonKind lessonKind, IList<VcTimeValue<AbsRule>> values)
        {
            var rules = LocalRemote.ToArray<VcTimeValue<AbsRule>,
                Evrinia.SimpleVC.WSAdapter.RuleValueMngRef.VcTimeValueOfAbsRule>(values);
            // The server's KeyTextOfBoolean reply is dropped here, so callers get no flag or
            // message back.
            GetSvc().SetLessonKindRule(solution.AutoId,
                LocalRemote.ConvertEnum<Evrinia.SimpleVC.Model.LessonKind, Evrinia.SimpleVC.WSAdapter.RuleValueMngRef.LessonKind>(lessonKind), rules);
        }
        #endregion
    }
}
