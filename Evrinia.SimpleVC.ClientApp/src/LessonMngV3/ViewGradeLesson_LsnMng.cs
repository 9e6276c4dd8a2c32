/*
 * Holds one grade-and-course row of a lesson-count grid. The grade and course supply the read-only
 * name columns, and the lesson and double-lesson counts are editable. The counts are compared with
 * the stored record to tell whether the row changed.
 */
using TorsaRen.Framework.GridBind;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    public class ViewGradeLesson_LsnMng
    {
        /// <summary>
        /// May be null, in which case IsChanged treats the row as having no stored counts.
        /// </summary>
        public EnVCGradeLesson OldValue { get; set; }

        public EnVCGrade Grade { get; set; }

        public EnVCCourse Course { get; set; }

        [GridBindColumn(Title = "年级")]
        public string GradeName
        {
            // Grade must be set before the grid reads this column, or the getter throws; the same
            // holds for Course in the three course columns.
            get
            {
                return Grade.Name;
            }
        }

        [GridBindColumn(Title = "课程名称")]
        public string CourseName
        {
            get
            {
                return Course.Name;
            }
        }

        [GridBindColumn(Title = "课程简称")]
        public string CourseShortName
        {
            get
            {
                return Course.ShortName;
            }
        }

        [GridBindColumn(Title = "课程次序")]
        public string CourseSequence
        {
            get
            {
                return Course.Sequence;
            }
        }

        int _LessonActCount;
        [GridBindColumn(Title = "课节数")]
        public int LessonActCount
        {
            get { return _LessonActCount; }
            set { _LessonActCount = value; }
        }

        int _DblLessonActCount;
        [GridBindColumn(Title = "连堂次数")]
        public int DblLessonActCount
        {
            get { return _DblLessonActCount; }
            set { _DblLessonActCount = value; }
        }

        string _ErrInfo;
        [GridBindColumn(Title = "错误信息")]
        public string ErrInfo
        {
            get
            {
                return _ErrInfo;
            }
            set
            {
                _ErrInfo = value;
            }
        }

        public bool IsChanged
        {
            get
            {
                // With no stored record, a row counts as changed only once it has lessons: for
                // example, 0 lessons is unchanged and 3 lessons is changed.
                if (OldValue == null)
                    return LessonActCount > 0;

                // Otherwise, a difference in either count marks the row changed; the name columns
                // and ErrInfo are not compared.
                return OldValue.LessonActCount != LessonActCount ||
                       OldValue.DblLessonActCount != this.DblLessonActCount;
            }
        }
    }
}
