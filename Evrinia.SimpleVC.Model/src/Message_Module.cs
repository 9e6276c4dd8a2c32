/*
 * Notification kinds a module raises when schedule, base data, lessons or rules change.
 */
namespace Evrinia.SimpleVC.Model {
    public enum Message_Module {
        NowSlnScheduleChanged,

        BaseDataChanged,
        LessonChanged,
        RuleGroupChanged,
        RuleValueChanged
    }
}
