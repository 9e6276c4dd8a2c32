/*
 * Static helpers that open modal selection dialogs for classrooms, courses, grades, squads and
 * teachers, plus an ordering by AutoId. Each helper creates its dialog in a using declaration,
 * copies options, caption and starting value onto it, shows it with ShowDialog, and reads the
 * result back before the dialog is disposed at method exit. Single-select helpers return a
 * KeyValue whose bool says whether the user pressed OK. Multi-select helpers return the dialog's
 * list on OK and null otherwise. The public static Last*Name fields are shared state that no
 * method here reads or writes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaRen;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Extend;
using TorsaRen.Framework.GridBind.WinForm;
using TorsaRen.Framework.Criterion;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataSelect
{
    internal class BaseDataSelectCommon
    {
        #region 共有方法

        /// <summary>
        /// Orders two entities by the difference of their AutoId values, cast to int, and fits the
        /// Comparison&lt;T&gt; shape that sorting methods take. For AutoIds 5 and 3 it returns 2,
        /// so x sorts after y. Equal ids give 0.
        /// </summary>
        public static int SlnEntityAutoIdComparison<T>(T x, T y)
            where T : ISlnEntity
        {
            return (int)(x.AutoId - y.AutoId);
        }

        #endregion

        #region 选择场地

        /// <summary>
        /// Public static and so shared across the whole application. Nothing in this class sets or
        /// reads it.
        /// </summary>
        public static string LastClassroomName;

        /// <summary>
        /// The result's bool, not the value, tells whether the user confirmed. On OK it is true and
        /// carries whatever the dialog's Value holds. On any other dialog result it is false and no
        /// value is supplied, so callers should check the bool first.
        /// </summary>
        public static KeyValue<bool, EnVCClassroom> SelectClassroom(string title, EnVCClassroom oldValue, bool allowNull)
        {
            using ClassroomSingleSltFm fm = new ClassroomSingleSltFm();
            fm.AllowNull = allowNull;
            // A null or empty title keeps the dialog's own caption, and only a real title replaces
            // it.
            if (!string.IsNullOrEmpty(title))
                fm.Text = title;
            // Set after AllowNull, so the dialog opens with the previous choice already selected.
            fm.Value = oldValue;
            if (fm.ShowDialog() == DialogResult.OK)
                return new KeyValue<bool, EnVCClassroom>(true, fm.Value);
            return new KeyValue<bool, EnVCClassroom>(false);
        }

        /// <summary>
        /// Returns null when the dialog is not closed with OK, which callers must treat differently
        /// from an empty selection. maxCount defaults to 0 and is passed to the dialog unchanged.
        /// Its meaning is left to the dialog.
        /// </summary>
        public static IList<EnVCClassroom> SelectClassroomes(string title, IList<EnVCClassroom> oldValues, int maxCount = 0)
        {
            using ClassroomMultiSltFm fm = new ClassroomMultiSltFm();
            fm.MaxCount = maxCount;
            if (!string.IsNullOrEmpty(title))
                fm.Text = title;
            fm.Values = oldValues;
            if (fm.ShowDialog() == DialogResult.OK)
                return fm.Values;
            return null;
        }

        #endregion

        #region 选择学科

        public static string LastCourseName;

        /// <summary>
        /// Same flow as SelectClassroom, using the course dialog.
        /// </summary>
        public static KeyValue<bool, EnVCCourse> SelectCourse(string title, EnVCCourse oldValue, bool allowNull)
        {
            using CourseSingleSltFm fm = new CourseSingleSltFm();
            fm.AllowNull = allowNull;
            if (!string.IsNullOrEmpty(title))
                fm.Text = title;
            fm.Value = oldValue;
            if (fm.ShowDialog() == DialogResult.OK)
                return new KeyValue<bool, EnVCCourse>(true, fm.Value);
            return new KeyValue<bool, EnVCCourse>(false);
        }

        /// <summary>
        /// includeHeadTch is forwarded to the dialog before the starting values are set. Otherwise
        /// the flow matches SelectClassroomes.
        /// </summary>
        public static IList<EnVCCourse> SelectCourses(string title, IList<EnVCCourse> oldValues, bool includeHeadTch, int maxCount = 0)
        {
            using CourseMultiSltFm fm = new CourseMultiSltFm();
            fm.IncludeHeadTch = includeHeadTch;
            fm.MaxCount = maxCount;
            if (!string.IsNullOrEmpty(title))
                fm.Text = title;
            fm.Values = oldValues;
            if (fm.ShowDialog() == DialogResult.OK)
                return fm.Values;
            return null;
        }

        #endregion

        #region 选择年级

        public static string LastGradeName;

        public static KeyValue<bool, EnVCGrade> SelectGrade(string title, EnVCGrade oldValue, bool allowNull)
        {
            using GradeSingleSltFm fm = new GradeSingleSltFm();
            fm.AllowNull = allowNull;
            if (!string.IsNullOrEmpty(title))
                fm.Text = title;
            fm.Value = oldValue;
            if (fm.ShowDialog() == DialogResult.OK)
                return new KeyValue<bool, EnVCGrade>(true, fm.Value);
            return new KeyValue<bool, EnVCGrade>(false);
        }

        /// <summary>
        /// Unlike the other multi-select helpers, maxCount has no default here, so callers must
        /// always pass it.
        /// </summary>
        public static IList<EnVCGrade> SelectGrades(string title, IList<EnVCGrade> oldValues, int maxCount)
        {
            using GradeMultiSltFm fm = new GradeMultiSltFm();
            fm.MaxCount = maxCount;
            if (!string.IsNullOrEmpty(title))
                fm.Text = title;
            fm.Values = oldValues;
            if (fm.ShowDialog() == DialogResult.OK)
                return fm.Values;
            return null;
        }

        #endregion

        #region 选择班级

        public static string LastSquadName;

        /// <summary>
        /// Same confirm-or-cancel pattern as the other single-select helpers, for squads.
        /// </summary>
        public static KeyValue<bool, EnVCSquad> SelectSquad(string title, EnVCSquad oldValue, bool allowNull)
        {
            using SquadSingleSltFm fm = new SquadSingleSltFm();
            fm.AllowNull = allowNull;
            if (!string.IsNullOrEmpty(title))
                fm.Text = title;
            fm.Value = oldValue;
            if (fm.ShowDialog() == DialogResult.OK)
                return new KeyValue<bool, EnVCSquad>(true, fm.Value);
            return new KeyValue<bool, EnVCSquad>(false);
        }

        public static IList<EnVCSquad> SelectSquads(string title, IList<EnVCSquad> oldValues, int maxCount = 0)
        {
            using SquadMultiSltFm fm = new SquadMultiSltFm();
            fm.MaxCount = maxCount;
            if (!string.IsNullOrEmpty(title))
                fm.Text = title;
            fm.Values = oldValues;
            if (fm.ShowDialog() == DialogResult.OK)
                return fm.Values;
            return null;
        }

        #endregion

        #region 选择教师

        public static string LastTeacherName;

        /// <summary>
        /// mainCourse is handed to the dialog before AllowNull and the starting value, so the
        /// dialog already has it when Value is assigned.
        /// </summary>
        public static KeyValue<bool, EnVCTeacher> SelectTeacher(string title, EnVCCourse mainCourse, EnVCTeacher oldValue, bool allowNull)
        {
            using TeacherSingleSltFm fm = new TeacherSingleSltFm();
            fm.MainCourse = mainCourse;
            fm.AllowNull = allowNull;
            if (!string.IsNullOrEmpty(title))
                fm.Text = title;
            fm.Value = oldValue;
            if (fm.ShowDialog() == DialogResult.OK)
                return new KeyValue<bool, EnVCTeacher>(true, fm.Value);
            return new KeyValue<bool, EnVCTeacher>(false);
        }

        /// <summary>
        /// Multi-select version of SelectTeacher, taking the same mainCourse and a maxCount that
        /// defaults to 0. It returns null on cancel.
        /// </summary>
        public static IList<EnVCTeacher> SelectTeaches(string title, EnVCCourse mainCourse, IList<EnVCTeacher> oldValues, int maxCount = 0)
        {
            using TeacherMultiSltFm fm = new TeacherMultiSltFm();
            fm.MainCourse = mainCourse;
            fm.MaxCount = maxCount;
            if (!string.IsNullOrEmpty(title))
                fm.Text = title;
            fm.Values = oldValues;
            if (fm.ShowDialog() == DialogResult.OK)
                return fm.Values;
            return null;
        }

        /// <summary>
        /// Uses the tree-style teacher dialog, which takes no mainCourse. The OK-or-null result
        /// matches the list-based helpers.
        /// </summary>
        public static IList<EnVCTeacher> TreeSelectTeaches(string title, IList<EnVCTeacher> oldValues, int maxCount)
        {
            using TreeMultiSltFm_Teacher fm = new TreeMultiSltFm_Teacher();
            fm.MaxCount = maxCount;
            if (!string.IsNullOrEmpty(title))
                fm.Text = title;
            fm.Values = oldValues;
            if (fm.ShowDialog() == DialogResult.OK)
                return fm.Values;
            return null;
        }

        public static IList<EnVCSquad> TreeSelectSquad(string title, IList<EnVCSquad> oldValues, int maxCount)
        {
            // With the using declaration, fm is disposed only when the method returns, so
            // fm.Values is read while the dialog still exists.
            using var fm = new TreeMultiSltFm_Squad();
            fm.MaxCount = maxCount;
            if (!string.IsNullOrEmpty(title))
                fm.Text = title;
            fm.Values = oldValues;
            if (fm.ShowDialog() == DialogResult.OK)
                return fm.Values;
            return null;
        }

        #endregion
    }
}
