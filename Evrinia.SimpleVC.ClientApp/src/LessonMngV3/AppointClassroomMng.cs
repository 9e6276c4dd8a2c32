/*
 * Builds an editable table that assigns classrooms to the common lessons of the schedule design,
 * and then saves the classroom changes. The constructor joins each lesson with its class, grade,
 * course and classroom from the base data, and collects the grade and course filter lists. It then
 * sorts the rows by a composed key. Save compares each row's edited ClassroomId with its lesson's
 * Classroom1Id and sends only the changed lessons to the lesson manager.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// 为课程指派教室管理
    /// </summary>
    public class AppointClassroomMng
    {
        public IList<KeyText<long>> GradeList;
        public IList<KeyText<long>> CourseList;
        public IList<ViewGradeLesson_AptClsrm> ViewValues;

        public AppointClassroomMng()
        {
            IDataProviderBaseData dp = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
            // 1.先获取数据，到产生一个ViewGradeLesson_AptClsrm集合
            this.ViewValues = new List<ViewGradeLesson_AptClsrm>();
            // These sets collect only the ids of rows that are kept, so the grade and course
            // filter lists name only grades and courses that actually have lessons.
            HashSet20<long> gradeIdSet = new HashSet20<long>();
            HashSet20<long> courseIdSet = new HashSet20<long>();
            foreach (EnVCSquadLesson lsn in WinFmApp.BizLogic.ScheduleDesign.LessonMng.ListCommonLsn())
            {
                ViewGradeLesson_AptClsrm v = new ViewGradeLesson_AptClsrm() { Value = lsn };
                EnVCSquad squad = dp.TryGetSquad(lsn.Squad1Id);
                EnVCCourse course = dp.TryGetCourse(lsn.CourseId);
                EnVCClassroom classroom = dp.TryGetClassroom(lsn.Classroom1Id);
                // A lesson whose class or course is no longer in the base data is left out.
                if (squad == null || course == null) continue;
                EnVCGrade garde = dp.TryGetGrade(squad.GradeId);
                if (garde != null)
                {
                    v.GradeId = garde.AutoId;
                    v.GradeName = garde.Name;
                    gradeIdSet.Add(garde.AutoId);
                }
                v.SquadName = squad.Name;
                v.SquadShortName = squad.ShortName;
                // The sort key is the grade part, then the class sequence and the course sequence,
                // joined by "|". A lesson whose grade is missing gets four spaces as its grade
                // part.
                v.Sequence = (garde == null ? new String(' ', 4) : garde.Sequence.ToUniform_LFill(4, ' ')) + "|" + squad.Sequence;
                v.CourseName = course.Name;
                v.CourseShortName = course.ShortName;
                v.Sequence = v.Sequence + "|" + course.Sequence;
                courseIdSet.Add(course.AutoId);
                if (classroom != null)
                {
                    v.ClassroomId = classroom.AutoId;
                    v.ClassroomName = classroom.Name;
                }
                this.ViewValues.Add(v);
            }
            this.GradeList = new List<KeyText<long>>();
            this.CourseList = new List<KeyText<long>>();
            // 1.1 为年级筛选添加Combo
            this.GradeList = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider.EachGrade().Where(x => gradeIdSet.Contains(x.AutoId)).Select(x => new KeyText<long>(x.AutoId, x.Name)).ToList();
            // 1.2 为课程筛选添加Combo
            this.CourseList = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider.EachCourse().Where(x => courseIdSet.Contains(x.AutoId)).Select(x => new KeyText<long>(x.AutoId, x.Name + (String.IsNullOrEmpty(x.ShortName) || x.ShortName == x.Name ? null : "(" + x.ShortName + ")"))).ToList();
            // 2.再排序，方便使用
            this.ViewValues = this.ViewValues.OrderBy(x => x.Sequence).ToList();
        }

        public KeyText<bool> Save()
        {
            List<EnVCSquadLesson> values = new List<EnVCSquadLesson>();
            foreach (var item in ViewValues)
            {
                // The lesson object is updated in place before the manager call, and unchanged
                // lessons are not sent. If nothing changed, the call receives an empty list.
                if (item.Value.Classroom1Id != item.ClassroomId)
                {
                    item.Value.Classroom1Id = item.ClassroomId;
                    values.Add(item.Value);
                }
            }
            return WinFmApp.BizLogic.ScheduleDesign.LessonMng.AppointLessonClassroom(values);
        }
    }
}
