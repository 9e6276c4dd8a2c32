using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Framework.GridBind;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    /// <summary>
    /// A row of GroupMngFmV3: a group with the members and rules edited for it until saved.
    /// </summary>
    public class ViewRuleGroupBag
    {
        /// <summary>
        /// The kinds of members a group may have (EntityTypeName and its text).
        /// </summary>
        public static readonly IList<KeyText<string>> MemberKinds = new List<KeyText<string>>
        {
            new KeyText<string>(typeof(EnVCSquad).Name, "班级"),
            new KeyText<string>(typeof(EnVCCourse).Name, "课程"),
            new KeyText<string>(typeof(EnVCTeacher).Name, "教师"),
            new KeyText<string>(typeof(EnVCClassroom).Name, "场地"),
            new KeyText<string>(typeof(EnVCSquadLesson).Name, "特殊课务")
        };

        public EnVCRuleGroup RuleGroup { get; set; }

        public IList<IViewEntity> MemberList { get; set; }

        public IList<VcTimeValue<AbsRule>> RulesList { get; set; }

        [GridBindColumn(Title = "名称", Width = 120, Sequence = 10)]
        public string Name { get { return RuleGroup.Name; } }

        [GridBindColumn(Title = "成员类型", Sequence = 20)]
        public string MemberKind
        {
            get
            {
                KeyText<string> kind = SGLinq.FirstOrDefault(MemberKinds, x => x.Key == RuleGroup.EntityTypeName);
                return kind == null ? null : kind.Text;
            }
        }

        [GridBindColumn(Title = "次序", Sequence = 30)]
        public string Sequence { get { return RuleGroup.Sequence; } }
    }
}
