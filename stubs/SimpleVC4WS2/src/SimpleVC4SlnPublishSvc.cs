// Stand-in for the product's server (SimpleVC4WS2): SimpleVC4SlnPublishSvc.asmx, a solution's timetables
// as published on the web.
using System;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace SimpleVC4WS2
{
    public class SimpleVC4SlnPublishSvc : SvcBase
    {
        /// <summary>
        /// A preview URL of the session user's solution on this server: WebPublish.aspx with a temporary key.
        /// </summary>
        public string BuileWebPublishTempKey(long solutionId)
        {
            GetSln(solutionId);
            string tempKey = Guid.NewGuid().ToString("N");
            Server.TempKeys[tempKey] = solutionId;
            return Server.BaseUrl + "WebPublish.aspx?solutionId=" + solutionId + "&tempKey=" + tempKey;
        }

        /// <summary>
        /// Needs no login: the packet (ExGZip of DataContainerSln_Publish) for a temporary key of the
        /// solution, or for a published solution and its publish key; else the reason and no packet.
        /// </summary>
        public KeyValue<VcWebPublishResultKind, byte[]> GetSolutionDataStream_Publish(long solutionId, string publishKey, string tempKey, bool isRefreshBuf)
        {
            KeyValue<VcWebPublishResultKind, DataContainerSln_Publish> data = GetPublishData(solutionId, publishKey, tempKey);
            return new KeyValue<VcWebPublishResultKind, byte[]>(data.Key, data.Value == null ? null : ExGZip.SerializeObject(data.Value));
        }

        internal KeyValue<VcWebPublishResultKind, DataContainerSln_Publish> GetPublishData(long solutionId, string publishKey, string tempKey)
        {
            DataContainerSln d = Data.Solutions.Find(x => x.Solution.AutoId == solutionId);
            long id;
            VcWebPublishResultKind kind;
            if (d == null) kind = VcWebPublishResultKind.SolutionIdIsDisable;
            else if (!string.IsNullOrEmpty(tempKey))
                kind = Server.TempKeys.TryGetValue(tempKey, out id) && id == solutionId ? VcWebPublishResultKind.IsEnabled : VcWebPublishResultKind.TempKeyIsDisable;
            else if (!d.Solution.IsPublished) kind = VcWebPublishResultKind.SolutionIsInternal;
            else kind = publishKey == d.Solution.PublishKey ? VcWebPublishResultKind.IsEnabled : VcWebPublishResultKind.PublishKeyIsDisable;
            if (kind != VcWebPublishResultKind.IsEnabled) return new KeyValue<VcWebPublishResultKind, DataContainerSln_Publish>(kind);
            return new KeyValue<VcWebPublishResultKind, DataContainerSln_Publish>(kind, new DataContainerSln_Publish
            {
                Solution = d.Solution,
                Grades = d.Grades,
                Squads = d.Squads,
                Courses = d.Courses,
                Teachers = d.Teachers,
                Classrooms = d.Classrooms,
                SquadLessons = d.SquadLessons,
                LessonActs = d.LessonActs,
                HeadTeachers = d.HeadTeachers
            });
        }
    }
}
