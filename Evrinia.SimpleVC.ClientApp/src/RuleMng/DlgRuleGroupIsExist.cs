using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    /// <summary>
    /// 规则组是否存在
    /// </summary>
    public delegate bool dlgRuleGroupIsExist(EnVCRuleGroup value);
}
