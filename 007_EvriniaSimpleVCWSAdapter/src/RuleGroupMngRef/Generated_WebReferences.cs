namespace Evrinia.SimpleVC.WSAdapter.RuleGroupMngRef {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ModifyGroupCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        internal ModifyGroupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public KeyTextOfBoolean Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((KeyTextOfBoolean)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SetMembersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SetMembersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public KeyTextOfBoolean Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((KeyTextOfBoolean)(this.results[0]));
            }
        }
    }
}

namespace Evrinia.SimpleVC.WSAdapter.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/SimpleVC4WS2/ClassroomMngSvc.asmx")]
        public string Evrinia_SimpleVC_WSAdapter_ClassroomMngRef_ClassroomMngSvc {
            get {
                return ((string)(this["Evrinia_SimpleVC_WSAdapter_ClassroomMngRef_ClassroomMngSvc"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/SimpleVC4WS2/ConfigAndWhereRemSvc.asmx")]
        public string Evrinia_SimpleVC_WSAdapter_ConfigAndWhereRemRef_ConfigAndWhereRemSvc {
            get {
                return ((string)(this["Evrinia_SimpleVC_WSAdapter_ConfigAndWhereRemRef_ConfigAndWhereRemSvc"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/SimpleVC4WS2/CourseMngSvc.asmx")]
        public string Evrinia_SimpleVC_WSAdapter_CourseMngRef_CourseMngSvc {
            get {
                return ((string)(this["Evrinia_SimpleVC_WSAdapter_CourseMngRef_CourseMngSvc"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/SimpleVC4WS2/GradeMngSvc.asmx")]
        public string Evrinia_SimpleVC_WSAdapter_GradeMngRef_GradeMngSvc {
            get {
                return ((string)(this["Evrinia_SimpleVC_WSAdapter_GradeMngRef_GradeMngSvc"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/SimpleVC4WS2/LessonMngSvc.asmx")]
        public string Evrinia_SimpleVC_WSAdapter_LessonMngRef_LessonMngSvc {
            get {
                return ((string)(this["Evrinia_SimpleVC_WSAdapter_LessonMngRef_LessonMngSvc"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/SimpleVC4WS2/RuleGroupMngSvc.asmx")]
        public string Evrinia_SimpleVC_WSAdapter_RuleGroupMngRef_RuleGroupMngSvc {
            get {
                return ((string)(this["Evrinia_SimpleVC_WSAdapter_RuleGroupMngRef_RuleGroupMngSvc"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/SimpleVC4WS2/SolutionMngSvc.asmx")]
        public string Evrinia_SimpleVC_WSAdapter_SolutionMngRef_SolutionMngSvc {
            get {
                return ((string)(this["Evrinia_SimpleVC_WSAdapter_SolutionMngRef_SolutionMngSvc"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/SimpleVC4WS2/SquadMngSvc.asmx")]
        public string Evrinia_SimpleVC_WSAdapter_SquadMngRef_SquadMngSvc {
            get {
                return ((string)(this["Evrinia_SimpleVC_WSAdapter_SquadMngRef_SquadMngSvc"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/SimpleVC4WS2/TeacherMngSvc.asmx")]
        public string Evrinia_SimpleVC_WSAdapter_TeacherMngRef_TeacherMngSvc {
            get {
                return ((string)(this["Evrinia_SimpleVC_WSAdapter_TeacherMngRef_TeacherMngSvc"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/SimpleVC4WS2/UserMngSvc.asmx")]
        public string Evrinia_SimpleVC_WSAdapter_UserMngRef_UserMngSvc {
            get {
                return ((string)(this["Evrinia_SimpleVC_WSAdapter_UserMngRef_UserMngSvc"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/SimpleVC4WS2/DataPacketSvc.asmx")]
        public string Evrinia_SimpleVC_WSAdapter_DataPacketRef_DataPacketSvc {
            get {
                return ((string)(this["Evrinia_SimpleVC_WSAdapter_DataPacketRef_DataPacketSvc"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/SimpleVC4WS2/RuleValueMngSvc.asmx")]
        public string Evrinia_SimpleVC_WSAdapter_RuleValueMngRef_RuleValueMngSvc {
            get {
                return ((string)(this["Evrinia_SimpleVC_WSAdapter_RuleValueMngRef_RuleValueMngSvc"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/SimpleVC4WS2/ScheduleExecSvc.asmx")]
        public string Evrinia_SimpleVC_WSAdapter_ScheduleExecRef_ScheduleExecSvc {
            get {
                return ((string)(this["Evrinia_SimpleVC_WSAdapter_ScheduleExecRef_ScheduleExecSvc"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/SimpleVC4WS2/SimpleVC4SlnPublishSvc.asmx")]
        public string Evrinia_SimpleVC_WSAdapter_SimpleVC4SlnPublishRef_SimpleVC4SlnPublishSvc {
            get {
                return ((string)(this["Evrinia_SimpleVC_WSAdapter_SimpleVC4SlnPublishRef_SimpleVC4SlnPublishSvc"]));
            }
        }
    }
}

namespace Evrinia.SimpleVC.WSAdapter {
    using Evrinia.SimpleVC.Model;
    using TorsaRen.Extend;
    using System.Collections.Generic;
    using System.Linq;
    using System;
    
    public class RuleValueMngAdapter
    {
        private WSAdapterImpl ThisModule;
        private Evrinia.SimpleVC.WSAdapter.RuleValueMngRef.RuleValueMngSvc svc;

        private TorsaRen.Framework.WSModelConvert.IWSModelConverter localRemote;
        protected TorsaRen.Framework.WSModelConvert.IWSModelConverter LocalRemote { get => localRemote; private set => localRemote = value; }

        internal RuleValueMngAdapter(WSAdapterImpl thisModule)
        {
            this.ThisModule = thisModule;
            this.LocalRemote = new TorsaRen.Framework.WSModelConvert.WSModelConverterImpl();
        }

        private Evrinia.SimpleVC.WSAdapter.RuleValueMngRef.RuleValueMngSvc GetSvc()
        {
            if (svc == null)
            {
                svc = new Evrinia.SimpleVC.WSAdapter.RuleValueMngRef.RuleValueMngSvc();
                ThisModule.SetUriAndCookies(svc);
            }
            return svc;
        }

        #region ===应用接口==========

        /// <summary>
        /// 设置双节课起始时间
        /// </summary>
        /// <returns></returns>
        public KeyText<bool> SetDoubleLessonStartTime(EnVCSolution solution, IList<VcTime> values)
        {
            var items = new List<Evrinia.SimpleVC.WSAdapter.RuleValueMngRef.VcTime>();
            foreach (var item in values) { items.Add(new WSAdapter.RuleValueMngRef.VcTime() { Day = item.Day, Section = LocalRemote.ConvertEnum<VcTimeDaysSection, WSAdapter.RuleValueMngRef.VcTimeDaysSection>(item.Section), SectionsOrder = item.SectionsOrder, Int32Value = item.Int32Value }); }
            var ret = GetSvc().SetDoubleLessonStartTime(solution.AutoId, items.ToArray());
            return LocalRemote.Convert<WSAdapter.RuleValueMngRef.KeyTextOfBoolean, KeyText<bool>>(ret);
        }


        #endregion


        #region ===更新规则==========
        /// <summary>
        /// 设置实体规则值，不检查存在性、流程状态等信息，有则更新、无则创建单个实体、规则值
        /// </summary>
        public KeyText<bool> SetEntityRule(ISlnEntity entity, IList<VcTimeValue<AbsRule>> values)
        {
            if (entity.AutoId == 0) throw new Exception("无Id的实体不能保存规则");
            var vtvs = LocalRemote.ToArray<VcTimeValue<AbsRule>,
                Evrinia.SimpleVC.WSAdapter.RuleValueMngRef.VcTimeValueOfAbsRule>(values);
            var ret = GetSvc().SetEntityRule(entity.SolutionId, entity.GetType().Name, entity.AutoId, vtvs);
            return LocalRemote.Convert<
                WSAdapter.RuleValueMngRef.KeyTextOfBoolean, KeyText<bool>>(ret);
        }

        public void SetLessonKindRule(EnVCSolution solution, LessonKind lessonKind, IList<VcTimeValue<AbsRule>> values)
        {
            var lastRules = LocalRemote.ToArray<VcTimeValue<AbsRule>,
                Evrinia.SimpleVC.WSAdapter.RuleValueMngRef.VcTimeValueOfAbsRule>(values);
            GetSvc().SetLessonKindRule(solution.AutoId,
                LocalRemote.ConvertEnum<Evrinia.SimpleVC.Model.LessonKind, Evrinia.SimpleVC.WSAdapter.RuleValueMngRef.LessonKind>(lessonKind), lastRules);
        }
        #endregion
    }
}
