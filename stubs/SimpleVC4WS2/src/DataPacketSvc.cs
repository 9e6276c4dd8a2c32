// Stand-in for the product's server (SimpleVC4WS2): DataPacketSvc.asmx, all data of a solution in one call.
using TorsaRen.Extend;

namespace SimpleVC4WS2
{
    public class DataPacketSvc : SvcBase
    {
        /// <summary>
        /// The solution's DataContainerSln as ExGZip bytes.
        /// </summary>
        public byte[] GetSolutionPacket(long solutionId)
        {
            return ExGZip.SerializeObject(GetSln(solutionId));
        }
    }
}
