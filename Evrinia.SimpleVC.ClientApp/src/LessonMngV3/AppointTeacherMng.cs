/*
 * Turns the common class lessons of the open solution into editable rows and writes teacher
 * changes back. ListValues joins each lesson with its class, grade, course, head teacher and
 * teacher from the base data, sorts the rows by a text key and numbers them. The constructor keeps
 * that list and builds the grade and course filter lists from the ids actually present in it.
 * AppointTeachers rereads the stored lessons, matches rows by class and course, and sends updated
 * copies of only those whose teacher differs, so unchanged rows cause no server call.
 */
using System.Collections.Generic;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// 为课程指派教师管理: the class lessons of the grade lessons as rows, with their teachers.
    /// </summary>
    public class AppointTeacherMng
    {
        /// <summary>
        /// Only the grades and courses that occur in ViewValues, as id and name pairs, in the order
        /// the base data yields them.
        /// </summary>
        public IList<KeyText<long>> GradeList;
        public IList<KeyText<long>> CourseList;
        public IList<ViewGradeLesson_ImportExportAptTcher> ViewValues;

        public AppointTeacherMng()
        {
            IDataProviderBaseData dp = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
            ViewValues = ListValues();
            // The sets drop repeats, so each grade or course appears once in the lists below.
            HashSet20<long> gradeIdSet = new HashSet20<long>();
            HashSet20<long> courseIdSet = new HashSet20<long>();
            foreach (var v in ViewValues)
            {
                // Every row from ListValues has a class that was found in the base data, so
                // GradeIdOf has a class to read here.
                gradeIdSet.Add(GradeIdOf(v));
                courseIdSet.Add(v.CourseId);
            }
            GradeList = dp.EachGrade().Where(x => gradeIdSet.Contains(x.AutoId)).Select(x => new KeyText<long>(x.AutoId, x.Name)).ToList();
            CourseList = dp.EachCourse().Where(x => courseIdSet.Contains(x.AutoId)).Select(x => new KeyText<long>(x.AutoId, x.Name)).ToList();
        }

        public static long GradeIdOf(ViewGradeLesson_ImportExportAptTcher value)
        {
            // No null check: a class id no longer in the base data throws here.
            return WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider.TryGetSquad(value.SquadId).GradeId;
        }

        /// <summary>
        /// The class lessons of the grade lessons, ordered by grade, class and course, numbered from 1.
        /// </summary>
        public static IList<ViewGradeLesson_ImportExportAptTcher> ListValues()
        {
            IDataProviderBaseData dp = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
            ILessonMng_Client lessonMng = WinFmApp.BizLogic.ScheduleDesign.LessonMng;
            var values = new List<KeyValue<string, ViewGradeLesson_ImportExportAptTcher>>();
            foreach (EnVCSquadLesson lsn in lessonMng.ListCommonLsn())
            {
                EnVCSquad squad = dp.TryGetSquad(lsn.Squad1Id);
                // A lesson whose class or course is no longer in the base data is left out.
                if (squad == null) continue;
                // A missing grade does not drop the lesson; the row gets a null grade name and
                // sequence.
                EnVCGrade grade = dp.TryGetGrade(squad.GradeId);
                EnVCCourse course = dp.TryGetCourse(lsn.CourseId);
                if (course == null) continue;
                // Either teacher may be missing; ids then become 0 and names null, so a lesson
                // with no teacher starts with TeacherId 0.
                EnVCTeacher head = lessonMng.GetHeadTch(squad), teacher = dp.TryGetTeacher(lsn.Teacher1Id);
                var v = new ViewGradeLesson_ImportExportAptTcher
                {
                    IsEnabled = true,
                    GradeName = grade == null ? null : grade.Name,
                    GradeSequence = grade == null ? null : grade.Sequence,
                    SquadId = squad.AutoId,
                    SquadName = squad.Name,
                    SquadSequence = squad.Sequence,
                    SquadHeadTeacherId = head == null ? 0 : head.AutoId,
                    SquadHeadTeacher = head == null ? null : head.Name,
                    CourseId = course.AutoId,
                    CourseName = course.Name,
                    LessonActCount = lsn.LessonActCount,
                    TeacherId = teacher == null ? 0 : teacher.AutoId,
                    TeacherName = teacher == null ? null : teacher.Name
                };
                // Grade, class and course sequences, each passed through ToUniform_LFill with
                // width 4 and a space, are joined with '|', so the text sort below groups rows by
                // grade, then class, then course.
                string key = v.GradeSequence.ToUniform_LFill(4, ' ') + "|" + v.SquadSequence.ToUniform_LFill(4, ' ') + "|" + course.Sequence.ToUniform_LFill(4, ' ');
                values.Add(new KeyValue<string, ViewGradeLesson_ImportExportAptTcher>(key, v));
            }
            // Rows are sorted by that key only; the key itself is dropped.
            var list = values.OrderBy(x => x.Key).Select(x => x.Value).ToList();
            // Order runs from 1 in sorted order, e.g. the third row gets 3.
            for (int i = 0; i < list.Count; i++) list[i].Order = i + 1;
            return list;
        }

        public KeyText<bool> Save()
        {
            // Sends every row, including ones hidden by the form's filters.
            return AppointTeachers(ViewValues);
        }

        /// <summary>
        /// Sends the class lessons whose stored teacher differs from the row's (TeacherId 0: none);
        /// a row with no such lesson is passed over.
        /// </summary>
        public static KeyText<bool> AppointTeachers(IEnumerable<ViewGradeLesson_ImportExportAptTcher> values)
        {
            ILessonMng_Client lessonMng = WinFmApp.BizLogic.ScheduleDesign.LessonMng;
            // Lessons are indexed by class and course as text, e.g. class 15 and course 7 give
            // "15|7", the same form as the lookup below.
            var stored = lessonMng.ListCommonLsn().ToDictionary(x => x.Squad1Id + "|" + x.CourseId);
            List<EnVCSquadLesson> changed = new List<EnVCSquadLesson>();
            foreach (var item in values)
            {
                EnVCSquadLesson lsn;
                // Skips rows with no stored lesson for their class and course, and rows whose
                // teacher equals the stored one; e.g. stored teacher 5 with row 5 is skipped,
                // while row 0 is sent as cleared.
                if (!stored.TryGetValue(item.SquadId + "|" + item.CourseId, out lsn) || lsn.Teacher1Id == item.TeacherId) continue;
                // The new teacher is set on the result of Clone, not on the lesson object from
                // ListCommonLsn.
                lsn = lsn.Clone();
                lsn.Teacher1Id = item.TeacherId;
                changed.Add(lsn);
            }
            // With nothing changed, success is returned without a server call.
            return changed.Count == 0 ? new KeyText<bool>(true) : lessonMng.AppointLessonTeacher(changed);
        }
    }
}
