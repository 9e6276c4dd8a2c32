/*
 * Lists the kinds of timetable change (switch, substitute, cancel, make-up) and the reasons for
 * one. Each member's Chinese Description gives its display text, and zero is Invalid in both
 * enums.
 */
using System.ComponentModel;

namespace Evrinia.SimpleVC.Model {
    public enum SRCAKind {
        [Description("无效")]
        Invalid = 0,

        [Description("调课")]
        Switching,

        [Description("代课")]
        Replace,

        [Description("停课")]
        Cancel,

        [Description("补课")]
        Append
    }

    public enum SRCAReason {
        [Description("无效")]
        Invalid = 0,

        [Description("公务")]
        Office,

        /// <summary>
        /// The explicit 2 matches the default numbering, so SickLeave stays 3 and Other 5.
        /// </summary>
        [Description("休假")]
        PaidLeave = 2,

        [Description("病假")]
        SickLeave,

        [Description("事假")]
        PersonalLeave,

        [Description("其他")]
        Other
    }
}
