/*
 * Names the notices the UI layer reacts to, grouped by blank lines into mode, data, schedule,
 * view, focus, command and upper-case notices.
 */
namespace Evrinia.SimpleVC.Model {
    /// <summary>
    /// Notices sent to IUIModule.UIMessageHandler; several share names with Message_Module.
    /// </summary>
    public enum Message_UI {
        /// <summary>
        /// No member sets a value, so ModeChanged is zero and a default Message_UI reads as
        /// ModeChanged.
        /// </summary>
        ModeChanged,

        SolutionChanged,
        NowSlnPropertyChanged,
        BaseDataChanged,
        LessonChanged,
        RuleGroupChanged,
        RuleValueChanged,

        ScheduleChanged,
        ScheduleIsModifiedChanged,

        ViewStyleChanged,

        FocuseActChanged,
        ReferenceEntityChanged,

        NewSolution,
        OpenSolution,
        ScheduleSome,
        LockMng,
        ReCalibrationByCourse,
        ReCalibrationByTch,

        /// <summary>
        /// Inserting a member anywhere above shifts the numbers of every later one.
        /// </summary>
        ITEM_NEWSELECTED,
        HIGLIGHT_ENABLED,
        SQUAD_COMBINE_COMPERE_MODE_CHANGED,
        DATA_RELOADED,
        SET_FOCUSED_TIME
    }
}
