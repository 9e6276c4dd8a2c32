/*
 * Result of analysing a solution, where zero means Unknown until the analysis has run.
 */
using System.ComponentModel;

namespace Evrinia.SimpleVC.Model {
    public enum SolutionAnalysisValue {
        [Description("未知的")]
        Unknown = 0,

        [Description("无意义的")]
        Pointless,

        [Description("有效的")]
        Effective
    }
}
