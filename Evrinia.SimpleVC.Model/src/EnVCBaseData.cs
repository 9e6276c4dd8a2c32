/*
 * Defines the base records of a solution: grades, classes, courses, teachers and classrooms. Each
 * carries its own AutoId and the SolutionId it belongs to. GridBindColumn attributes give grid
 * titles, widths and column order by Sequence. Each type implements IViewEntity, partly through
 * explicit members, so that one view can name any of them with a kind text and a short name.
 */
using System;
using System.ComponentModel;
using TorsaRen.Extend;
using TorsaRen.Framework.GridBind;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// A shared room takes several lessons at once; a special one only one at a time.
    /// </summary>
    public enum ClassroomType
    {
        /// <summary>
        /// GetDescription reads this text for the classroom's TheTypeText column.
        /// </summary>
        [Description("共享教室")]
        Plane = 0,

        [Description("专业教室")]
        Special = 1
    }

    [Serializable]
    public class EnVCGrade : ISlnEntity, IViewEntity
    {
        public long AutoId { get; set; }

        public long SolutionId { get; set; }

        [GridBindColumn(Title = "名称", Width = 150, Sequence = 10)]
        public string Name { get; set; }

        [GridBindColumn(Title = "次序", Sequence = 30)]
        public string Sequence { get; set; }

        /// <summary>
        /// An explicit member, visible only through IViewEntity. It returns the record itself, so
        /// PrintDoc.GetPrinter picks the page form by this object's type.
        /// </summary>
        ISlnEntity IViewEntity.SourceEntity { get { return this; } }

        string IViewEntity.TheTypeText { get { return "年级"; } }

        /// <summary>
        /// A grade has no short name of its own, so its full name serves as both.
        /// </summary>
        string IViewEntity.ShortName { get { return Name; } }
    }

    [Serializable]
    public class EnVCSquad : ISlnEntity, IViewEntity
    {
        public long AutoId { get; set; }

        public long SolutionId { get; set; }

        public long GradeId { get; set; }

        /// <summary>
        /// EnVCSquadView adds a grade column at Sequence 5, so it comes before these.
        /// </summary>
        [GridBindColumn(Title = "班级全称", Width = 150, Sequence = 10)]
        public string Name { get; set; }

        [GridBindColumn(Title = "简称", Sequence = 20)]
        public string ShortName { get; set; }

        [GridBindColumn(Title = "次序", Sequence = 30)]
        public string Sequence { get; set; }

        ISlnEntity IViewEntity.SourceEntity { get { return this; } }

        string IViewEntity.TheTypeText { get { return "班级"; } }
    }

    [Serializable]
    public class EnVCCourse : ISlnEntity, IViewEntity
    {
        public long AutoId { get; set; }

        public long SolutionId { get; set; }

        [GridBindColumn(Title = "课程名称", Width = 150, Sequence = 10)]
        public string Name { get; set; }

        [GridBindColumn(Title = "简称", Sequence = 20)]
        public string ShortName { get; set; }

        [GridBindColumn(Title = "次序", Sequence = 30)]
        public string Sequence { get; set; }

        ISlnEntity IViewEntity.SourceEntity { get { return this; } }

        string IViewEntity.TheTypeText { get { return "课程"; } }
    }

    [Serializable]
    public class EnVCTeacher : ISlnEntity, IViewEntity
    {
        public long AutoId { get; set; }

        public long SolutionId { get; set; }

        [GridBindColumn(Title = "姓名", Width = 150, Sequence = 10)]
        public string Name { get; set; }

        /// <summary>
        /// The name of the course the teacher mainly teaches, as entered.
        /// </summary>
        [GridBindColumn(Title = "主授课程", Sequence = 20)]
        public string MainCourse { get; set; }

        [GridBindColumn(Title = "次序", Sequence = 30)]
        public string Sequence { get; set; }

        ISlnEntity IViewEntity.SourceEntity { get { return this; } }

        string IViewEntity.TheTypeText { get { return "教师"; } }

        /// <summary>
        /// A teacher's short name is the full name.
        /// </summary>
        string IViewEntity.ShortName { get { return Name; } }
    }

    [Serializable]
    public class EnVCClassroom : ISlnEntity, IViewEntity
    {
        public long AutoId { get; set; }

        public long SolutionId { get; set; }

        [GridBindColumn(Title = "名称", Width = 150, Sequence = 10)]
        public string Name { get; set; }

        [GridBindColumn(Title = "次序", Sequence = 30)]
        public string Sequence { get; set; }

        public ClassroomType TheType { get; set; }

        /// <summary>
        /// This public property also satisfies IViewEntity.TheTypeText. A classroom seen through
        /// that interface therefore shows its room type rather than a fixed kind word.
        /// </summary>
        [GridBindColumn(Title = "类型", Sequence = 20)]
        public string TheTypeText { get { return TheType.GetDescription(); } }

        ISlnEntity IViewEntity.SourceEntity { get { return this; } }

        /// <summary>
        /// A classroom's short name is its full name.
        /// </summary>
        string IViewEntity.ShortName { get { return Name; } }
    }
}
