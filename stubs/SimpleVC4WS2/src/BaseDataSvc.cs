// Stand-in for the product's server (SimpleVC4WS2): GradeMngSvc, SquadMngSvc, CourseMngSvc,
// TeacherMngSvc and ClassroomMngSvc.asmx, a solution's base data.
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace SimpleVC4WS2
{
    /// <summary>
    /// Adds (giving the id), modifies and removes rows of one kind of base data; a name is unique
    /// among the rows of its kind in a solution.
    /// </summary>
    public abstract class BaseDataSvc<T> : SvcBase where T : class, ISlnEntity
    {
        protected abstract List<T> Rows(DataContainerSln d);

        /// <summary>
        /// Called after a row is added or modified.
        /// </summary>
        protected virtual void OnSaved(DataContainerSln d, T value)
        {
        }

        private static string Name(T row)
        {
            return (string)typeof(T).GetProperty("Name").GetValue(row, null);
        }

        private string Check(DataContainerSln d, T value)
        {
            string name = Name(value);
            if (string.IsNullOrEmpty(name == null ? null : name.Trim())) return "名称不可为空";
            if (Rows(d).Exists(x => x.AutoId != value.AutoId && Name(x) == name)) return "名称重复: " + name;
            return null;
        }

        public KeyText<T> Add(T value)
        {
            DataContainerSln d = GetSln(value.SolutionId);
            string error = Check(d, value);
            if (error != null) return new KeyText<T>(null, error);
            typeof(T).GetProperty("AutoId").SetValue(value, NewId(), null);
            Rows(d).Add(value);
            OnSaved(d, value);
            return new KeyText<T>(value);
        }

        public KeyText<bool> Modify(T value)
        {
            DataContainerSln d = GetSln(value.SolutionId);
            int i = Rows(d).FindIndex(x => x.AutoId == value.AutoId);
            if (i < 0) return Result("不存在: " + Name(value));
            string error = Check(d, value);
            if (error != null) return Result(error);
            Rows(d)[i] = value;
            OnSaved(d, value);
            return Result(null);
        }

        /// <summary>
        /// Removes the row with what refers to it (SlnData.RemoveEntity).
        /// </summary>
        public KeyText<bool> Remove(T value)
        {
            DataContainerSln d = GetSln(value.SolutionId);
            T row = Rows(d).Find(x => x.AutoId == value.AutoId);
            if (row == null) return Result("不存在: " + Name(value));
            SlnData.RemoveEntity(d, row);
            return Result(null);
        }
    }

    public class GradeMngSvc : BaseDataSvc<EnVCGrade>
    {
        protected override List<EnVCGrade> Rows(DataContainerSln d) { return d.Grades; }
    }

    public class SquadMngSvc : BaseDataSvc<EnVCSquad>
    {
        protected override List<EnVCSquad> Rows(DataContainerSln d) { return d.Squads; }

        /// <summary>
        /// The class gets the lessons and acts of its grade's grade lessons, and loses those of another grade.
        /// </summary>
        protected override void OnSaved(DataContainerSln d, EnVCSquad value)
        {
            SlnData.RemoveLessons(d, x => x.Squad1Id == value.AutoId && d.GradeLessons.Exists(g => g.AutoId == x.GradeLessonId && g.GradeId != value.GradeId));
            foreach (EnVCGradeLesson gl in d.GradeLessons.FindAll(x => x.GradeId == value.GradeId)) SlnData.SyncGradeLesson(d, gl, NewId);
        }
    }

    public class CourseMngSvc : BaseDataSvc<EnVCCourse>
    {
        protected override List<EnVCCourse> Rows(DataContainerSln d) { return d.Courses; }
    }

    public class TeacherMngSvc : BaseDataSvc<EnVCTeacher>
    {
        protected override List<EnVCTeacher> Rows(DataContainerSln d) { return d.Teachers; }
    }

    public class ClassroomMngSvc : BaseDataSvc<EnVCClassroom>
    {
        protected override List<EnVCClassroom> Rows(DataContainerSln d) { return d.Classrooms; }
    }
}
