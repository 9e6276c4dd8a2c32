namespace Evrinia.SimpleVC.WSAdapter
{
    public class RuleGroupMngAdapter
    {
        internal RuleGroupMngAdapter(WSAdapterImpl thisModule)
        {
        }
    }
}
