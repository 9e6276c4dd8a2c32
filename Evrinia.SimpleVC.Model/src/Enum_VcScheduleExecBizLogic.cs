/*
 * Enumerates the scheduling run modes and the outputs a schedule view can target. Zero is the
 * default in both enums, with explicit values fixing each member's number.
 */
using System.ComponentModel;

namespace Evrinia.SimpleVC.Model {
    /// <summary>
    /// OnlyFailedAct only places lessons still awaiting placement, while ReSchedule clears the
    /// current timetable first.
    /// </summary>
    public enum ScheduleKind {
        [Description("仅排待安排课节")]
        OnlyFailedAct = 0,

        [Description("清除当前课表，重新排课")]
        ReSchedule = 1,

        [Description("继续排课")]
        ContinueSchedule = 2,

        [Description("优化课表")]
        Perfect = 3,
    }

    public enum ScheduleViewKind {
        [Description("UI")]
        UI = 0,

        [Description("Print")]
        Print = 1,

        [Description("Export")]
        Export = 2,

        [Description("Publish")]
        Publish = 3
    }
}
