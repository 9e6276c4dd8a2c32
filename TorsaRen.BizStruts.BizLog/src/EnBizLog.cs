using System;

namespace TorsaRen.BizStruts.BizLog
{
    /// <summary>
    /// One entry of the business log.
    /// </summary>
    [Serializable]
    public class EnBizLog
    {
    }
}
