/*
 * Turns one EnVCSquadLesson into a grid row: the constructor stores the entity, then SetText
 * resolves its course, squad, teacher and classroom ids through IDataProviderBaseData into display
 * strings. The strings are computed once at construction and are not refreshed if Value's contents
 * or the base data change later. AutoId and SolutionId read straight through to Value.
 */
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.Drawing
{

    /// <summary>
    ///     班级上课
    /// </summary>
    public class ViewSquadLesson : ISlnEntity
    {
        /// <summary>
        /// Leaves Value and every column unset, so AutoId and SolutionId need an instance built by
        /// the other constructor.
        /// </summary>
        public ViewSquadLesson()
        {
        }

        public ViewSquadLesson(
            IDataProviderBaseData baseDataView,
            EnVCSquadLesson value)
        {
            // Value must be assigned before SetText, because every step of SetText reads from it.
            this.Value = value;
            this.SetText(baseDataView);
        }

        private void SetText(IDataProviderBaseData baseDataView)
        {
            // A GradeLessonId of zero marks the lesson as "特殊课务"; any other value gives "年级课务".
            this.LessonSource = this.Value.GradeLessonId == 0 ? "特殊课务" : "年级课务";
            this.LessonKind = ExEnum.GetDescription(this.Value.LessonKind);
            this.LessonActCount = this.Value.LessonActCount;
            this.DblLessonActCount = this.Value.DblLessonActCount;
            this.Remark = this.Value.Remark;

            EnVCCourse course;
            // A CourseId of zero or below is treated as self-study: both names become "自习" and
            // CourseSequence stays unset.
            if (this.Value.CourseId > 0)
            {
                course = baseDataView.TryGetCourse(this.Value.CourseId);
                this.CourseName = course.Name;
                this.CourseShortName = course.ShortName;
                this.CourseSequence = course.Sequence;
            }
            else
            {
                this.CourseName = "自习";
                this.CourseShortName = "自习";
            }

            // Names are gathered in the order EachSquadId yields ids, so SquadNames and
            // SquadShortNames line up position by position, for example "1班,2班" with "1,2".
            var squadNames = new System.Collections.Generic.List<string>();
            var squadShortNames = new System.Collections.Generic.List<string>();
            EnVCSquad squad;
            foreach (var squadId in this.Value.EachSquadId())
            {
                squad = baseDataView.TryGetSquad(squadId);
                squadNames.Add(squad.Name);
                squadShortNames.Add(squad.ShortName);
            }
            this.SquadNames = ExString.Combination(",", squadNames);
            this.SquadShortNames = ExString.Combination(",", squadShortNames);

            var teacherNames = new System.Collections.Generic.List<string>();
            // Teacher and classroom names follow the same pattern, one lookup per id, joined with
            // a "," separator.
            foreach (var teacherId in this.Value.EachTeacherId())
                teacherNames.Add(baseDataView.TryGetTeacher(teacherId).Name);
            this.TeacherNames = ExString.Combination(",", teacherNames);

            var classroomNames = new System.Collections.Generic.List<string>();
            foreach (var classroomId in this.Value.EachClassroomId())
                classroomNames.Add(baseDataView.TryGetClassroom(classroomId).Name);
            this.ClassroomNames = ExString.Combination(",", classroomNames);
        }


        public EnVCSquadLesson Value { get; private set; }

        public long AutoId { get { return this.Value.AutoId; } }

        public long SolutionId { get { return this.Value.SolutionId; } }

        /// <summary>
        /// The Sequence values on these attributes run from 50 to 160 in steps of ten.
        /// </summary>
        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "课务来源", Sequence = 50)]
        public string LessonSource { get; set; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "课务类型", Sequence = 60)]
        public string LessonKind { get; set; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "课程名称", Sequence = 70)]
        public string CourseName { get; set; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "课程简称", Sequence = 80)]
        public string CourseShortName { get; set; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "课程次序", Sequence = 90)]
        public string CourseSequence { get; set; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "课节数", Sequence = 100)]
        public int LessonActCount { get; set; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "连堂次数", Sequence = 110)]
        public int DblLessonActCount { get; set; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "班级名称", Sequence = 120)]
        public string SquadNames { get; set; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "班级简称", Sequence = 130)]
        public string SquadShortNames { get; set; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "教师", Sequence = 140)]
        public string TeacherNames { get; set; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "场地", Sequence = 150)]
        public string ClassroomNames { get; set; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "备注", Sequence = 160)]
        public string Remark { get; set; }

        
        /// <summary>
        /// MemberwiseClone is shallow, so the copy shares the same Value entity with the original.
        /// Strings need no deep copy because they are immutable.
        /// </summary>
        public ViewSquadLesson Clone()
        {
            return this.MemberwiseClone() as ViewSquadLesson;
        }

        public override string ToString()
        {
            // Missing parts are dropped instead of leaving extra spaces. For example, squads "1班",
            // kind "必修", no teachers and course "数学" give "1班 必修 数学". The " 自习" suffix is added
            // only when both TeacherNames and CourseName are empty.
            return this.SquadNames + " " +
                this.LessonKind +
                (string.IsNullOrEmpty(this.TeacherNames) ? null : " " + this.TeacherNames) +
                (string.IsNullOrEmpty(this.CourseName) ? null : " " + this.CourseName) +
                (!string.IsNullOrEmpty(this.TeacherNames) || !string.IsNullOrEmpty(this.CourseName) ? null : " 自习");
        }
    }
}
