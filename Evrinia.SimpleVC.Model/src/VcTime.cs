using System;
using System.Collections.Generic;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// A period of the timetable: the day (0-6, and 7-13 for the second week), the part of the day
    /// and the period's 1-based order in that part (at most 6). Int32Value packs the three as
    /// Day*100 + Section*10 + SectionsOrder, so 0 means "no time" and the values sort as the times do.
    /// </summary>
    [Serializable]
    public struct VcTime
    {
        public const int MaxSectionsOrder = 6;

        private static readonly string[] DayNames = { "星期一", "星期二", "星期三", "星期四", "星期五", "星期六", "星期日" };

        public VcTime(int day, VcTimeDaysSection section, int sectionsOrder)
            : this()
        {
            Day = day;
            Section = section;
            SectionsOrder = sectionsOrder;
        }

        public VcTime(int int32Value)
            : this(int32Value / 100, (VcTimeDaysSection)(int32Value / 10 % 10), int32Value % 10)
        {
        }

        public int Day { get; set; }

        public VcTimeDaysSection Section { get; set; }

        public int SectionsOrder { get; set; }

        public int Int32Value { get { return Day * 100 + (int)Section * 10 + SectionsOrder; } }

        /// <summary>
        /// The period after this one: the next order, else the first of the next part, else the next day.
        /// </summary>
        public VcTime GetNext()
        {
            if (SectionsOrder < MaxSectionsOrder) return new VcTime(Day, Section, SectionsOrder + 1);
            if (Section < VcTimeDaysSection.Evening) return new VcTime(Day, Section + 1, 1);
            return new VcTime(Day + 1, VcTimeDaysSection.Morn, 1);
        }

        /// <summary>
        /// The period before this one, the reverse of GetNext.
        /// </summary>
        public VcTime GetPrevious()
        {
            if (SectionsOrder > 1) return new VcTime(Day, Section, SectionsOrder - 1);
            if (Section > VcTimeDaysSection.Morn) return new VcTime(Day, Section - 1, MaxSectionsOrder);
            return new VcTime(Day - 1, VcTimeDaysSection.Evening, MaxSectionsOrder);
        }

        /// <summary>
        /// The day's name; in the two-week modes the days of the second week say so.
        /// </summary>
        public static string DayToText(int day, VcTimeRecycleMode recycleMode)
        {
            string name = DayNames[day % 7];
            if (recycleMode == VcTimeRecycleMode.SingleWeek) return name;
            string week = recycleMode == VcTimeRecycleMode.SDWeeks ? (day < 7 ? "单周" : "双周") : (day < 7 ? "第一周" : "第二周");
            return week + name;
        }

        public override string ToString()
        {
            return DayNames[Day % 7] + (Day >= 7 ? "(二)" : "") + " " + Section.GetDescription() + "第" + SectionsOrder + "节";
        }

        public override bool Equals(object obj) { return obj is VcTime && ((VcTime)obj).Int32Value == Int32Value; }

        public override int GetHashCode() { return Int32Value; }

        public static bool operator ==(VcTime a, VcTime b) { return a.Int32Value == b.Int32Value; }

        public static bool operator !=(VcTime a, VcTime b) { return a.Int32Value != b.Int32Value; }
    }

    /// <summary>
    /// A value at a time.
    /// </summary>
    [Serializable]
    public class VcTimeValue<T>
    {
        public VcTime Time { get; set; }

        public T Value { get; set; }
    }

    /// <summary>
    /// Values by time; an empty slot reads as default(T).
    /// </summary>
    [Serializable]
    public class VcTimeMatrix<T>
    {
        private readonly SortedDictionary<int, T> values = new SortedDictionary<int, T>();

        public T this[VcTime time]
        {
            get
            {
                T value;
                return values.TryGetValue(time.Int32Value, out value) ? value : default(T);
            }
            set { values[time.Int32Value] = value; }
        }

        /// <summary>
        /// The slots holding a value (not null), in time order.
        /// </summary>
        public IEnumerable<VcTimeValue<T>> EachEnabled()
        {
            foreach (KeyValuePair<int, T> item in values)
            {
                if (item.Value != null) yield return new VcTimeValue<T> { Time = new VcTime(item.Key), Value = item.Value };
            }
        }
    }

    /// <summary>
    /// A solution's week: which days and periods it uses.
    /// </summary>
    public class VcSolution
    {
        public VcSolution(EnVCSolution value)
        {
            Value = value;
            ActiveDayArr = new bool[14];
            int days = value.RecycleMode == VcTimeRecycleMode.SingleWeek ? 7 : 14;
            for (int day = 0; day < days; day++) ActiveDayArr[day] = (value.ActiveDays >> (day % 7) & 1) == 1;
            SectionSizeArr = new[] { value.MornSectionCount, value.ForenoonSectionCount, value.AfternoonSectionCount, value.EveningSectionCount };
            for (int i = 0; i < 4; i++) SectionSizeArr[i] = Math.Max(0, Math.Min(VcTime.MaxSectionsOrder, SectionSizeArr[i]));
        }

        public EnVCSolution Value { get; private set; }

        /// <summary>
        /// Days 0-13; the second week (7-13) is used by the two-week modes only.
        /// </summary>
        public bool[] ActiveDayArr { get; private set; }

        /// <summary>
        /// The number of periods of each part of the day.
        /// </summary>
        public int[] SectionSizeArr { get; private set; }

        /// <summary>
        /// Every period of the week, in time order.
        /// </summary>
        public IEnumerable<VcTime> EachTime()
        {
            for (int day = 0; day < 14; day++)
            {
                if (!ActiveDayArr[day]) continue;
                for (int section = 0; section < 4; section++)
                    for (int order = 1; order <= SectionSizeArr[section]; order++)
                        yield return new VcTime(day, (VcTimeDaysSection)section, order);
            }
        }

        /// <summary>
        /// Whether the time is a period of this week; with isDblLesson, also the period after it.
        /// </summary>
        public bool TimeIsEnabled(VcTime time, bool isDblLesson)
        {
            if (time.Day < 0 || time.Day >= 14 || !ActiveDayArr[time.Day] || time.SectionsOrder < 1) return false;
            int last = time.SectionsOrder + (isDblLesson ? 1 : 0);
            return (int)time.Section >= 0 && (int)time.Section < 4 && last <= SectionSizeArr[(int)time.Section];
        }

        public bool TimeIsEnabled(int timeValue, bool isDblLesson)
        {
            return timeValue > 0 && TimeIsEnabled(new VcTime(timeValue), isDblLesson);
        }
    }
}
