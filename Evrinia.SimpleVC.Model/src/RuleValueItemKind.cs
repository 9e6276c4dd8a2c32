/*
 * Kinds of rule value entries; only Rule carries a display Description.
 */
using System.ComponentModel;

namespace Evrinia.SimpleVC.Model {
    public enum RuleValueItemKind {
        [Description("规则")]
        Rule,

        NormalLsnRule,
        SelfStudyLsnRule,
        DblLessonActStartTime
    }
}
