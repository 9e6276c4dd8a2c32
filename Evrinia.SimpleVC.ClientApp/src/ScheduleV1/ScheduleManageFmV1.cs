using System.ComponentModel;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    /// <summary>
    /// 排课失败原因
    /// </summary>
    public enum FailedCause
    {
        /// <summary>
        /// Each member has an explicit number, so reordering the members does not change the value
        /// already stored or compared. The Description text is the readable label for each cause.
        /// </summary>
        [Description("教师冲突")]
        TchClash = 0,
        [Description("场地冲突")]
        ClsrmClash = 1,
        [Description("违反规则")]
        EstopAct = 2,
        [Description("待排")]
        TimeIsVoidAct = 3,
        [Description("连堂开始时间错误")]
        DblLsnStartTime = 4,
        [Description("教案不对齐")]
        MarchFail = 5,
        [Description("连续授课")]
        TchTire = 6
    }

    /// <summary>
    /// 排课连续状态
    /// </summary>
    public enum ScheduleEditGridState
    {
        /// <summary>
        /// 普通状态
        /// </summary>
        common,
        /// <summary>
        /// 拖动状态
        /// </summary>
        inDrop
    }

    /// <summary>
    /// These are the visual states of a single grid cell during a drag. The "like" states mark
    /// cells that coincide with the focused, source or target cell.
    /// </summary>
    public enum ScheduleEditCellState
    {
        /// <summary>
        /// 普通状态
        /// </summary>
        common,
        /// <summary>
        /// 调整课程焦点
        /// </summary>
        focused,
        /// <summary>
        /// 调整课程焦点对方重合的单元格
        /// </summary>
        likeFocused,
        /// <summary>
        /// 目标课程焦点
        /// </summary>
        dropSource,
        /// <summary>
        /// 与目标课程对子重合的单元格
        /// </summary>
        likeDropSource,
        /// <summary>
        /// 可放设计区
        /// </summary>
        dropCommon,
        /// <summary>
        /// 目标区焦点
        /// </summary>
        dropTarget,
        /// <summary>
        /// 目标区对位单元格
        /// </summary>
        likeDropTarget
    }
}
