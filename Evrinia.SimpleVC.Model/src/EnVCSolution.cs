using System;
using TorsaRen.Framework.GridBind;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// A timetable solution of a user: its week (days, periods of each part of the day, recycle mode)
    /// and its web publishing state.
    /// </summary>
    [Serializable]
    public class EnVCSolution
    {
        public long AutoId { get; set; }

        public long UserId { get; set; }

        [GridBindColumn(Title = "排课方案名称", Width = 200, Sequence = 10)]
        public string Name { get; set; }

        public VcTimeRecycleMode RecycleMode { get; set; }

        /// <summary>
        /// Bit n set for each used day of the week (0 = Monday); the second week repeats them.
        /// </summary>
        public int ActiveDays { get; set; } = 0x1F;

        public int MornSectionCount { get; set; }

        public int ForenoonSectionCount { get; set; } = 4;

        public int AfternoonSectionCount { get; set; } = 4;

        public int EveningSectionCount { get; set; }

        [GridBindColumn(Title = "备注", Width = 200, Sequence = 30)]
        public string Remark { get; set; }

        [GridBindColumn(Title = "网上发布", Sequence = 20)]
        public bool IsPublished { get; set; }

        /// <summary>
        /// The key a published timetable is read with.
        /// </summary>
        public string PublishKey { get; set; }
    }
}
