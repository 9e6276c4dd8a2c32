using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework.GridBind;

namespace Evrinia.SimpleVC.ClientBizLogic.Cached
{
    /// <summary>
    /// A row of the lock manager: a placed act, its class lesson and its time.
    /// </summary>
    public class ActTime
    {
        public ActTime(IDataProviderBaseData baseData, IDataProviderLesson lesson, EnVCLessonActEgn act)
        {
            Act = act;
            ViewSquadLesson view = new ViewSquadLesson(baseData, lesson.TryGetSquadLesson(act.SquadLessonId));
            SquadNames = view.SquadNames;
            CourseName = view.CourseName;
            TeacherNames = view.TeacherNames;
        }

        public EnVCLessonActEgn Act { get; private set; }

        [GridBindColumn(Title = "班级", Sequence = 10)]
        public string SquadNames { get; private set; }

        [GridBindColumn(Title = "课程", Sequence = 20)]
        public string CourseName { get; private set; }

        [GridBindColumn(Title = "教师", Sequence = 30)]
        public string TeacherNames { get; private set; }

        [GridBindColumn(Title = "时间", Sequence = 40)]
        public string TimeTxt
        {
            get { return Act.Time + (Act.IsDblLessonAct ? " 连堂" : null); }
        }

        /// <summary>
        /// 固定, 锁定 or empty, read from the act at each redraw.
        /// </summary>
        [GridBindColumn(Title = "状态", Sequence = 50)]
        public string StateTxt
        {
            get { return Act.IsFixed ? "固定" : Act.IsLocked ? "锁定" : null; }
        }
    }
}
