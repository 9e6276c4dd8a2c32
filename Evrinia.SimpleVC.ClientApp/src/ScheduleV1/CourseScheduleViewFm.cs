using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    /// <summary>
    /// 课程课表: how many of the course's lessons each time holds (view only).
    /// </summary>
    public class CourseScheduleViewFm : EntityScheduleViewFm
    {
        public CourseScheduleViewFm()
        {
            Name = "CourseScheduleViewFm";
        }

        public EnVCCourse Course
        {
            get { return Entity as EnVCCourse; }
            set { Entity = value; }
        }
    }
}
