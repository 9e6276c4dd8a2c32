/*
 * Storage contract for business log entries: write one entry, query by conditions, delete a list.
 */
using System.Collections.Generic;

namespace TorsaRen.BizStruts.BizLog
{
    public interface IBizLogAppender
    {
        void WriteLog(EnBizLog log);

        IList<EnBizLog> QueryLog(TorsaRen.Framework.Criterion.WhereList where);

        void DeleteLog(IList<EnBizLog> values);
    }
}
