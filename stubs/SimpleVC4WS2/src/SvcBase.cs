// Stand-in for the product's server (SimpleVC4WS2): the base of its services.
using System;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;

namespace SimpleVC4WS2
{
    /// <summary>
    /// A service (one per .asmx name), made for each call with the caller's session.
    /// </summary>
    public abstract class SvcBase
    {
        internal Server Server;

        internal string SessionId;

        /// <summary>
        /// The session's user; null before login.
        /// </summary>
        internal Account Account;

        protected ServerData Data { get { return Server.Data; } }

        protected long UserId { get { return Account.User.AutoId; } }

        protected long NewId()
        {
            return ++Data.LastId;
        }

        /// <summary>
        /// The session user's solution of the id with all its data.
        /// </summary>
        protected DataContainerSln GetSln(long solutionId)
        {
            DataContainerSln d = Data.Solutions.Find(x => x.Solution.AutoId == solutionId && x.Solution.UserId == UserId);
            if (d == null) throw new Exception("排课方案不存在: " + solutionId);
            return d;
        }

        protected static KeyText<bool> Result(string error)
        {
            return new KeyText<bool>(error == null, error);
        }

        /// <summary>
        /// Whether the row meets every condition of the text of WhereListApply.ListToString.
        /// </summary>
        protected static bool Match(object row, string where)
        {
            foreach (WhereNode node in WhereListApply.StringToList(where))
            {
                var property = row.GetType().GetProperty(node.Field);
                if (property == null) throw new Exception("无此查询字段: " + node.Field);
                if (Convert.ToString(property.GetValue(row, null)) != ((WhereNodeString)node).Value) return false;
            }
            return true;
        }
    }
}
