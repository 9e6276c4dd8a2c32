/*
 * Helpers for scheduling lesson activities: they order acts by fixed and locked state, bucket
 * scheduled acts into a time matrix, combine rule values and check basic entity fields. The
 * methods keep no shared state and work only on their arguments.
 */
using System.Collections.Generic;
using Evrinia.K12EM.Model;
using TorsaRen;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.Model
{
    public static class VcCommonLogic
    {
        /// <summary>
        /// 遍历活动集合，优先返回固定活动，其次返回锁定活动
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="values"></param>
        /// <returns></returns>
        public static IEnumerable<T> EachActByLevel<T>(IEnumerable<T> values) where T : EnVCLessonAct
        {
            // Three passes yield fixed acts first, then acts that are locked but not fixed, then
            // the rest. Each act comes out exactly once and keeps its input order within its
            // group. The source is enumerated lazily three times, so it must be re-enumerable.
            foreach (T tmpAct in values)
            {
                if (tmpAct.IsFixed) { yield return tmpAct; }
            }

            foreach (T tmpAct in values)
            {
                if (tmpAct.IsFixed || !tmpAct.IsLocked) { continue; }
                yield return tmpAct;
            }
            
            foreach (T tmpAct in values)
            {
                if (tmpAct.IsFixed || tmpAct.IsLocked) { continue;  }
                yield return tmpAct;
            }
        }

        /// <summary>
        /// 将课节列表转换为课节表矩阵
        /// </summary>
        /// <param name="actList"></param>
        /// <returns></returns>
        public static VcTimeMatrix<IList<EnVCLessonActEgn>> ActListToSchedule(IList<EnVCLessonActEgn> actList)
        {
            VcTimeMatrix<IList<EnVCLessonActEgn>> schedule = new VcTimeMatrix<IList<EnVCLessonActEgn>>();
            VcTime cTime;
            foreach (EnVCLessonActEgn item in actList)
            {
                if (!item.IsInSchedule) { continue; }
                cTime = item.Time;
                // Slots start null and get a list on first use. A double-lesson act is also added
                // to the slot given by GetNext, so an act at time t appears in both t and the
                // following slot.
                if (schedule[cTime] == null)
                {
                    schedule[cTime] = new List<EnVCLessonActEgn>() { item };
                }
                else
                {
                    schedule[cTime].Add(item);
                }
                // 判断课表是否有双
                if (item.IsDblLessonAct)
                {
                    cTime = cTime.GetNext();
                    if (schedule[cTime] == null)
                    {
                        schedule[cTime] = new List<EnVCLessonActEgn>() { item };
                    }
                    else
                    {
                        schedule[cTime].Add(item);
                    }
                }
            }
            return schedule;
        }

        /// <summary>
        /// 对规则进行加法运算
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        public static AbsRule RuleAdd(AbsRule v1, AbsRule v2)
        {
            // If either value is negative the lower one wins, otherwise the higher one. For
            // example, -2 and 3 give -2, while 1 and 3 give 3. When both values are equal, v2 is
            // returned.
            if ((int)v1 < 0 || (int)v2  < 0)
            {
                return ((int)v1 < (int)v2) ? v1 : v2;
            }
            else
            {
                return ((int)v1 > (int)v2) ? v1 : v2;
            }
        }

        /// <summary>
        /// 对规则进行加法运算
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public static AbsRule RuleAdd(params AbsRule[] values)
        {
            // Both bounds start at Common, so an empty call returns Common. The running minimum is
            // returned when it is below zero, otherwise the running maximum.
            AbsRule minValue = AbsRule.Common;
            AbsRule maxValue = AbsRule.Common;
            foreach (AbsRule tmpRule in values)
            {
                if (tmpRule < minValue) { minValue = tmpRule; }
                else if (tmpRule > maxValue) { maxValue = tmpRule; }
            }
            return ((int)minValue < 0) ? minValue : maxValue;
        }

        /// <summary>
        /// 验证常规实体的字段
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static KeyText<bool> CheckEntity(ISlnEntity entity)
        {
            // Checks stop at the first failure and return its message. A view entity also needs a
            // Name that is not empty after SafeTrim.
            if (entity.SolutionId <= 0) { return new KeyText<bool>(false, "SolutionId必须指定"); }
            if (entity is IViewEntity)
            {
                string name = (entity as IViewEntity).Name.SafeTrim();
                if (string.IsNullOrEmpty(name)) { return new KeyText<bool>(false, "名称不可为空"); }
            }
            return new KeyText<bool>(true);
        }
    }
}
