/*
 * Distinguishes regular lessons from tutoring or self-study sessions.
 */
using System.ComponentModel;

namespace Evrinia.SimpleVC.Model {
    public enum LessonKind {
        [Description("正课")]
        Normal = 0,

        [Description("辅导课")]
        SelfStudy
    }
}
