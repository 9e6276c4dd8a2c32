/*
 * Defines how a timetable slot repeats over weeks, which part of the day it falls in, and the
 * cycle length for a schedule. Each member carries a Chinese Description label.
 */
using System;
using System.ComponentModel;

namespace Evrinia.SimpleVC.Model {
    public enum VcTimeSDWeek {
        /// <summary>
        /// Zero means every week, so a default-initialised value applies to all weeks rather than
        /// odd or even ones.
        /// </summary>
        [Description("每周")]
        Non = 0,

        [Description("单周")]
        Single = 1,

        [Description("双周")]
        Double = 2
    }

    public enum VcTimeDaysSection {
        [Description("早晨")]
        Morn = 0,

        [Description("上午")]
        Forenoon = 1,

        [Description("下午")]
        Afternoon = 2,

        [Description("晚上")]
        Evening = 3
    }

    public enum VcTimeRecycleMode {
        [Description("单周循环")]
        SingleWeek = 0,

        [Description("两周循环")]
        DoubleWeeks = 1,

        [Description("单双周循环")]
        SDWeeks = 2
    }
}
