/*
 * Client contract for teacher records, mirroring the squad manager. A second Query overload also
 * filters by the teacher's main course.
 */
using System.Collections.Generic;
using TorsaRen.Framework.Criterion;

using TorsaRen.Extend;

namespace Evrinia.SimpleVC.Model {
    public interface ITeacherMng_Client {
        KeyText<EnVCTeacher> Add(EnVCTeacher value);
        EnVCTeacher Get(long autoId);

        KeyText<bool> Remove(EnVCTeacher value);
        KeyText<bool> Modify(EnVCTeacher value);
        bool IsExist(EnVCTeacher value);

        IList<EnVCTeacher> Query(string name, EnVCCourse mainCourse);
        IList<EnVCTeacher> Query(string name);

        IList<EnVCTeacher> ListTeacher ();
    }
}
