// The data types, delegates and EventArgs of the LessonMngSvc proxy.
namespace Evrinia.SimpleVC.WSAdapter.LessonMngRef
{
    using System.Xml.Serialization;

    /// <summary>
    /// Sent as the member name text, so Normal and SelfStudy must match the service's enumeration.
    /// Renaming a member changes what goes on the wire, and a name in a reply that matches no
    /// member makes deserialization throw.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum LessonKind
    {
        /// <summary>
        /// Value 0, so a new EnVCSquadLesson carries Normal until LessonKind is set.
        /// </summary>
        Normal,
        SelfStudy
    }

    /// <summary>
    /// Same fields as GradeMngRef.EnVCGrade but a distinct type; SetGradeFixedLesson takes this
    /// one, so a grade from the grade proxy has to be converted first.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class EnVCGrade
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public string Name { get; set; }
        public string Sequence { get; set; }
    }

    /// <summary>
    /// Row type of SetGradeLesson in both directions: the request array, and the Key of its reply,
    /// where the rows come back as the service stored them.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class EnVCGradeLesson
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public long GradeId { get; set; }
        public long CourseId { get; set; }
        public int LessonActCount { get; set; }
        public int DblLessonActCount { get; set; }
    }

    /// <summary>
    /// Class lesson row with fixed slots instead of lists: six class ids, four teacher ids and four
    /// classroom ids, each its own element. One row can therefore name at most six classes, four
    /// teachers and four classrooms.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class EnVCSquadLesson
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public long GradeLessonId { get; set; }
        public LessonKind LessonKind { get; set; }
        public long CourseId { get; set; }
        public int LessonActCount { get; set; }
        public int DblLessonActCount { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// A slot left unset is sent as 0, since long defaults to 0 and value-type elements are
        /// always written.
        /// </summary>
        public long Squad1Id { get; set; }
        public long Squad2Id { get; set; }
        public long Squad3Id { get; set; }
        public long Squad4Id { get; set; }
        public long Squad5Id { get; set; }
        public long Squad6Id { get; set; }
        public long Teacher1Id { get; set; }
        public long Teacher2Id { get; set; }
        public long Teacher3Id { get; set; }
        public long Teacher4Id { get; set; }
        public long Classroom1Id { get; set; }
        public long Classroom2Id { get; set; }
        public long Classroom3Id { get; set; }
        public long Classroom4Id { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class EnVCGradeFixedLsnAct
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public long GradeLessonId { get; set; }
        public bool IsDblLessonAct { get; set; }
        public int TimeValue { get; set; }
    }

    /// <summary>
    /// Single and double acts share this type, and IsDblLessonAct tells them apart. Several act
    /// calls send it as an array, including TimeAppointed_CommonLesson and
    /// ModifyLessonActStateAndTime.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class EnVCLessonAct
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public long SquadLessonId { get; set; }
        public bool IsDblLessonAct { get; set; }
        public int TimeValue { get; set; }
        /// <summary>
        /// Independent flags; a bool element missing from a reply leaves the property at false.
        /// </summary>
        public bool IsInSchedule { get; set; }
        public bool IsFixed { get; set; }
        public bool IsLocked { get; set; }
    }

    /// <summary>
    /// A bare pair of ids; which entity and which relation they name is decided by the call that
    /// sends it, SetSquadHeadTch being one.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class VcEntityRelation
    {
        public long EntityId { get; set; }
        public long RelationId { get; set; }
    }

    /// <summary>
    /// Reply of every lesson call here that reports only an outcome: Key is the bool and Text the
    /// accompanying string. A null Text is left out of the XML and reads back as null.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfBoolean
    {
        public bool Key { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// Reply of AddSpecialLsn; Key is a whole EnVCSquadLesson, and it is null when the reply has no
    /// Key element.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfEnVCSquadLesson
    {
        public EnVCSquadLesson Key { get; set; }
        public string Text { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfListOfEnVCGradeLesson
    {
        /// <summary>
        /// XmlSerializer needs an array here, and the adapter turns it into
        /// IList&lt;Model.EnVCGradeLesson&gt;. An absent Key element leaves it null, while a
        /// present but empty one gives an empty array.
        /// </summary>
        public EnVCGradeLesson[] Key { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// The same list reply for class lessons, returned by SetSpecialLsn.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfListOfEnVCSquadLesson
    {
        public EnVCSquadLesson[] Key { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// Signature of a handler for the asynchronous completion of AddSpecialLsn; the reply is read
    /// from e.Result.
    /// </summary>
    public delegate void AddSpecialLsnCompletedEventHandler(object sender, AddSpecialLsnCompletedEventArgs e);

    public partial class AddSpecialLsnCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        /// <summary>
        /// Return values of the finished call; element 0 is the method's return value, the same
        /// slot the synchronous path reads.
        /// </summary>
        private object[] results;

        /// <summary>
        /// Internal, so only this assembly creates it; the base class keeps the error, the
        /// cancelled flag and the caller's state object.
        /// </summary>
        internal AddSpecialLsnCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public KeyTextOfEnVCSquadLesson Result
        {
            get
            {
                // Throws a TargetInvocationException wrapping Error if the call failed, or an
                // InvalidOperationException if it was cancelled, so results is indexed only after
                // a success.
                this.RaiseExceptionIfNecessary();
                // The cast fixes the reply type; AddSpecialLsn is the only completion here whose
                // reply is a single lesson.
                return (KeyTextOfEnVCSquadLesson)this.results[0];
            }
        }
    }

    /// <summary>
    /// ModifySpecialLsn completion, same pattern; the reply is the boolean KeyText, so Result.Key
    /// is the outcome.
    /// </summary>
    public delegate void ModifySpecialLsnCompletedEventHandler(object sender, ModifySpecialLsnCompletedEventArgs e);

    public partial class ModifySpecialLsnCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal ModifySpecialLsnCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public KeyTextOfBoolean Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (KeyTextOfBoolean)this.results[0];
            }
        }
    }

    /// <summary>
    /// DeleteSpecialLsn completion; like ModifySpecialLsn, its reply is a KeyTextOfBoolean.
    /// </summary>
    public delegate void DeleteSpecialLsnCompletedEventHandler(object sender, DeleteSpecialLsnCompletedEventArgs e);

    public partial class DeleteSpecialLsnCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal DeleteSpecialLsnCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public KeyTextOfBoolean Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (KeyTextOfBoolean)this.results[0];
            }
        }
    }

    /// <summary>
    /// SetGradeFixedLesson completion; only a bool and a text come back, no stored rows.
    /// </summary>
    public delegate void SetGradeFixedLessonCompletedEventHandler(object sender, SetGradeFixedLessonCompletedEventArgs e);

    public partial class SetGradeFixedLessonCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal SetGradeFixedLessonCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public KeyTextOfBoolean Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (KeyTextOfBoolean)this.results[0];
            }
        }
    }

    /// <summary>
    /// TimeAppointed_CommonLesson completion; a bool reply, so the fixed acts themselves are not
    /// returned.
    /// </summary>
    public delegate void TimeAppointed_CommonLessonCompletedEventHandler(object sender, TimeAppointed_CommonLessonCompletedEventArgs e);

    public partial class TimeAppointed_CommonLessonCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal TimeAppointed_CommonLessonCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public KeyTextOfBoolean Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (KeyTextOfBoolean)this.results[0];
            }
        }
    }

    /// <summary>
    /// AppointLessonTeacher completion; the reply carries no lesson rows, only a bool and a text.
    /// </summary>
    public delegate void AppointLessonTeacherCompletedEventHandler(object sender, AppointLessonTeacherCompletedEventArgs e);

    public partial class AppointLessonTeacherCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal AppointLessonTeacherCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public KeyTextOfBoolean Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (KeyTextOfBoolean)this.results[0];
            }
        }
    }

    /// <summary>
    /// AppointLessonClassroom completion, shaped exactly like the teacher one above.
    /// </summary>
    public delegate void AppointLessonClassroomCompletedEventHandler(object sender, AppointLessonClassroomCompletedEventArgs e);

    public partial class AppointLessonClassroomCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal AppointLessonClassroomCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public KeyTextOfBoolean Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (KeyTextOfBoolean)this.results[0];
            }
        }
    }

    /// <summary>
    /// ModifyLessonActStateAndTime completion; the whole act array gets one outcome, not one per
    /// act.
    /// </summary>
    public delegate void ModifyLessonActStateAndTimeCompletedEventHandler(object sender, ModifyLessonActStateAndTimeCompletedEventArgs e);

    public partial class ModifyLessonActStateAndTimeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal ModifyLessonActStateAndTimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public KeyTextOfBoolean Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (KeyTextOfBoolean)this.results[0];
            }
        }
    }

    /// <summary>
    /// Completion of the _GZip variant; packing the request does not change the reply, which is the
    /// same KeyTextOfBoolean as the plain call's.
    /// </summary>
    public delegate void ModifyLessonActStateAndTime_GZipCompletedEventHandler(object sender, ModifyLessonActStateAndTime_GZipCompletedEventArgs e);

    public partial class ModifyLessonActStateAndTime_GZipCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal ModifyLessonActStateAndTime_GZipCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public KeyTextOfBoolean Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (KeyTextOfBoolean)this.results[0];
            }
        }
    }

    /// <summary>
    /// SetSquadHeadTch completion; one bool outcome for the whole relation array.
    /// </summary>
    public delegate void SetSquadHeadTchCompletedEventHandler(object sender, SetSquadHeadTchCompletedEventArgs e);

    public partial class SetSquadHeadTchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal SetSquadHeadTchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public KeyTextOfBoolean Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (KeyTextOfBoolean)this.results[0];
            }
        }
    }

    /// <summary>
    /// SetGradeLesson completion; unlike the calls above, its reply carries rows in the list
    /// KeyText.
    /// </summary>
    public delegate void SetGradeLessonCompletedEventHandler(object sender, SetGradeLessonCompletedEventArgs e);

    public partial class SetGradeLessonCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal SetGradeLessonCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public KeyTextOfListOfEnVCGradeLesson Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                // Result.Key is null when the reply has no Key element; Text is read separately.
                return (KeyTextOfListOfEnVCGradeLesson)this.results[0];
            }
        }
    }

    /// <summary>
    /// SetSpecialLsn completion; its reply is the list of class lessons.
    /// </summary>
    public delegate void SetSpecialLsnCompletedEventHandler(object sender, SetSpecialLsnCompletedEventArgs e);

    public partial class SetSpecialLsnCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal SetSpecialLsnCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public KeyTextOfListOfEnVCSquadLesson Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (KeyTextOfListOfEnVCSquadLesson)this.results[0];
            }
        }
    }
}
