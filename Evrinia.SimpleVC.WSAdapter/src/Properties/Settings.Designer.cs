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
