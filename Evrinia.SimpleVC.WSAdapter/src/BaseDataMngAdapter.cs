/*
 * Groups the five base-data adapters behind one object. The constructor hands the same
 * WSAdapterImpl to each adapter, so all of them work through that one module. Callers reach
 * grades, teachers, classes, courses and classrooms only through these properties.
 */
namespace Evrinia.SimpleVC.WSAdapter
{
    /// <summary>
    /// The adapters of the base data: grades, classes, courses, teachers and classrooms.
    /// </summary>
    public class BaseDataMngAdapter
    {
        /// <summary>
        /// Being internal, only this assembly can build it. Each adapter is made once here, and the
        /// private setters keep it fixed afterwards.
        /// </summary>
        internal BaseDataMngAdapter(WSAdapterImpl thisModule)
        {
            this.GradeMng = new GradeMngAdapter(thisModule);
            this.TeacherMng = new TeacherMngAdapter(thisModule);
            this.SquadMng = new SquadMngAdapter(thisModule);
            this.CourseMng = new CourseMngAdapter(thisModule);
            this.ClassroomMng = new ClassroomMngAdapter(thisModule);
        }

        public GradeMngAdapter GradeMng { get; private set; }

        public TeacherMngAdapter TeacherMng { get; private set; }

        public SquadMngAdapter SquadMng { get; private set; }

        public CourseMngAdapter CourseMng { get; private set; }

        public ClassroomMngAdapter ClassroomMng { get; private set; }
    }
}
