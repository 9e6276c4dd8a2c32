/*
 * Outcomes of a web publish or preview check. Zero is Invalid, and each later member names one
 * specific failure, including a busy server after repeated previews.
 */
using System.ComponentModel;

namespace Evrinia.SimpleVC.Model {
    public enum VcWebPublishResultKind {
        [Description("无效")]
        Invalid = 0,

        /// <summary>
        /// The only success value, and every other member marks a failure.
        /// </summary>
        [Description("有效")]
        IsEnabled,

        [Description("网络失败")]
        NetworkIsDisable,
        
        [Description("频繁预览，服务被拒绝")]
        ServerIsBusy,

        [Description("排课方案Id无效")]
        SolutionIdIsDisable,

        [Description("排课方案未发布")]
        SolutionIsInternal,

        [Description("PublishKey无效")]
        PublishKeyIsDisable,

        [Description("TempKey无效")]
        TempKeyIsDisable,

        [Description("其他错误")]
        OtherErr
    }
}
