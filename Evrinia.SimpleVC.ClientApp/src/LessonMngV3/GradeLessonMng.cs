using System.Collections.Generic;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// 年级课务管理: one row per grade and course, which the grid edits in place.
    /// </summary>
    public class GradeLessonMng
    {
        private IList<ViewGradeLesson_LsnMng> Values;

        public GradeLessonMng()
        {
            LoadValues();
        }

        /// <summary>
        /// Rebuilds the rows from the stored grade lessons; a grade without a course gets a row of 0.
        /// </summary>
        public void LoadValues()
        {
            IDataProviderBaseData dp = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
            IList<EnVCGradeLesson> stored = WinFmApp.BizLogic.ScheduleDesign.LessonMng.ListGradeLesson();
            Values = new List<ViewGradeLesson_LsnMng>();
            foreach (EnVCGrade grade in dp.ListGrade())
            {
                foreach (EnVCCourse course in dp.ListCourse())
                {
                    EnVCGradeLesson old = stored.FirstOrDefault(x => x.GradeId == grade.AutoId && x.CourseId == course.AutoId);
                    Values.Add(new ViewGradeLesson_LsnMng
                    {
                        Grade = grade,
                        Course = course,
                        OldValue = old,
                        LessonActCount = old == null ? 0 : old.LessonActCount,
                        DblLessonActCount = old == null ? 0 : old.DblLessonActCount
                    });
                }
            }
        }

        public IList<ViewGradeLesson_LsnMng> ValuesFiltrate(EnVCGrade grade)
        {
            return Values.Where(x => grade != null && x.Grade.AutoId == grade.AutoId).ToList();
        }

        public bool IsChanged
        {
            get { return Values.Any(x => x.IsChanged); }
        }

        /// <summary>
        /// Sends every row of each changed grade, as the grade's whole set of lessons: a count of 0
        /// removes the lesson. Key:是否成功,Text:错误信息
        /// </summary>
        public KeyText<bool> Save()
        {
            List<EnVCGradeLesson> values = new List<EnVCGradeLesson>();
            foreach (ViewGradeLesson_LsnMng item in Values)
            {
                if (!Values.Any(x => x.Grade == item.Grade && x.IsChanged)) continue;
                values.Add(new EnVCGradeLesson
                {
                    SolutionId = item.Grade.SolutionId,
                    GradeId = item.Grade.AutoId,
                    CourseId = item.Course.AutoId,
                    LessonActCount = item.LessonActCount,
                    DblLessonActCount = item.DblLessonActCount
                });
            }
            if (values.Count == 0) return new KeyText<bool>(true);
            var result = WinFmApp.BizLogic.ScheduleDesign.LessonMng.SetGradeLesson(values, false);
            return new KeyText<bool>(result.Key != null, result.Text);
        }
    }
}
