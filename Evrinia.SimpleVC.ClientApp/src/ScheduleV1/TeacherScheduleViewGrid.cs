namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    /// <summary>
    /// The floating timetable's grid: a class grid whose cells are told, by IsSquadSchedule, whose
    /// timetable they show.
    /// </summary>
    public class TeacherScheduleViewGrid : SquadScheduleEditGrid
    {
    }
}
