// Stand-in for the product's server (SimpleVC4WS2): ScheduleExecSvc.asmx, whose methods the client doesn't call.
namespace SimpleVC4WS2
{
    public class ScheduleExecSvc : SvcBase
    {
    }
}
