namespace Evrinia.SimpleVC.WSAdapter
{
    public class ScheduleExecAdapter
    {
        internal ScheduleExecAdapter(WSAdapterImpl thisModule)
        {
        }
    }
}
