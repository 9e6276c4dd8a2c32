/*
 * Manager-level contract for business logs: setting configuration from a success flag and a list
 * of integers, writing entries tied to a user and event id, querying by conditions or by a
 * business data object, and deleting entries.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Framework.Criterion;

namespace TorsaRen.BizStruts.BizLog
{
    public interface IBizLogMng
    {
        void SetConfig(bool isSuccessfulEvent, IList<int> values);
        void WriteLog(IEnUser user, int eventId, Object data, bool isSuccessfulEvent, String eventContent);
        void WriteLog(IEnUser user, int eventId, Object data);
        IList<EnBizLog> QueryBizLog(WhereList where);
        void DeleteLog(IList<EnBizLog> values);
        IList<EnBizLog> QueryBizLog_BizData(Object bizData);
    }
}
