/*
 * Turns the members of a rule group into view entities. The group's EntityTypeName picks one of
 * five kinds: squad, course, teacher, classroom or squad lesson. GetViewMembers loads the stored
 * member ids and resolves each through the base-data or lesson provider. SelectViewMembers opens a
 * selection dialog seeded with the current members and converts what comes back. Both read their
 * providers from WinFmApp.BizLogic.
 */
namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    using System.Collections.Generic;
    using Evrinia.SimpleVC.Drawing;
    using Evrinia.SimpleVC.Model;
    using System.Windows.Forms;

    public static class GroupMngCommon
    {
        public static IList<IViewEntity> GetViewMembers(EnVCRuleGroup group)
        {
            List<IViewEntity> list = new List<IViewEntity>();
            // Member records are resolved below by MemberId, one lookup per member.
            IEnumerable<EnVCRuleGroupMember> members = WinFmApp.BizLogic.ScheduleDesign.RuleGroupMng.GetMembers(group);
            IDataProviderBaseData baseData = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
            IDataProviderLesson lessonProvider = WinFmApp.BizLogic.ScheduleDesign.LessonMng.LessonProvider;

            // A member whose id no longer resolves (TryGet returns null) is skipped silently, so
            // the result can be shorter than members. A group whose EntityTypeName matches none of
            // the five branches gives an empty list, not null.
            foreach (var item in members)
            {
                // The comparison uses the short class Name without its namespace, so
                // EntityTypeName must hold exactly a value like "EnVCSquad" for any branch to
                // match.
                if (group.EntityTypeName == typeof(EnVCSquad).Name)
                {
                    var squad = baseData.TryGetSquad(item.MemberId);
                    if (squad != null)
                    {
                        list.Add(ViewEntityBuilder.GetViewEntity(baseData, squad));
                    }
                }
                else if (group.EntityTypeName == typeof(EnVCCourse).Name)
                {
                    var course = baseData.TryGetCourse(item.MemberId);
                    if (course != null)
                    {
                        list.Add(ViewEntityBuilder.GetViewEntity(baseData, course));
                    }
                }
                else if (group.EntityTypeName == typeof(EnVCTeacher).Name)
                {
                    var teacher = baseData.TryGetTeacher(item.MemberId);
                    if (teacher != null)
                    {
                        list.Add(ViewEntityBuilder.GetViewEntity(baseData, teacher));
                    }
                }
                else if (group.EntityTypeName == typeof(EnVCClassroom).Name)
                {
                    var classroom = baseData.TryGetClassroom(item.MemberId);
                    if (classroom != null)
                    {
                        list.Add(ViewEntityBuilder.GetViewEntity(baseData, classroom));
                    }
                }
                else if (group.EntityTypeName == typeof(EnVCSquadLesson).Name)
                {
                    // Squad lessons are looked up in the lesson provider rather than the base-data
                    // provider, yet the view entity is still built with baseData.
                    var lesson = lessonProvider.TryGetSquadLesson(item.MemberId);
                    if (lesson != null)
                    {
                        list.Add(ViewEntityBuilder.GetViewEntity(baseData, lesson));
                    }
                }
            }
            return list;
        }


        /// <summary>
        /// oldValues may be null, meaning nothing is preselected. A null return means the chooser
        /// gave null, the dialog was not confirmed, or the type is unsupported. An empty list is a
        /// valid selection, which callers must tell apart from null.
        /// </summary>
        public static IList<IViewEntity> SelectViewMembers(EnVCRuleGroup group, IList<IViewEntity> oldValues)
        {

            IDataProviderBaseData baseData = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
            List<IViewEntity> list = new List<IViewEntity>();
            if (group.EntityTypeName == typeof(EnVCSquad).Name)
            {
                List<EnVCSquad> oldSquads = new List<EnVCSquad>();
                if (oldValues != null)
                {
                    foreach (var item in oldValues)
                    {
                        // These are id-only stubs: every field except AutoId is left at its
                        // default, so AutoId is all the selector receives about the current
                        // members.
                        oldSquads.Add(new EnVCSquad() { AutoId = item.SourceEntity.AutoId });
                    }
                }
                // A null from the selector ends the whole method with null, before anything is
                // added to list.
                IList<EnVCSquad> squads = BaseDataSelect.BaseDataSelectCommon.SelectSquads("选择组成员", oldSquads);
                if (squads == null)
                {
                    return null;
                }
                foreach (var item in squads)
                {
                    list.Add(ViewEntityBuilder.GetViewEntity(baseData, item));
                }
            }
            else if (group.EntityTypeName == typeof(EnVCCourse).Name)
            {
                List<EnVCCourse> oldCourses = new List<EnVCCourse>();
                if (oldValues != null)
                {
                    foreach (var item in oldValues)
                    {
                        // Same id-only stub scheme as for squads.
                        oldCourses.Add(new EnVCCourse() { AutoId = item.SourceEntity.AutoId });
                    }
                }
                // Unlike the squad selector, this call also passes false as a third argument.
                IList<EnVCCourse> courses = BaseDataSelect.BaseDataSelectCommon.SelectCourses("选择组成员", oldCourses, false);
                if (courses == null)
                {
                    return null;
                }
                foreach (var item in courses)
                {
                    list.Add(ViewEntityBuilder.GetViewEntity(baseData, item));
                }
            }
            else if (group.EntityTypeName == typeof(EnVCTeacher).Name)
            {
                List<EnVCTeacher> oldTeachers = new List<EnVCTeacher>();
                if (oldValues != null)
                {
                    foreach (var item in oldValues)
                    {
                        oldTeachers.Add(new EnVCTeacher() { AutoId = item.SourceEntity.AutoId });
                    }
                }
                // This selector takes null as its second argument and the preselection third, an
                // argument order different from the other selectors.
                IList<EnVCTeacher> teachers = BaseDataSelect.BaseDataSelectCommon.SelectTeaches("选择组成员", null, oldTeachers);
                if (teachers == null)
                {
                    return null;
                }
                foreach (var item in teachers)
                {
                    list.Add(ViewEntityBuilder.GetViewEntity(baseData, item));
                }
            }
            else if (group.EntityTypeName == typeof(EnVCClassroom).Name)
            {
                List<EnVCClassroom> oldClassrooms = new List<EnVCClassroom>();
                if (oldValues != null)
                {
                    foreach (var item in oldValues)
                    {
                        // Same id-only stub scheme as for the other kinds.
                        oldClassrooms.Add(new EnVCClassroom() { AutoId = item.SourceEntity.AutoId });
                    }
                }
                IList<EnVCClassroom> items = BaseDataSelect.BaseDataSelectCommon.SelectClassroomes("选择组成员", oldClassrooms);
                if (items == null)
                {
                    return null;
                }
                foreach (var item in items)
                {
                    list.Add(ViewEntityBuilder.GetViewEntity(baseData, item));
                }
            }
            else if (group.EntityTypeName == typeof(EnVCSquadLesson).Name)
            {
                using SpecialLsnMultiSltFm fm = new SpecialLsnMultiSltFm();
                // Squad lessons use a dedicated multi-select form instead of a
                // BaseDataSelectCommon helper. The using declaration disposes it when this
                // branch's block ends.
                fm.Text = "选择组成员";
                List<ViewSquadLesson> oldLessons = new List<ViewSquadLesson>();
                if (oldValues != null)
                {
                    foreach (var item in oldValues)
                    {
                        // Here the full source entity is wrapped, not an id stub. If a
                        // SourceEntity is not an EnVCSquadLesson, the as cast hands null to the
                        // ViewSquadLesson constructor.
                        oldLessons.Add(new ViewSquadLesson(baseData, item.SourceEntity as EnVCSquadLesson));
                    }
                }
                // Values is seeded before ShowDialog and read back afterwards, so the same
                // property carries the preselection in and the user's choice out.
                fm.Values = oldLessons;
                if (fm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    foreach (var item in fm.Values)
                    {
                        list.Add(ViewEntityBuilder.GetViewEntity(baseData, item));
                    }

                }
                else
                {
                    // Any result other than OK, such as closing or cancelling, yields null.
                    return null;
                }
            }
            else
            {
                // An unsupported EntityTypeName returns null here, whereas GetViewMembers returns
                // an empty list for the same case.
                return null;
            }
            return list;
        }
    }
}
