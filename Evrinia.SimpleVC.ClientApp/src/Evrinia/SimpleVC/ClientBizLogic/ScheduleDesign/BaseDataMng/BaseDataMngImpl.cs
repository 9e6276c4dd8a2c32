/*
 * Keeps the open solution's base data: grades, classes, courses, teachers and classrooms, each
 * handled by one manager that derives from EntityMng<T>. Reads go to Design.Cache through
 * IDataProviderBaseData. Every Add, Modify or Remove goes through Design.Write, which calls the
 * server adapter and then reloads the cache, even if the call throws. The cache is refilled in
 * place, so lists read after a write show the server's state. Name search and the duplicate check
 * are plain scans over the cached list.
 */
using System;
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.WSAdapter;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientBizLogic.ScheduleDesign.BaseDataMng
{
    /// <summary>
    /// The open solution's base data: reads from the cache, writes through the server, after which
    /// the cache is reloaded so that every form sees the change.
    /// </summary>
    public class BaseDataMngImpl : IBaseDataMng_Client
    {
        /// <summary>
        /// Each manager gets this object and reaches Design, the cache and the adapter through it
        /// on every call. They are built before any solution is open; Design.Cache stays null until
        /// the first OpenSolution.
        /// </summary>
        public BaseDataMngImpl(ScheduleDesignImpl design)
        {
            Design = design;
            GradeMng = new GradeMng(this);
            SquadMng = new SquadMng(this);
            CourseMng = new CourseMng(this);
            TeacherMng = new TeacherMng(this);
            ClassroomMng = new ClassroomMng(this);
        }

        internal ScheduleDesignImpl Design { get; private set; }

        /// <summary>
        /// Read from Design.Adapter on each use rather than stored, so it always follows the
        /// owner's adapter.
        /// </summary>
        internal BaseDataMngAdapter Adapter { get { return Design.Adapter.BaseData; } }

        /// <summary>
        /// Reload calls Load on this same cache object, so a reference taken from here stays
        /// current after writes.
        /// </summary>
        public IDataProviderBaseData BaseDataProvider { get { return Design.Cache; } }

        public IGradeMng_Client GradeMng { get; private set; }

        public ISquadMng_Client SquadMng { get; private set; }

        public ICourseMng_Client CourseMng { get; private set; }

        public ITeacherMng_Client TeacherMng { get; private set; }

        public IClassroomMng_Client ClassroomMng { get; private set; }
    }

    /// <summary>
    /// What the five managers share: Query matches part of the name ("" gives all), IsExist looks for
    /// another row of the solution with the same name.
    /// </summary>
    public abstract class EntityMng<T> where T : class, ISlnEntity, IViewEntity
    {
        /// <summary>
        /// Shared owner that gives access to the cache for reads and to Design.Write and the
        /// adapter for writes.
        /// </summary>
        protected readonly BaseDataMngImpl Owner;

        protected EntityMng(BaseDataMngImpl owner)
        {
            Owner = owner;
        }

        protected IDataProviderBaseData Provider { get { return Owner.BaseDataProvider; } }

        /// <summary>
        /// Each subclass returns the cached list for its entity kind. It is called anew on every
        /// query, so results follow the latest reload.
        /// </summary>
        protected abstract IList<T> All();

        /// <summary>
        /// Compares trimmed names with ordinal, case-sensitive equality. It skips any row with the
        /// same AutoId, so saving a row under its own name is not a clash. Example: editing AutoId
        /// 5 named "Grade 1 " against a cached AutoId 5 "Grade 1" gives false; a cached AutoId 3 "
        /// Grade 1" gives true.
        /// </summary>
        public bool IsExist(T value)
        {
            string name = value.Name.SafeTrim();
            foreach (T item in All())
            {
                if (item.AutoId != value.AutoId && item.Name.SafeTrim() == name) return true;
            }
            return false;
        }

        /// <summary>
        /// The search text is trimmed; a null, empty or blank name returns every row. The match is
        /// an ordinal, case-sensitive substring test, and a null item name counts as empty.
        /// Example: "  math " becomes "math", which matches "math A" but not "Math".
        /// </summary>
        public IList<T> Query(string name)
        {
            string text = name.SafeTrim();
            List<T> list = new List<T>();
            foreach (T item in All())
            {
                if (string.IsNullOrEmpty(text) || (item.Name ?? string.Empty).Contains(text)) list.Add(item);
            }
            return list;
        }
    }

    public class GradeMng : EntityMng<EnVCGrade>, IGradeMng_Client
    {
        public GradeMng(BaseDataMngImpl owner) : base(owner) { }

        /// <summary>
        /// Grades as the cache lists them; ListGrade and Query both read through this.
        /// </summary>
        protected override IList<EnVCGrade> All() { return Provider.ListGrade(); }

        public IList<EnVCGrade> ListGrade() { return All(); }

        public EnVCGrade Get(long autoId) { return Provider.TryGetGrade(autoId); }

        /// <summary>
        /// The adapter's KeyText, with the created grade, is returned after the cache reload has
        /// run.
        /// </summary>
        public KeyText<EnVCGrade> Add(EnVCGrade value) { return Owner.Design.Write(() => Owner.Adapter.GradeMng.Add(value)); }

        public KeyText<bool> Modify(EnVCGrade value) { return Owner.Design.Write(() => Owner.Adapter.GradeMng.Modify(value)); }

        /// <summary>
        /// The server removes the grade's classes with it.
        /// </summary>
        public KeyText<bool> Remove(EnVCGrade value) { return Owner.Design.Write(() => Owner.Adapter.GradeMng.Remove(value)); }
    }

    public class SquadMng : EntityMng<EnVCSquad>, ISquadMng_Client
    {
        public SquadMng(BaseDataMngImpl owner) : base(owner) { }

        protected override IList<EnVCSquad> All() { return Provider.ListSquad(); }

        public IList<EnVCSquad> ListSquad() { return All(); }

        public EnVCSquad Get(long autoId) { return Provider.TryGetSquad(autoId); }

        public KeyText<EnVCSquad> Add(EnVCSquad value) { return Owner.Design.Write(() => Owner.Adapter.SquadMng.Add(value)); }

        public KeyText<bool> Modify(EnVCSquad value) { return Owner.Design.Write(() => Owner.Adapter.SquadMng.Modify(value)); }

        public KeyText<bool> Remove(EnVCSquad value) { return Owner.Design.Write(() => Owner.Adapter.SquadMng.Remove(value)); }
    }

    public class CourseMng : EntityMng<EnVCCourse>, ICourseMng_Client
    {
        public CourseMng(BaseDataMngImpl owner) : base(owner) { }

        protected override IList<EnVCCourse> All() { return Provider.ListCourse(); }

        public IList<EnVCCourse> ListCourse() { return All(); }

        public EnVCCourse Get(long autoId) { return Provider.TryGetCourse(autoId); }

        public KeyText<EnVCCourse> Add(EnVCCourse value) { return Owner.Design.Write(() => Owner.Adapter.CourseMng.Add(value)); }

        public KeyText<bool> Modify(EnVCCourse value) { return Owner.Design.Write(() => Owner.Adapter.CourseMng.Modify(value)); }

        public KeyText<bool> Remove(EnVCCourse value) { return Owner.Design.Write(() => Owner.Adapter.CourseMng.Remove(value)); }
    }

    public class TeacherMng : EntityMng<EnVCTeacher>, ITeacherMng_Client
    {
        public TeacherMng(BaseDataMngImpl owner) : base(owner) { }

        protected override IList<EnVCTeacher> All() { return Provider.ListTeacher(); }

        public IList<EnVCTeacher> ListTeacher() { return All(); }

        public EnVCTeacher Get(long autoId) { return Provider.TryGetTeacher(autoId); }

        /// <summary>
        /// Teachers by name whose main course is the course given (any, when null).
        /// </summary>
        public IList<EnVCTeacher> Query(string name, EnVCCourse mainCourse)
        {
            // Filters by name first, then keeps teachers whose MainCourse text equals the course's
            // name, both trimmed. Example: a teacher with MainCourse "Physics " matches a course
            // named "Physics"; one with "physics" does not.
            IList<EnVCTeacher> list = Query(name);
            if (mainCourse == null) return list;
            return new List<EnVCTeacher>(SGLinq.Where(list, x => x.MainCourse.SafeTrim() == mainCourse.Name.SafeTrim()));
        }

        /// <summary>
        /// Teacher writes work like the other managers: server call, then cache reload.
        /// </summary>
        public KeyText<EnVCTeacher> Add(EnVCTeacher value) { return Owner.Design.Write(() => Owner.Adapter.TeacherMng.Add(value)); }

        public KeyText<bool> Modify(EnVCTeacher value) { return Owner.Design.Write(() => Owner.Adapter.TeacherMng.Modify(value)); }

        public KeyText<bool> Remove(EnVCTeacher value) { return Owner.Design.Write(() => Owner.Adapter.TeacherMng.Remove(value)); }
    }

    public class ClassroomMng : EntityMng<EnVCClassroom>, IClassroomMng_Client
    {
        public ClassroomMng(BaseDataMngImpl owner) : base(owner) { }

        /// <summary>
        /// Classrooms as the cache lists them; ListClassroom and the inherited Query and IsExist
        /// read through this.
        /// </summary>
        protected override IList<EnVCClassroom> All() { return Provider.ListClassroom(); }

        public IList<EnVCClassroom> ListClassroom() { return All(); }

        public EnVCClassroom Get(long autoId) { return Provider.TryGetClassroom(autoId); }

        public KeyText<EnVCClassroom> Add(EnVCClassroom value) { return Owner.Design.Write(() => Owner.Adapter.ClassroomMng.Add(value)); }

        public KeyText<bool> Modify(EnVCClassroom value) { return Owner.Design.Write(() => Owner.Adapter.ClassroomMng.Modify(value)); }

        public KeyText<bool> Remove(EnVCClassroom value) { return Owner.Design.Write(() => Owner.Adapter.ClassroomMng.Remove(value)); }
    }
}
