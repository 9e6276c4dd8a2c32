/*
 * Wraps either a lesson-activity rule source item or a clash source item as one grid row, filling
 * the string columns for source, value, name, short name and sequence. Each constructor fills
 * these columns from its own input and leaves the other wrapped item null. Column titles and order
 * come from the GridBindColumn attributes.
 */
using TorsaRen.Extend;
using TorsaRen.Framework.GridBind;

using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.Drawing;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    public class ViewLsnActRuleSourceItem
    {

        /// <summary>
        /// Source is the rule entity's type name plus a fixed suffix, and Value is the rule's
        /// description.
        /// </summary>
        public ViewLsnActRuleSourceItem(VcLsnActRuleSourceItem ruleItem)
        {
            this.RuleItem = ruleItem;
            Source = AbsRuleCommon.GetAbsRuleEntityTypeName(RuleItem.RuleEntity) + "规则";
            Value = RuleItem.Rule.GetDescription();


            #region 名称 简称 次序
            // Sequence is copied from the rule item whatever kind of entity it holds.
            Sequence = ruleItem.Sequence;
            // Names come from the entity itself when it implements IViewEntity. Squad and grade
            // lessons are resolved through the base data provider, and DblLsnStartTimeError gets
            // fixed labels. Any other entity leaves Name and ShortName null.
            if (ruleItem.RuleEntity is IViewEntity)
            {
                IViewEntity ve = ruleItem.RuleEntity as IViewEntity;
                Name = ve.Name;
                ShortName = ve.ShortName;
            }
            else
                if (ruleItem.RuleEntity is EnVCSquadLesson || ruleItem.RuleEntity is EnVCGradeLesson)
                {
                    ViewEntityCommon vec = ViewEntityBuilder.GetViewEntity(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider, ruleItem.RuleEntity);
                    Name = vec.Name;
                    ShortName = vec.ShortName;
                }
                else
                    //特殊
                    if (ruleItem.RuleEntity is DblLsnStartTimeError)
                    {
                        Name = "连堂课开始时间";
                        ShortName = "连堂开始";
                    }
            #endregion
        }

        /// <summary>
        /// Sequence is never set here, so that column stays null for clash rows.
        /// </summary>
        public ViewLsnActRuleSourceItem(VcLsnActClashSourceItem clashItem)
        {
            this.ClashItem = clashItem;
            Source = "冲突";
            Value = ClashItem.ClashKind.GetDescription();


            #region 名称 简称 次序
            // The clash entity goes through the provider with no type check.
            ViewEntityCommon vec = ViewEntityBuilder.GetViewEntity(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider, ClashItem.ClashEntity);
            Name = vec.Name;
            ShortName = vec.ShortName;
            #endregion
        }

        /// <summary>
        /// Only one of RuleItem and ClashItem is set, depending on which constructor built the row.
        /// </summary>
        public VcLsnActRuleSourceItem RuleItem { get; private set; }
        public VcLsnActClashSourceItem ClashItem { get; private set; }

        #region GridBind 各列
        /// <summary>
        /// 来源
        /// </summary>
        [GridBindColumnAttribute(Title = "来源", Sequence = 10)]
        public string Source { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        [GridBindColumnAttribute(Title = "值", Sequence = 20)]
        public string Value { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [GridBindColumnAttribute(Title = "名称", Sequence = 30)]
        public string Name { get; set; }

        /// <summary>
        /// 简称
        /// </summary>
        [GridBindColumnAttribute(Title = "简称", Sequence = 40)]
        public string ShortName { get; set; }

        /// <summary>
        /// 次序
        /// </summary>
        [GridBindColumnAttribute(Title = "次序", Sequence = 50)]
        public string Sequence { get; set; }
        #endregion


    }
}
