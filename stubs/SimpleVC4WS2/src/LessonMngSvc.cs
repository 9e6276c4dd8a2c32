// Stand-in for the product's server (SimpleVC4WS2): LessonMngSvc.asmx, a solution's lessons and their
// acts, which the server makes and removes as the lessons change.
using System;
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace SimpleVC4WS2
{
    public class LessonMngSvc : SvcBase
    {
        private static string CheckSpecial(EnVCSquadLesson value)
        {
            return value.SquadCount == 0 ? "特殊课务至少要有一个班级" : SlnData.CheckCounts(value.LessonActCount, value.DblLessonActCount);
        }

        /// <summary>
        /// Stores the special lesson as new (old null) or in old's place, and gives it its acts.
        /// </summary>
        private EnVCSquadLesson StoreSpecial(DataContainerSln d, EnVCSquadLesson value, EnVCSquadLesson old)
        {
            value.GradeLessonId = 0;
            value.SolutionId = d.Solution.AutoId;
            if (old == null)
            {
                value.AutoId = NewId();
                d.SquadLessons.Add(value);
            }
            else
            {
                value.AutoId = old.AutoId;
                d.SquadLessons[d.SquadLessons.IndexOf(old)] = value;
            }
            SlnData.SyncActs(d, value, NewId);
            return value;
        }

        private static EnVCSquadLesson FindSpecial(DataContainerSln d, long id)
        {
            return d.SquadLessons.Find(x => x.GradeLessonId == 0 && x.AutoId == id && id > 0);
        }

        public KeyText<EnVCSquadLesson> AddSpecialLsn(EnVCSquadLesson value)
        {
            DataContainerSln d = GetSln(value.SolutionId);
            string error = CheckSpecial(value);
            return error != null ? new KeyText<EnVCSquadLesson>(null, error) : new KeyText<EnVCSquadLesson>(StoreSpecial(d, value, null));
        }

        public KeyText<bool> ModifySpecialLsn(EnVCSquadLesson value)
        {
            DataContainerSln d = GetSln(value.SolutionId);
            EnVCSquadLesson old = FindSpecial(d, value.AutoId);
            string error = old == null ? "特殊课务不存在" : CheckSpecial(value);
            if (error == null) StoreSpecial(d, value, old);
            return Result(error);
        }

        public KeyText<bool> DeleteSpecialLsn(EnVCSquadLesson value)
        {
            DataContainerSln d = GetSln(value.SolutionId);
            SlnData.RemoveLessons(d, x => x.GradeLessonId == 0 && x.AutoId == value.AutoId);
            return Result(null);
        }

        /// <summary>
        /// Replaces the fixed acts of the grade's grade lessons and applies them to the acts of the
        /// classes' lessons.
        /// </summary>
        public KeyText<bool> SetGradeFixedLesson(EnVCGrade grade, EnVCGradeFixedLsnAct[] values)
        {
            DataContainerSln d = GetSln(grade.SolutionId);
            List<EnVCGradeLesson> gls = d.GradeLessons.FindAll(x => x.GradeId == grade.AutoId);
            if (!Array.TrueForAll(values, v => gls.Exists(g => g.AutoId == v.GradeLessonId))) return Result("年级课务不存在");
            d.GradeFixedLsnActs.RemoveAll(x => gls.Exists(g => g.AutoId == x.GradeLessonId));
            foreach (EnVCGradeFixedLsnAct value in values)
            {
                value.AutoId = NewId();
                value.SolutionId = d.Solution.AutoId;
                d.GradeFixedLsnActs.Add(value);
            }
            foreach (EnVCGradeLesson gl in gls)
            {
                List<EnVCGradeFixedLsnAct> fixedActs = d.GradeFixedLsnActs.FindAll(x => x.GradeLessonId == gl.AutoId);
                foreach (EnVCSquadLesson lesson in d.SquadLessons.FindAll(x => x.GradeLessonId == gl.AutoId)) SlnData.ApplyFixed(d, lesson.AutoId, fixedActs);
            }
            return Result(null);
        }

        /// <summary>
        /// Fixes the acts of one class lesson at the times of the passed acts.
        /// </summary>
        public KeyText<bool> TimeAppointed_CommonLesson(long squadLessonId, EnVCLessonAct[] values)
        {
            DataContainerSln d = Data.Solutions.Find(x => x.Solution.UserId == UserId && x.SquadLessons.Exists(l => l.AutoId == squadLessonId));
            if (d == null) return Result("课务不存在");
            SlnData.ApplyFixed(d, squadLessonId, Array.ConvertAll(values, x => new EnVCGradeFixedLsnAct { IsDblLessonAct = x.IsDblLessonAct, TimeValue = x.TimeValue }));
            return Result(null);
        }

        public KeyText<bool> AppointLessonTeacher(long solutionId, EnVCSquadLesson[] valueList)
        {
            return Appoint(solutionId, valueList, "Teacher");
        }

        public KeyText<bool> AppointLessonClassroom(long solutionId, EnVCSquadLesson[] valueList)
        {
            return Appoint(solutionId, valueList, "Classroom");
        }

        /// <summary>
        /// Copies the lessons' slots of the kind (Teacher, Classroom) to the stored lessons.
        /// </summary>
        private KeyText<bool> Appoint(long solutionId, EnVCSquadLesson[] values, string kind)
        {
            DataContainerSln d = GetSln(solutionId);
            foreach (EnVCSquadLesson value in values)
            {
                EnVCSquadLesson lesson = d.SquadLessons.Find(x => x.AutoId == value.AutoId);
                if (lesson == null) return Result("课务不存在: " + value.AutoId);
                for (int i = 1; i <= 4; i++)
                {
                    var slot = typeof(EnVCSquadLesson).GetProperty(kind + i + "Id");
                    slot.SetValue(lesson, slot.GetValue(value, null), null);
                }
            }
            return Result(null);
        }

        /// <summary>
        /// Saves the time and state of the acts; acts no longer there are told of, the rest saved.
        /// </summary>
        public KeyText<bool> ModifyLessonActStateAndTime(long solutionId, EnVCLessonAct[] values)
        {
            DataContainerSln d = GetSln(solutionId);
            Dictionary<long, EnVCLessonAct> acts = new Dictionary<long, EnVCLessonAct>();
            d.LessonActs.ForEach(x => acts[x.AutoId] = x);
            int missing = 0;
            foreach (EnVCLessonAct value in values)
            {
                EnVCLessonAct act;
                if (!acts.TryGetValue(value.AutoId, out act))
                {
                    missing++;
                    continue;
                }
                act.TimeValue = value.TimeValue;
                act.IsInSchedule = value.IsInSchedule;
                act.IsFixed = value.IsFixed;
                act.IsLocked = value.IsLocked;
            }
            return Result(missing == 0 ? null : missing + "个课时已不存在, 其余已保存");
        }

        /// <summary>
        /// As ModifyLessonActStateAndTime, with the acts as ExGZip bytes of an EnVCLessonAct[].
        /// </summary>
        public KeyText<bool> ModifyLessonActStateAndTime_GZip(long solutionId, byte[] values)
        {
            return ModifyLessonActStateAndTime(solutionId, (EnVCLessonAct[])ExGZip.DeserializeObject(values) ?? new EnVCLessonAct[0]);
        }

        /// <summary>
        /// Sets each class's (EntityId) head teacher (RelationId, 0 for none).
        /// </summary>
        public KeyText<bool> SetSquadHeadTch(long solutionId, VcEntityRelation[] values)
        {
            DataContainerSln d = GetSln(solutionId);
            foreach (VcEntityRelation value in values)
            {
                d.HeadTeachers.RemoveAll(x => x.EntityId == value.EntityId);
                if (value.RelationId != 0) d.HeadTeachers.Add(value);
            }
            return Result(null);
        }

        /// <summary>
        /// Saves grade lessons by grade and course (a count of 0 removes one) and gives the classes
        /// of the grade their lessons and acts; without isImport the values are all the lessons of
        /// their grades. Gives back the grades' stored lessons.
        /// </summary>
        public KeyText<List<EnVCGradeLesson>> SetGradeLesson(long solutionId, EnVCGradeLesson[] values, bool isImport)
        {
            DataContainerSln d = GetSln(solutionId);
            List<long> grades = new List<long>();
            foreach (EnVCGradeLesson v in values)
            {
                string error = !d.Grades.Exists(x => x.AutoId == v.GradeId) || !d.Courses.Exists(x => x.AutoId == v.CourseId)
                    ? "年级或课程不存在" : SlnData.CheckCounts(v.LessonActCount, v.DblLessonActCount);
                if (error != null) return new KeyText<List<EnVCGradeLesson>>(null, error);
                if (!grades.Contains(v.GradeId)) grades.Add(v.GradeId);
            }
            if (!isImport)
                foreach (EnVCGradeLesson gl in d.GradeLessons.FindAll(x => grades.Contains(x.GradeId) && !Array.Exists(values, v => v.GradeId == x.GradeId && v.CourseId == x.CourseId)))
                    SlnData.RemoveGradeLesson(d, gl);
            foreach (EnVCGradeLesson v in values)
            {
                EnVCGradeLesson gl = d.GradeLessons.Find(x => x.GradeId == v.GradeId && x.CourseId == v.CourseId);
                if (v.LessonActCount == 0)
                {
                    if (gl != null) SlnData.RemoveGradeLesson(d, gl);
                    continue;
                }
                if (gl == null) d.GradeLessons.Add(gl = new EnVCGradeLesson { AutoId = NewId(), SolutionId = solutionId, GradeId = v.GradeId, CourseId = v.CourseId });
                gl.LessonActCount = v.LessonActCount;
                gl.DblLessonActCount = v.DblLessonActCount;
                SlnData.SyncGradeLesson(d, gl, NewId);
            }
            return new KeyText<List<EnVCGradeLesson>>(d.GradeLessons.FindAll(x => grades.Contains(x.GradeId)));
        }

        /// <summary>
        /// Saves special lessons: with isImport every row is new, else a row with an AutoId changes
        /// that lesson; with isOverrideLike a new row takes the place of a lesson of the same course,
        /// kind and classes. Gives back the stored rows.
        /// </summary>
        public KeyText<List<EnVCSquadLesson>> SetSpecialLsn(long solutionId, EnVCSquadLesson[] values, bool isImport, bool isOverrideLike)
        {
            DataContainerSln d = GetSln(solutionId);
            foreach (EnVCSquadLesson v in values)
                if (CheckSpecial(v) != null) return new KeyText<List<EnVCSquadLesson>>(null, CheckSpecial(v));
            List<EnVCSquadLesson> stored = new List<EnVCSquadLesson>();
            foreach (EnVCSquadLesson v in values)
            {
                EnVCSquadLesson old = isImport ? null : FindSpecial(d, v.AutoId);
                if (old == null && isOverrideLike)
                    old = d.SquadLessons.Find(x => x.GradeLessonId == 0 && !stored.Contains(x) && x.CourseId == v.CourseId && x.LessonKind == v.LessonKind && SquadKey(x) == SquadKey(v));
                stored.Add(StoreSpecial(d, v, old));
            }
            return new KeyText<List<EnVCSquadLesson>>(stored);
        }

        private static string SquadKey(EnVCSquadLesson lesson)
        {
            List<long> ids = new List<long>(lesson.EachSquadId());
            ids.Sort();
            return string.Join(",", ids);
        }
    }
}
