/*
 * Wraps a lesson activity together with its squad lesson as a grid-bindable row. The first
 * constructor builds a ViewSquadLesson, copies properties from it onto this object, and then
 * computes the marker and time columns. The second constructor wraps a plain activity, looks up
 * its squad lesson by id and chains to the first. The string properties carrying GridBindColumn
 * attributes are the bound columns, and their Sequence values set the column order.
 */
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework.GridBind;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// 课程活动 视图
    /// </summary>
    public class ViewSquadLessonAct : ISlnEntity
    {
        /// <summary>
        /// 课程活动 视图
        /// </summary>
        public ViewSquadLessonAct(IDataProviderBaseData baseDataCnt, EnVCLessonActEgn lsnAct)
        {
            Value = lsnAct;
            // Value.SquadLesson is dereferenced here and again below, so the second constructor's
            // TryGetSquadLesson lookup must find a lesson for the activity's SquadLessonId.
            SquadLesson = new ViewSquadLesson(baseDataCnt, Value.SquadLesson);
            // CopyProperty runs before IsExceptionTxt and TimeTxt are assigned, so those two
            // always keep the values computed here.
            ExClone.CopyProperty(SquadLesson, this);
            // The marker text has three slots, and each is either one marker character or two
            // spaces. For example, a double-lesson activity that is not self study and has 2
            // squads gives "连" + "  " + "合".
            IsExceptionTxt = (this.Value.IsDblLessonAct ? "连" : "  ")
                + (lsnAct.SquadLesson.LessonKind == LessonKind.SelfStudy ? "辅" : "  ")
                + (lsnAct.SquadLesson.SquadCount > 1 ? "合" : "  ");
            // TimeTxt stays null when the activity is not in the schedule or its TimeValue is 0;
            // otherwise it is the text of Time.
            TimeTxt = (!Value.IsInSchedule || Value.TimeValue == default(int) ? null : this.Value.Time.ToString());
        }
        /// <summary>
        /// 课程活动 视图
        /// </summary>
        public ViewSquadLessonAct(IDataProviderBaseData baseDataCnt, IDataProviderLesson lessonCnt, EnVCLessonAct lsnAct)
            : this(baseDataCnt, new EnVCLessonActEgn(lsnAct) { SquadLesson = lessonCnt.TryGetSquadLesson(lsnAct.SquadLessonId) })
        { }
        /// <summary>
        /// 课程活动
        /// </summary>
        public EnVCLessonActEgn Value { get; private set; }
        /// <summary>
        /// 班级课程。
        /// </summary>
        public ViewSquadLesson SquadLesson { get; private set; }

        /// <summary>
        /// 活动ID
        /// </summary>
        public long AutoId
        {
            // These pass straight through to the wrapped activity.
            get { return Value.AutoId; }
        }

        /// <summary>
        /// 方案ID。
        /// </summary>
        public long SolutionId
        {
            get { return Value.SolutionId; }
        }
        /// <summary>
        /// 是否异常
        /// </summary>
        [GridBindColumn(Title = "特殊", Sequence = 50)]
        public string IsExceptionTxt { get; set; }
        /// <summary>
        /// 课程名称
        /// </summary>
        [GridBindColumn(Title = "课程名称", Sequence = 60)]
        public string CourseName { get; set; }
        /// <summary>
        /// 课程简称
        /// </summary>
        [GridBindColumn(Title = "课程简称", Sequence = 70)]
        public string CourseShortName { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        [GridBindColumn(Title = "时间", Sequence = 80)]
        public string TimeTxt { get; set; }
        /// <summary>
        /// 课程次序
        /// </summary>
        [GridBindColumn(Title = "课程次序", Sequence = 90)]
        public string CourseSequence { get; set; }

        /// <summary>
        /// 班级名称组合，无则为空。
        /// </summary>
        [GridBindColumn(Title = "班级名称", Sequence = 120)]
        public string SquadNames { get; set; }
        /// <summary>
        /// 班级简称组合，无则为空。
        /// </summary>
        [GridBindColumn(Title = "班级简称", Sequence = 130)]
        public string SquadShortNames { get; set; }
        /// <summary>
        /// 教师姓名组合，无则为空。
        /// </summary>
        [GridBindColumn(Title = "教师", Sequence = 140)]
        public string TeacherNames { get; set; }
        /// <summary>
        /// 场地名称组合，无则为空。
        /// </summary>
        [GridBindColumn(Title = "场地", Sequence = 150)]
        public string ClassroomNames { get; set; }
        /// <summary>
        /// 备注。
        /// </summary>
        [GridBindColumn(Title = "备注", Sequence = 160)]
        public string Remark { get; set; }

        // --- --- ---

        public override string ToString()
        {
            // The string joins the marker and the squad, teacher, classroom and remark texts with
            // single spaces; null parts become empty in C# concatenation.
            return IsExceptionTxt + " " + SquadNames + " " + TeacherNames + " " + ClassroomNames + " " + Remark;
        }
        public string GetToolTipText()
        {
            // A tooltip is returned only when the squad lesson has a classroom, more than one
            // teacher, more than one squad, or a remark. The condition reads the remark on
            // Value.SquadLesson, while the text appends this object's Remark.
            if (Value.SquadLesson.ClassroomCount > 0 || Value.SquadLesson.TeacherCount > 1 || Value.SquadLesson.SquadCount > 1 || !string.IsNullOrEmpty(Value.SquadLesson.Remark))
                return SquadNames + " " + TeacherNames + " " + ClassroomNames + (string.IsNullOrEmpty(Remark) ? null : " " + Remark);
            else return null;
        }
    }
}
