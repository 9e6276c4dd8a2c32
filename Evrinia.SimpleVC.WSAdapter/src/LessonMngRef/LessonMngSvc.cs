namespace Evrinia.SimpleVC.WSAdapter.LessonMngRef {
    using System.Data.SqlTypes;
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LessonMngSvcSoap", Namespace="http://tempuri.org/")]
    public class LessonMngSvc : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback AddSpecialLsnOperationCompleted;

        private System.Threading.SendOrPostCallback ModifySpecialLsnOperationCompleted;

        private System.Threading.SendOrPostCallback DeleteSpecialLsnOperationCompleted;

        private System.Threading.SendOrPostCallback SetGradeFixedLessonOperationCompleted;

        private System.Threading.SendOrPostCallback TimeAppointed_CommonLessonOperationCompleted;

        private System.Threading.SendOrPostCallback AppointLessonTeacherOperationCompleted;

        private System.Threading.SendOrPostCallback AppointLessonClassroomOperationCompleted;

        private System.Threading.SendOrPostCallback ModifyLessonActStateAndTimeOperationCompleted;

        private System.Threading.SendOrPostCallback ModifyLessonActStateAndTime_GZipOperationCompleted;

        private System.Threading.SendOrPostCallback SetSquadHeadTchOperationCompleted;

        private System.Threading.SendOrPostCallback SetGradeLessonOperationCompleted;

        private System.Threading.SendOrPostCallback SetSpecialLsnOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public LessonMngSvc() {
            this.Url = global::Evrinia.SimpleVC.WSAdapter.Properties.Settings.Default.Evrinia_SimpleVC_WSAdapter_LessonMngRef_LessonMngSvc;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        private AddSpecialLsnCompletedEventHandler addSpecialLsnCompletedHandler;

        private ModifySpecialLsnCompletedEventHandler modifySpecialLsnCompletedHandler;

        private DeleteSpecialLsnCompletedEventHandler deleteSpecialLsnCompletedHandler;

        private SetGradeFixedLessonCompletedEventHandler setGradeFixedLessonCompletedHandler;

        private TimeAppointed_CommonLessonCompletedEventHandler timeAppointedCommonLessonCompletedHandler;

        private AppointLessonTeacherCompletedEventHandler appointLessonTeacherCompletedHandler;

        private AppointLessonClassroomCompletedEventHandler appointLessonClassroomCompletedHandler;

        private ModifyLessonActStateAndTimeCompletedEventHandler modifyLessonActStateAndTimeCompletedHandler;

        private ModifyLessonActStateAndTime_GZipCompletedEventHandler modifyLessonActStateAndTimeGZipCompletedHandler;

        private SetSquadHeadTchCompletedEventHandler setSquadHeadTchCompletedHandler;

        private SetGradeLessonCompletedEventHandler setGradeLessonCompletedHandler;

        private SetSpecialLsnCompletedEventHandler setSpecialLsnCompletedHandler;
        
        /// <remarks/>
        public event AddSpecialLsnCompletedEventHandler AddSpecialLsnCompleted {
            add {
                AddSpecialLsnCompletedEventHandler previous;
                AddSpecialLsnCompletedEventHandler current = this.addSpecialLsnCompletedHandler;
                do {
                    previous = current;
                    AddSpecialLsnCompletedEventHandler combined = ((AddSpecialLsnCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.addSpecialLsnCompletedHandler, combined, previous);
                }
                while ((current != previous));
            }
            remove {
                AddSpecialLsnCompletedEventHandler previous;
                AddSpecialLsnCompletedEventHandler current = this.addSpecialLsnCompletedHandler;
                do {
                    previous = current;
                    AddSpecialLsnCompletedEventHandler remaining = ((AddSpecialLsnCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.addSpecialLsnCompletedHandler, remaining, previous);
                }
                while ((current != previous));
            }
        }
        
        /// <remarks/>
        public event ModifySpecialLsnCompletedEventHandler ModifySpecialLsnCompleted {
            add {
                ModifySpecialLsnCompletedEventHandler previous;
                ModifySpecialLsnCompletedEventHandler current = this.modifySpecialLsnCompletedHandler;
                do {
                    previous = current;
                    ModifySpecialLsnCompletedEventHandler combined = ((ModifySpecialLsnCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.modifySpecialLsnCompletedHandler, combined, previous);
                }
                while ((current != previous));
            }
            remove {
                ModifySpecialLsnCompletedEventHandler previous;
                ModifySpecialLsnCompletedEventHandler current = this.modifySpecialLsnCompletedHandler;
                do {
                    previous = current;
                    ModifySpecialLsnCompletedEventHandler remaining = ((ModifySpecialLsnCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.modifySpecialLsnCompletedHandler, remaining, previous);
                }
                while ((current != previous));
            }
        }
        
        /// <remarks/>
        public event DeleteSpecialLsnCompletedEventHandler DeleteSpecialLsnCompleted {
            add {
                DeleteSpecialLsnCompletedEventHandler previous;
                DeleteSpecialLsnCompletedEventHandler current = this.deleteSpecialLsnCompletedHandler;
                do {
                    previous = current;
                    DeleteSpecialLsnCompletedEventHandler combined = ((DeleteSpecialLsnCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.deleteSpecialLsnCompletedHandler, combined, previous);
                }
                while ((current != previous));
            }
            remove {
                DeleteSpecialLsnCompletedEventHandler previous;
                DeleteSpecialLsnCompletedEventHandler current = this.deleteSpecialLsnCompletedHandler;
                do {
                    previous = current;
                    DeleteSpecialLsnCompletedEventHandler remaining = ((DeleteSpecialLsnCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.deleteSpecialLsnCompletedHandler, remaining, previous);
                }
                while ((current != previous));
            }
        }
        
        /// <remarks/>
        public event SetGradeFixedLessonCompletedEventHandler SetGradeFixedLessonCompleted {
            add {
                SetGradeFixedLessonCompletedEventHandler previous;
                SetGradeFixedLessonCompletedEventHandler current = this.setGradeFixedLessonCompletedHandler;
                do {
                    previous = current;
                    SetGradeFixedLessonCompletedEventHandler combined = ((SetGradeFixedLessonCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.setGradeFixedLessonCompletedHandler, combined, previous);
                }
                while ((current != previous));
            }
            remove {
                SetGradeFixedLessonCompletedEventHandler previous;
                SetGradeFixedLessonCompletedEventHandler current = this.setGradeFixedLessonCompletedHandler;
                do {
                    previous = current;
                    SetGradeFixedLessonCompletedEventHandler remaining = ((SetGradeFixedLessonCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.setGradeFixedLessonCompletedHandler, remaining, previous);
                }
                while ((current != previous));
            }
        }
        
        /// <remarks/>
        public event TimeAppointed_CommonLessonCompletedEventHandler TimeAppointed_CommonLessonCompleted {
            add {
                TimeAppointed_CommonLessonCompletedEventHandler previous;
                TimeAppointed_CommonLessonCompletedEventHandler current = this.timeAppointedCommonLessonCompletedHandler;
                do {
                    previous = current;
                    TimeAppointed_CommonLessonCompletedEventHandler combined = ((TimeAppointed_CommonLessonCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.timeAppointedCommonLessonCompletedHandler, combined, previous);
                }
                while ((current != previous));
            }
            remove {
                TimeAppointed_CommonLessonCompletedEventHandler previous;
                TimeAppointed_CommonLessonCompletedEventHandler current = this.timeAppointedCommonLessonCompletedHandler;
                do {
                    previous = current;
                    TimeAppointed_CommonLessonCompletedEventHandler remaining = ((TimeAppointed_CommonLessonCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.timeAppointedCommonLessonCompletedHandler, remaining, previous);
                }
                while ((current != previous));
            }
        }
        
        /// <remarks/>
        public event AppointLessonTeacherCompletedEventHandler AppointLessonTeacherCompleted {
            add {
                AppointLessonTeacherCompletedEventHandler previous;
                AppointLessonTeacherCompletedEventHandler current = this.appointLessonTeacherCompletedHandler;
                do {
                    previous = current;
                    AppointLessonTeacherCompletedEventHandler combined = ((AppointLessonTeacherCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.appointLessonTeacherCompletedHandler, combined, previous);
                }
                while ((current != previous));
            }
            remove {
                AppointLessonTeacherCompletedEventHandler previous;
                AppointLessonTeacherCompletedEventHandler current = this.appointLessonTeacherCompletedHandler;
                do {
                    previous = current;
                    AppointLessonTeacherCompletedEventHandler remaining = ((AppointLessonTeacherCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.appointLessonTeacherCompletedHandler, remaining, previous);
                }
                while ((current != previous));
            }
        }
        
        /// <remarks/>
        public event AppointLessonClassroomCompletedEventHandler AppointLessonClassroomCompleted {
            add {
                AppointLessonClassroomCompletedEventHandler previous;
                AppointLessonClassroomCompletedEventHandler current = this.appointLessonClassroomCompletedHandler;
                do {
                    previous = current;
                    AppointLessonClassroomCompletedEventHandler combined = ((AppointLessonClassroomCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.appointLessonClassroomCompletedHandler, combined, previous);
                }
                while ((current != previous));
            }
            remove {
                AppointLessonClassroomCompletedEventHandler previous;
                AppointLessonClassroomCompletedEventHandler current = this.appointLessonClassroomCompletedHandler;
                do {
                    previous = current;
                    AppointLessonClassroomCompletedEventHandler remaining = ((AppointLessonClassroomCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.appointLessonClassroomCompletedHandler, remaining, previous);
                }
                while ((current != previous));
            }
        }
        
        /// <remarks/>
        public event ModifyLessonActStateAndTimeCompletedEventHandler ModifyLessonActStateAndTimeCompleted {
            add {
                ModifyLessonActStateAndTimeCompletedEventHandler previous;
                ModifyLessonActStateAndTimeCompletedEventHandler current = this.modifyLessonActStateAndTimeCompletedHandler;
                do {
                    previous = current;
                    ModifyLessonActStateAndTimeCompletedEventHandler combined = ((ModifyLessonActStateAndTimeCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.modifyLessonActStateAndTimeCompletedHandler, combined, previous);
                }
                while ((current != previous));
            }
            remove {
                ModifyLessonActStateAndTimeCompletedEventHandler previous;
                ModifyLessonActStateAndTimeCompletedEventHandler current = this.modifyLessonActStateAndTimeCompletedHandler;
                do {
                    previous = current;
                    ModifyLessonActStateAndTimeCompletedEventHandler remaining = ((ModifyLessonActStateAndTimeCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.modifyLessonActStateAndTimeCompletedHandler, remaining, previous);
                }
                while ((current != previous));
            }
        }
        
        /// <remarks/>
        public event ModifyLessonActStateAndTime_GZipCompletedEventHandler ModifyLessonActStateAndTime_GZipCompleted {
            add {
                ModifyLessonActStateAndTime_GZipCompletedEventHandler previous;
                ModifyLessonActStateAndTime_GZipCompletedEventHandler current = this.modifyLessonActStateAndTimeGZipCompletedHandler;
                do {
                    previous = current;
                    ModifyLessonActStateAndTime_GZipCompletedEventHandler combined = ((ModifyLessonActStateAndTime_GZipCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.modifyLessonActStateAndTimeGZipCompletedHandler, combined, previous);
                }
                while ((current != previous));
            }
            remove {
                ModifyLessonActStateAndTime_GZipCompletedEventHandler previous;
                ModifyLessonActStateAndTime_GZipCompletedEventHandler current = this.modifyLessonActStateAndTimeGZipCompletedHandler;
                do {
                    previous = current;
                    ModifyLessonActStateAndTime_GZipCompletedEventHandler remaining = ((ModifyLessonActStateAndTime_GZipCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.modifyLessonActStateAndTimeGZipCompletedHandler, remaining, previous);
                }
                while ((current != previous));
            }
        }
        
        /// <remarks/>
        public event SetSquadHeadTchCompletedEventHandler SetSquadHeadTchCompleted {
            add {
                SetSquadHeadTchCompletedEventHandler previous;
                SetSquadHeadTchCompletedEventHandler current = this.setSquadHeadTchCompletedHandler;
                do {
                    previous = current;
                    SetSquadHeadTchCompletedEventHandler combined = ((SetSquadHeadTchCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.setSquadHeadTchCompletedHandler, combined, previous);
                }
                while ((current != previous));
            }
            remove {
                SetSquadHeadTchCompletedEventHandler previous;
                SetSquadHeadTchCompletedEventHandler current = this.setSquadHeadTchCompletedHandler;
                do {
                    previous = current;
                    SetSquadHeadTchCompletedEventHandler remaining = ((SetSquadHeadTchCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.setSquadHeadTchCompletedHandler, remaining, previous);
                }
                while ((current != previous));
            }
        }
        
        /// <remarks/>
        public event SetGradeLessonCompletedEventHandler SetGradeLessonCompleted {
            add {
                SetGradeLessonCompletedEventHandler previous;
                SetGradeLessonCompletedEventHandler current = this.setGradeLessonCompletedHandler;
                do {
                    previous = current;
                    SetGradeLessonCompletedEventHandler combined = ((SetGradeLessonCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.setGradeLessonCompletedHandler, combined, previous);
                }
                while ((current != previous));
            }
            remove {
                SetGradeLessonCompletedEventHandler previous;
                SetGradeLessonCompletedEventHandler current = this.setGradeLessonCompletedHandler;
                do {
                    previous = current;
                    SetGradeLessonCompletedEventHandler remaining = ((SetGradeLessonCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.setGradeLessonCompletedHandler, remaining, previous);
                }
                while ((current != previous));
            }
        }
        
        /// <remarks/>
        public event SetSpecialLsnCompletedEventHandler SetSpecialLsnCompleted {
            add {
                SetSpecialLsnCompletedEventHandler previous;
                SetSpecialLsnCompletedEventHandler current = this.setSpecialLsnCompletedHandler;
                do {
                    previous = current;
                    SetSpecialLsnCompletedEventHandler combined = ((SetSpecialLsnCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.setSpecialLsnCompletedHandler, combined, previous);
                }
                while ((current != previous));
            }
            remove {
                SetSpecialLsnCompletedEventHandler previous;
                SetSpecialLsnCompletedEventHandler current = this.setSpecialLsnCompletedHandler;
                do {
                    previous = current;
                    SetSpecialLsnCompletedEventHandler remaining = ((SetSpecialLsnCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.setSpecialLsnCompletedHandler, remaining, previous);
                }
                while ((current != previous));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddSpecialLsn", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KeyTextOfEnVCSquadLesson AddSpecialLsn(EnVCSquadLesson value) {
            object[] results = this.Invoke("AddSpecialLsn", new object[] {
                        value});
            return ((KeyTextOfEnVCSquadLesson)(results[0]));
        }
        
        /// <remarks/>
        public void AddSpecialLsnAsync(EnVCSquadLesson value) {
            this.AddSpecialLsnAsync(value, null);
        }
        
        /// <remarks/>
        public void AddSpecialLsnAsync(EnVCSquadLesson value, object userState) {
            if ((this.AddSpecialLsnOperationCompleted == null)) {
                this.AddSpecialLsnOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddSpecialLsnOperationCompleted);
            }
            this.InvokeAsync("AddSpecialLsn", new object[] {
                        value}, this.AddSpecialLsnOperationCompleted, userState);
        }
        
        private void OnAddSpecialLsnOperationCompleted(object arg) {
            if ((this.addSpecialLsnCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addSpecialLsnCompletedHandler(this, new AddSpecialLsnCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ModifySpecialLsn", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean ModifySpecialLsn(EnVCSquadLesson value) {
            object[] results = this.Invoke("ModifySpecialLsn", new object[] {
                        value});
            return ((KeyTextOfBoolean)(results[0]));
        }
        
        /// <remarks/>
        public void ModifySpecialLsnAsync(EnVCSquadLesson value) {
            this.ModifySpecialLsnAsync(value, null);
        }
        
        /// <remarks/>
        public void ModifySpecialLsnAsync(EnVCSquadLesson value, object userState) {
            if ((this.ModifySpecialLsnOperationCompleted == null)) {
                this.ModifySpecialLsnOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifySpecialLsnOperationCompleted);
            }
            this.InvokeAsync("ModifySpecialLsn", new object[] {
                        value}, this.ModifySpecialLsnOperationCompleted, userState);
        }
        
        private void OnModifySpecialLsnOperationCompleted(object arg) {
            if ((this.modifySpecialLsnCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.modifySpecialLsnCompletedHandler(this, new ModifySpecialLsnCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteSpecialLsn", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean DeleteSpecialLsn(EnVCSquadLesson value) {
            object[] results = this.Invoke("DeleteSpecialLsn", new object[] {
                        value});
            return ((KeyTextOfBoolean)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteSpecialLsnAsync(EnVCSquadLesson value) {
            this.DeleteSpecialLsnAsync(value, null);
        }
        
        /// <remarks/>
        public void DeleteSpecialLsnAsync(EnVCSquadLesson value, object userState) {
            if ((this.DeleteSpecialLsnOperationCompleted == null)) {
                this.DeleteSpecialLsnOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteSpecialLsnOperationCompleted);
            }
            this.InvokeAsync("DeleteSpecialLsn", new object[] {
                        value}, this.DeleteSpecialLsnOperationCompleted, userState);
        }
        
        private void OnDeleteSpecialLsnOperationCompleted(object arg) {
            if ((this.deleteSpecialLsnCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteSpecialLsnCompletedHandler(this, new DeleteSpecialLsnCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetGradeFixedLesson", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean SetGradeFixedLesson(EnVCGrade grade, EnVCGradeFixedLsnAct[] values) {
            object[] results = this.Invoke("SetGradeFixedLesson", new object[] {
                        grade,
                        values});
            return ((KeyTextOfBoolean)(results[0]));
        }
        
        /// <remarks/>
        public void SetGradeFixedLessonAsync(EnVCGrade grade, EnVCGradeFixedLsnAct[] values) {
            this.SetGradeFixedLessonAsync(grade, values, null);
        }
        
        /// <remarks/>
        public void SetGradeFixedLessonAsync(EnVCGrade grade, EnVCGradeFixedLsnAct[] values, object userState) {
            if ((this.SetGradeFixedLessonOperationCompleted == null)) {
                this.SetGradeFixedLessonOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetGradeFixedLessonOperationCompleted);
            }
            this.InvokeAsync("SetGradeFixedLesson", new object[] {
                        grade,
                        values}, this.SetGradeFixedLessonOperationCompleted, userState);
        }
        
        private void OnSetGradeFixedLessonOperationCompleted(object arg) {
            if ((this.setGradeFixedLessonCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setGradeFixedLessonCompletedHandler(this, new SetGradeFixedLessonCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TimeAppointed_CommonLesson", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean TimeAppointed_CommonLesson(long squadLessonId, EnVCLessonAct[] values) {
            object[] results = this.Invoke("TimeAppointed_CommonLesson", new object[] {
                        squadLessonId,
                        values});
            return ((KeyTextOfBoolean)(results[0]));
        }
        
        /// <remarks/>
        public void TimeAppointed_CommonLessonAsync(long squadLessonId, EnVCLessonAct[] values) {
            this.TimeAppointed_CommonLessonAsync(squadLessonId, values, null);
        }
        
        /// <remarks/>
        public void TimeAppointed_CommonLessonAsync(long squadLessonId, EnVCLessonAct[] values, object userState) {
            if ((this.TimeAppointed_CommonLessonOperationCompleted == null)) {
                this.TimeAppointed_CommonLessonOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTimeAppointed_CommonLessonOperationCompleted);
            }
            this.InvokeAsync("TimeAppointed_CommonLesson", new object[] {
                        squadLessonId,
                        values}, this.TimeAppointed_CommonLessonOperationCompleted, userState);
        }
        
        private void OnTimeAppointed_CommonLessonOperationCompleted(object arg) {
            if ((this.timeAppointedCommonLessonCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.timeAppointedCommonLessonCompletedHandler(this, new TimeAppointed_CommonLessonCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AppointLessonTeacher", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean AppointLessonTeacher(long solutionId, EnVCSquadLesson[] valueList) {
            object[] results = this.Invoke("AppointLessonTeacher", new object[] {
                        solutionId,
                        valueList});
            return ((KeyTextOfBoolean)(results[0]));
        }
        
        /// <remarks/>
        public void AppointLessonTeacherAsync(long solutionId, EnVCSquadLesson[] valueList) {
            this.AppointLessonTeacherAsync(solutionId, valueList, null);
        }
        
        /// <remarks/>
        public void AppointLessonTeacherAsync(long solutionId, EnVCSquadLesson[] valueList, object userState) {
            if ((this.AppointLessonTeacherOperationCompleted == null)) {
                this.AppointLessonTeacherOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAppointLessonTeacherOperationCompleted);
            }
            this.InvokeAsync("AppointLessonTeacher", new object[] {
                        solutionId,
                        valueList}, this.AppointLessonTeacherOperationCompleted, userState);
        }
        
        private void OnAppointLessonTeacherOperationCompleted(object arg) {
            if ((this.appointLessonTeacherCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.appointLessonTeacherCompletedHandler(this, new AppointLessonTeacherCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AppointLessonClassroom", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean AppointLessonClassroom(long solutionId, EnVCSquadLesson[] valueList) {
            object[] results = this.Invoke("AppointLessonClassroom", new object[] {
                        solutionId,
                        valueList});
            return ((KeyTextOfBoolean)(results[0]));
        }
        
        /// <remarks/>
        public void AppointLessonClassroomAsync(long solutionId, EnVCSquadLesson[] valueList) {
            this.AppointLessonClassroomAsync(solutionId, valueList, null);
        }
        
        /// <remarks/>
        public void AppointLessonClassroomAsync(long solutionId, EnVCSquadLesson[] valueList, object userState) {
            if ((this.AppointLessonClassroomOperationCompleted == null)) {
                this.AppointLessonClassroomOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAppointLessonClassroomOperationCompleted);
            }
            this.InvokeAsync("AppointLessonClassroom", new object[] {
                        solutionId,
                        valueList}, this.AppointLessonClassroomOperationCompleted, userState);
        }
        
        private void OnAppointLessonClassroomOperationCompleted(object arg) {
            if ((this.appointLessonClassroomCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.appointLessonClassroomCompletedHandler(this, new AppointLessonClassroomCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ModifyLessonActStateAndTime", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean ModifyLessonActStateAndTime(long solutionId, EnVCLessonAct[] values) {
            object[] results = this.Invoke("ModifyLessonActStateAndTime", new object[] {
                        solutionId,
                        values});
            return ((KeyTextOfBoolean)(results[0]));
        }
        
        /// <remarks/>
        public void ModifyLessonActStateAndTimeAsync(long solutionId, EnVCLessonAct[] values) {
            this.ModifyLessonActStateAndTimeAsync(solutionId, values, null);
        }
        
        /// <remarks/>
        public void ModifyLessonActStateAndTimeAsync(long solutionId, EnVCLessonAct[] values, object userState) {
            if ((this.ModifyLessonActStateAndTimeOperationCompleted == null)) {
                this.ModifyLessonActStateAndTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyLessonActStateAndTimeOperationCompleted);
            }
            this.InvokeAsync("ModifyLessonActStateAndTime", new object[] {
                        solutionId,
                        values}, this.ModifyLessonActStateAndTimeOperationCompleted, userState);
        }
        
        private void OnModifyLessonActStateAndTimeOperationCompleted(object arg) {
            if ((this.modifyLessonActStateAndTimeCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.modifyLessonActStateAndTimeCompletedHandler(this, new ModifyLessonActStateAndTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ModifyLessonActStateAndTime_GZip", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean ModifyLessonActStateAndTime_GZip(long solutionId, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] values) {
            object[] results = this.Invoke("ModifyLessonActStateAndTime_GZip", new object[] {
                        solutionId,
                        values});
            return ((KeyTextOfBoolean)(results[0]));
        }
        
        /// <remarks/>
        public void ModifyLessonActStateAndTime_GZipAsync(long solutionId, byte[] values) {
            this.ModifyLessonActStateAndTime_GZipAsync(solutionId, values, null);
        }
        
        /// <remarks/>
        public void ModifyLessonActStateAndTime_GZipAsync(long solutionId, byte[] values, object userState) {
            if ((this.ModifyLessonActStateAndTime_GZipOperationCompleted == null)) {
                this.ModifyLessonActStateAndTime_GZipOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyLessonActStateAndTime_GZipOperationCompleted);
            }
            this.InvokeAsync("ModifyLessonActStateAndTime_GZip", new object[] {
                        solutionId,
                        values}, this.ModifyLessonActStateAndTime_GZipOperationCompleted, userState);
        }
        
        private void OnModifyLessonActStateAndTime_GZipOperationCompleted(object arg) {
            if ((this.modifyLessonActStateAndTimeGZipCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.modifyLessonActStateAndTimeGZipCompletedHandler(this, new ModifyLessonActStateAndTime_GZipCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetSquadHeadTch", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean SetSquadHeadTch(long solutionId, VcEntityRelation[] values) {
            object[] results = this.Invoke("SetSquadHeadTch", new object[] {
                        solutionId,
                        values});
            return ((KeyTextOfBoolean)(results[0]));
        }
        
        /// <remarks/>
        public void SetSquadHeadTchAsync(long solutionId, VcEntityRelation[] values) {
            this.SetSquadHeadTchAsync(solutionId, values, null);
        }
        
        /// <remarks/>
        public void SetSquadHeadTchAsync(long solutionId, VcEntityRelation[] values, object userState) {
            if ((this.SetSquadHeadTchOperationCompleted == null)) {
                this.SetSquadHeadTchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetSquadHeadTchOperationCompleted);
            }
            this.InvokeAsync("SetSquadHeadTch", new object[] {
                        solutionId,
                        values}, this.SetSquadHeadTchOperationCompleted, userState);
        }
        
        private void OnSetSquadHeadTchOperationCompleted(object arg) {
            if ((this.setSquadHeadTchCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setSquadHeadTchCompletedHandler(this, new SetSquadHeadTchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetGradeLesson", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KeyTextOfListOfEnVCGradeLesson SetGradeLesson(long solutionId, EnVCGradeLesson[] values, bool isImport) {
            object[] results = this.Invoke("SetGradeLesson", new object[] {
                        solutionId,
                        values,
                        isImport});
            return ((KeyTextOfListOfEnVCGradeLesson)(results[0]));
        }
        
        /// <remarks/>
        public void SetGradeLessonAsync(long solutionId, EnVCGradeLesson[] values, bool isImport) {
            this.SetGradeLessonAsync(solutionId, values, isImport, null);
        }
        
        /// <remarks/>
        public void SetGradeLessonAsync(long solutionId, EnVCGradeLesson[] values, bool isImport, object userState) {
            if ((this.SetGradeLessonOperationCompleted == null)) {
                this.SetGradeLessonOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetGradeLessonOperationCompleted);
            }
            this.InvokeAsync("SetGradeLesson", new object[] {
                        solutionId,
                        values,
                        isImport}, this.SetGradeLessonOperationCompleted, userState);
        }
        
        private void OnSetGradeLessonOperationCompleted(object arg) {
            if ((this.setGradeLessonCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setGradeLessonCompletedHandler(this, new SetGradeLessonCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetSpecialLsn", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KeyTextOfListOfEnVCSquadLesson SetSpecialLsn(long solutionId, EnVCSquadLesson[] values, bool isImport, bool isOverrideLike) {
            object[] results = this.Invoke("SetSpecialLsn", new object[] {
                        solutionId,
                        values,
                        isImport,
                        isOverrideLike});
            return ((KeyTextOfListOfEnVCSquadLesson)(results[0]));
        }
        
        /// <remarks/>
        public void SetSpecialLsnAsync(long solutionId, EnVCSquadLesson[] values, bool isImport, bool isOverrideLike) {
            this.SetSpecialLsnAsync(solutionId, values, isImport, isOverrideLike, null);
        }
        
        /// <remarks/>
        public void SetSpecialLsnAsync(long solutionId, EnVCSquadLesson[] values, bool isImport, bool isOverrideLike, object userState) {
            if ((this.SetSpecialLsnOperationCompleted == null)) {
                this.SetSpecialLsnOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetSpecialLsnOperationCompleted);
            }
            this.InvokeAsync("SetSpecialLsn", new object[] {
                        solutionId,
                        values,
                        isImport,
                        isOverrideLike}, this.SetSpecialLsnOperationCompleted, userState);
        }
        
        private void OnSetSpecialLsnOperationCompleted(object arg) {
            if ((this.setSpecialLsnCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setSpecialLsnCompletedHandler(this, new SetSpecialLsnCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
