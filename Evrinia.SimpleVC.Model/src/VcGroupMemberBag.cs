/*
 * A generic holder that pairs a rule group with a list of member entities. Both properties are
 * plain get/set with no checks, so either may be null until assigned.
 */
using System.Collections.Generic;
using Evrinia.K12EM.Model;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// Bag类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class VcGroupMemberBag<T> where T : ISlnEntity
    {
        private EnVCRuleGroup groupValue;

        /// <summary>
        /// 规则组
        /// </summary>
        public EnVCRuleGroup Group
        {
            get { return this.groupValue; }
            set { this.groupValue = value; }
        }

        private IList<T> memberListValue;

        /// <summary>
        /// 成员
        /// </summary>
        public IList<T> MemberList
        {
            get { return this.memberListValue; }
            set { this.memberListValue = value; }
        }
    }
}
