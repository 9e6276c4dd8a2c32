using System;
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Framework.GridBind;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// A grid row that shows any entity of a solution by its kind and names.
    /// </summary>
    public class ViewEntityCommon : IViewEntity
    {
        public ISlnEntity SourceEntity { get; set; }

        [GridBindColumn(Title = "类别", Sequence = 10)]
        public string TheTypeText { get; set; }

        [GridBindColumn(Title = "名称", Width = 150, Sequence = 20)]
        public string Name { get; set; }

        [GridBindColumn(Title = "简称", Sequence = 30)]
        public string ShortName { get; set; }

        [GridBindColumn(Title = "次序", Sequence = 40)]
        public string Sequence { get; set; }
    }

    /// <summary>
    /// A class with the name of its grade.
    /// </summary>
    public class EnVCSquadView : EnVCSquad
    {
        public EnVCSquadView()
        {
        }

        public EnVCSquadView(EnVCSquad source)
        {
            ExClone.CopyProperty(source, this);
        }

        [GridBindColumn(Title = "年级", Sequence = 5)]
        public string GradeName { get; set; }
    }

    /// <summary>
    /// The names of entities and the texts of timetable cells.
    /// </summary>
    public static class ViewEntityBuilder
    {
        /// <summary>
        /// The entity by its kind and names; a ViewSquadLesson stands for its class lesson.
        /// </summary>
        public static ViewEntityCommon GetViewEntity(IDataProviderBaseData baseData, object entity)
        {
            if (entity is ViewSquadLesson) entity = ((ViewSquadLesson)entity).Value;
            ViewEntityCommon view = new ViewEntityCommon
            {
                SourceEntity = entity as ISlnEntity,
                TheTypeText = AbsRuleCommon.GetAbsRuleEntityTypeName(entity)
            };
            IViewEntity named = entity as IViewEntity;
            if (named != null)
            {
                view.Name = named.Name;
                view.ShortName = named.ShortName;
                view.Sequence = named.Sequence;
            }
            else if (entity is EnVCSquadLesson)
            {
                ViewSquadLesson lsn = new ViewSquadLesson(baseData, (EnVCSquadLesson)entity);
                view.Name = lsn.SquadNames + " " + lsn.CourseName;
                view.ShortName = lsn.SquadShortNames + " " + lsn.CourseShortName;
                view.Sequence = lsn.CourseSequence;
            }
            else if (entity is EnVCGradeLesson)
            {
                EnVCGradeLesson lsn = (EnVCGradeLesson)entity;
                EnVCGrade grade = baseData.TryGetGrade(lsn.GradeId);
                EnVCCourse course = baseData.TryGetCourse(lsn.CourseId);
                view.Name = grade.Name + " " + course.Name;
                view.ShortName = grade.Name + " " + course.ShortName;
                view.Sequence = course.Sequence;
            }
            else if (entity is EnVCGradeFixedLsnAct)
            {
                EnVCGradeFixedLsnAct act = (EnVCGradeFixedLsnAct)entity;
                view.TheTypeText = act.IsDblLessonAct ? "连堂" : null;
                view.Name = act.TimeValue > 0 ? act.Time.ToString() : null;
            }
            else if (entity is EnVCRuleGroup)
            {
                view.Name = view.ShortName = ((EnVCRuleGroup)entity).Name;
                view.Sequence = ((EnVCRuleGroup)entity).Sequence;
            }
            return view;
        }

        /// <summary>
        /// The text of a cell of a timetable of the kind (EnVCSquad, EnVCTeacher, EnVCClassroom or
        /// EnVCCourse) for the lessons at its time, one lesson after the other.
        /// </summary>
        public static string BuildText(IList<ViewSquadLessonAct> acts, Type viewKind, ScheduleViewCfg cfg, string lineSep)
        {
            List<string> texts = new List<string>();
            foreach (ViewSquadLessonAct act in acts)
                texts.Add(BuildText(act.SquadLesson, viewKind, cfg, lineSep));
            return ExString.Combination(lineSep, texts);
        }

        /// <summary>
        /// The text of a cell for the lesson, "" for none: a class timetable shows the course and
        /// the teachers, a teacher's the classes and the course, a classroom's the classes, the
        /// teachers and the course, a course's the classes and the teachers, as the cfg says.
        /// </summary>
        public static string BuildText(ViewSquadLesson lsn, Type viewKind, ScheduleViewCfg cfg, string lineSep)
        {
            if (lsn == null) return string.Empty;
            List<string> lines = new List<string>();
            if (viewKind == typeof(EnVCSquad))
            {
                lines.Add(CourseText(lsn, cfg, cfg.Squad_CourseIsShortName));
                if (cfg.Squad_TeacherIsShow) lines.Add(lsn.TeacherNames);
            }
            else if (viewKind == typeof(EnVCTeacher))
            {
                lines.Add(cfg.Teacher_SquadIsShortName ? lsn.SquadShortNames : lsn.SquadNames);
                lines.Add(CourseText(lsn, cfg, cfg.Teacher_CourseIsShortName));
            }
            else if (viewKind == typeof(EnVCClassroom))
            {
                lines.Add(cfg.Classroom_SquadIsShortName ? lsn.SquadShortNames : lsn.SquadNames);
                lines.Add(lsn.TeacherNames);
                if (cfg.Classroom_CourseIsShow) lines.Add(CourseText(lsn, cfg, cfg.Classroom_CourseIsShortName));
            }
            else
            {
                lines.Add(lsn.SquadNames);
                lines.Add(lsn.TeacherNames);
            }
            return ExString.Combination(lineSep, lines);
        }

        /// <summary>
        /// The number of lines BuildText gives for one lesson.
        /// </summary>
        public static int GetTextLineNum(Type viewKind, ScheduleViewCfg cfg)
        {
            if (viewKind == typeof(EnVCSquad)) return cfg.Squad_TeacherIsShow ? 2 : 1;
            if (viewKind == typeof(EnVCClassroom)) return cfg.Classroom_CourseIsShow ? 3 : 2;
            return 2;
        }

        private static string CourseText(ViewSquadLesson lsn, ScheduleViewCfg cfg, bool isShortName)
        {
            if (lsn.Value != null && lsn.Value.LessonKind == LessonKind.SelfStudy && !cfg.SelfStudyCourseIsShow)
                return lsn.LessonKind;
            return isShortName ? lsn.CourseShortName : lsn.CourseName;
        }
    }
}
