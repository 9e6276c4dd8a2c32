/*
 * Declares integer function codes as constants grouped in nested classes. Each code and group
 * carries a ConstNode attribute holding its display text, and groups also carry a Sequence and an
 * EnabledBizScene list. GetDescription maps a code back to its text through ConstTree.
 */
using TorsaRen.Framework;

namespace Evrinia.SimpleVC.ClientBizLogic
{
    [ConstNode(Text = "功能列表", EnabledBizScene = new int[] { 2 })]
    public class FunctionTree_SlnExec
    {
        public static string GetDescription(int tcode)
        {
            // Looks the code up in the ConstTree built over this class and returns that node's
            // attribute Text, not the constant's name; e.g. 8203 yields 调代停补管理.
            return ConstTree<FunctionTree_SlnExec>.GetTreeNode(tcode).Text;
        }
        [ConstNode(Text = "课表执行", Sequence = 8)]
        public class SolutionExec
        {
            [ConstNode(Text = "教学计划管理")]
            public const int SchoolCalendarMng = 8101;
            [ConstNode(Text = "作息时间管理")]
            public const int SchoolScheduleMng = 8102;
            [ConstNode(Text = "课表执行向导")]
            public const int ProcessGuide = 8201;
            [ConstNode(Text = "当前课表执行属性")]
            public const int ProcessProperty = 8202;
            [ConstNode(Text = "调代停补管理")]
            public const int SRCAMng = 8203;
            [ConstNode(Text = "工作量统计")]
            public const int WorkloadCount = 8301;
            [ConstNode(Text = "调代停补统计")]
            public const int SRCACount = 8302;
        }

        // Overrides the class-level EnabledBizScene {2} with {1}; its codes start at 10001,
        // matching Sequence 10 as the 8xxx codes match Sequence 8.
        [ConstNode(Text = "系统与设置", Sequence = 10, EnabledBizScene = new int[] { 1 })]
        public class System
        {
            [ConstNode(Text = "查看注册信息")]
            public const int UserInfo = 10001;
            [ConstNode(Text = "修改注册信息")]
            public const int ModifyUserInfo = 10002;
            [ConstNode(Text = "修改口令")]
            public const int ModifyPassword = 10003;
            [ConstNode(Text = "显示与操作习惯配置")]
            public const int ViewConfig = 10004;
            [ConstNode(Text = "配色")]
            public const int ColorConfig = 10005;

        }
    }

}
