using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    /// <summary>
    /// 场地课表 (view only): a special classroom's lessons, or how many lessons another room holds.
    /// </summary>
    public class ClassroomScheduleViewFm : EntityScheduleViewFm
    {
        public ClassroomScheduleViewFm()
        {
            Name = "ClassroomScheduleViewFm";
        }

        public EnVCClassroom Classroom
        {
            get { return Entity as EnVCClassroom; }
            set
            {
                Entity = value;
                IsProfessionalClassroom = value.TheType == ClassroomType.Special;
            }
        }
    }
}
