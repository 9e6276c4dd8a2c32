namespace Evrinia.SimpleVC.WSAdapter
{
    /// <summary>
    /// The adapter of the server's timetable execution service, whose methods the client doesn't call.
    /// </summary>
    public class ScheduleExecAdapter
    {
        private WSAdapterImpl ThisModule;
        private ScheduleExecRef.ScheduleExecSvc svc;

        internal ScheduleExecAdapter(WSAdapterImpl thisModule)
        {
            this.ThisModule = thisModule;
        }

        private ScheduleExecRef.ScheduleExecSvc GetSvc()
        {
            if (svc == null)
            {
                svc = new ScheduleExecRef.ScheduleExecSvc();
                ThisModule.SetUriAndCookies(svc);
            }
            return svc;
        }
    }
}
