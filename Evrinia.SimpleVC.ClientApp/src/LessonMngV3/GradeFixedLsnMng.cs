/*
 * Caches, per grade, the fixed-time lesson acts being edited, and saves only grades whose edits
 * differ. GetGradeFixedLesson expands each grade lesson into acts, fills their times from stored
 * fixed records, and keeps an untouched list beside a cloned editing list that callers change in
 * place. IsChanged compares the two lists by Time. Save writes changed grades through LessonMng
 * and drops saved ones from the cache so they reload on next request.
 */
using System;
using System.Collections.Generic;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3 {
    /// <summary>
    /// 年级的固定课时的管理器
    /// </summary>
    public class GradeFixedLsnMng {
        /// <summary>
        /// An entry exists from the grade's first request until it is saved.
        /// </summary>
        private IDictionary<EnVCGrade, GradeLessonFixedItem> Data;
        public GradeFixedLsnMng() {
            Data = new Dictionary<EnVCGrade, GradeLessonFixedItem>();
        }

        class GradeLessonFixedItem {
            public EnVCGrade Grade { get; set; }
            public IList<EnVCGradeFixedLsnAct> ActList { get; set; }
            public IList<EnVCGradeFixedLsnAct> ActListInEditing { get; set; }

            /// <summary>
            /// Pairs items by index, relying on both lists having the same length and order, which
            /// holds because the editing list is built from clones of ActList.
            /// </summary>
            public bool IsChanged {
                get {
                    for (int i = 0; i < ActList.Count; i++) {
                        if (ActListInEditing[i].Time != ActList[i].Time) return true;
                    }
                    return false;
                }
            }
        }

        public IList<EnVCGradeFixedLsnAct> GetGradeFixedLesson(EnVCGrade grade) {
            if (grade == null) return new List<EnVCGradeFixedLsnAct>();
            GradeLessonFixedItem item;
            // A cached grade returns the same editing list instance, so a caller's edits persist
            // until Save.
            if (Data.TryGetValue(grade, out item)) return item.ActListInEditing;

            var gradeLsnList = WinFmApp.BizLogic.ScheduleDesign.LessonMng.GetGradeLesson(grade);
            IList<EnVCGradeFixedLsnAct> fixedLsnAct = WinFmApp.BizLogic.ScheduleDesign.LessonMng.GetGradeFixedLesson(grade);
            item = new GradeLessonFixedItem { ActList = new List<EnVCGradeFixedLsnAct>(),
                ActListInEditing = new List<EnVCGradeFixedLsnAct>()
            };

            foreach (var gradeLsn in gradeLsnList) {
                // The first DblLessonActCount*2 periods become double acts that advance i by two,
                // the rest single acts; e.g. LessonActCount 5 with DblLessonActCount 1 gives i = 0
                // (double), then 2, 3, 4 (single), so one double and three single acts.
                for (int i = 0; i < gradeLsn.LessonActCount; ) {
                    var act = new EnVCGradeFixedLsnAct { GradeLessonId = gradeLsn.AutoId,
                        IsDblLessonAct = i < gradeLsn.DblLessonActCount * 2
                    };
                    i += act.IsDblLessonAct ? 2 : 1;

                    // Each act takes the first remaining fixed record with the same grade lesson
                    // and double flag; removing it below makes the next act of that kind take the
                    // next record. Without a match the time is left unset.
                    var index = fixedLsnAct.IndexOf(x => x.GradeLessonId == gradeLsn.AutoId && x.IsDblLessonAct == act.IsDblLessonAct);

                    if (index >= 0) {
                        act.TimeValue = fixedLsnAct[index].Time.Int32Value;
                        fixedLsnAct.RemoveAt(index);
                    }

                    item.ActList.Add(act);
                }
            }

            // Clones keep ActList independent of edits so IsChanged can detect them.
            foreach (var a in item.ActList) item.ActListInEditing.Add(a.Clone());
            Data.Add(grade, item);
            return item.ActListInEditing;
        }

        public IList<ViewEntityCommon> ConvertToView(IList<EnVCGradeFixedLsnAct> values) {
            IList<EnVCGradeLesson> gradeLsnList = WinFmApp.BizLogic.ScheduleDesign.LessonMng.ListGradeLesson();
            var dic = gradeLsnList.ToDictionary(x => x.AutoId);

            List<ViewEntityCommon> list = new List<ViewEntityCommon>();
            foreach (var act in values) {
                // Course details come through the grade lesson's CourseId; double acts get the
                // "连堂" type text, single acts none.
                EnVCGradeLesson gradeLsn = dic[act.GradeLessonId];
                EnVCCourse course = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider.TryGetCourse(gradeLsn.CourseId);
                list.Add(new ViewEntityCommon {
                    TheTypeText = act.IsDblLessonAct ? "连堂" : null,
                    Name = course.Name, ShortName = course.ShortName, Sequence = course.Sequence, SourceEntity = act
                });
            }
            return list;
        }

        public bool IsChanged {
            get {
                foreach (var item in Data.Values) if (item.IsChanged) return true;
                return false;
            }
        }

        /// <summary>
        /// Key:是否成功,Text:错误信息. Saves each changed grade up to the first failure; the saved
        /// grades are reloaded on their next use, the others keep their edits.
        /// </summary>
        /// <returns></returns>
        public KeyText<bool> Save() {
            // Saved grades are removed after the loop because a Dictionary cannot be modified
            // while it is enumerated.
            List<EnVCGrade> delList = new List<EnVCGrade>();
            // Starts as success, so a call with no changed grade returns true.
            var result = new KeyText<bool>(true);
            foreach (var kv in Data) {
                if (kv.Value.IsChanged) {
                    result = WinFmApp.BizLogic.ScheduleDesign.LessonMng.SetGradeFixedLesson(kv.Key, kv.Value.ActListInEditing);
                    if(result.Key) delList.Add(kv.Key);
                    else break;
                }
                
            }

            foreach (var item in delList) Data.Remove(item);
            return result;
        }
    }
}
