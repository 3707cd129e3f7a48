namespace StreamClient.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
		
		public static Settings Default {
			get {
				return defaultInstance;
			}
		}
		
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MaxViewer {
            get {
                return ((int)(this["MaxViewer"]));
            }
            set {
                this["MaxViewer"] = value;
            }
        }
		
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string LastBandwidth {
            get {
                return ((string)(this["LastBandwidth"]));
            }
            set {
                this["LastBandwidth"] = value;
            }
        }
		
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string AvgBitrate {
            get {
                return ((string)(this["AvgBitrate"]));
            }
            set {
                this["AvgBitrate"] = value;
            }
        }
		
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string AvgFPS {
            get {
                return ((string)(this["AvgFPS"]));
            }
            set {
                this["AvgFPS"] = value;
            }
        }
		
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:00")]
        public global::System.TimeSpan TotalSession {
            get {
                return ((global::System.TimeSpan)(this["TotalSession"]));
            }
            set {
                this["TotalSession"] = value;
            }
        }
		
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:00")]
        public global::System.TimeSpan LongSession {
            get {
                return ((global::System.TimeSpan)(this["LongSession"]));
            }
            set {
                this["LongSession"] = value;
            }
        }
		
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public long TotalBandwidth {
            get {
                return ((long)(this["TotalBandwidth"]));
            }
            set {
                this["TotalBandwidth"] = value;
            }
        }
		
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int SessionCount {
            get {
                return ((int)(this["SessionCount"]));
            }
            set {
                this["SessionCount"] = value;
            }
        }
		
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FileType {
            get {
                return ((string)(this["FileType"]));
            }
            set {
                this["FileType"] = value;
            }
        }
		
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point WindowLocation {
            get {
                return ((global::System.Drawing.Point)(this["WindowLocation"]));
            }
            set {
                this["WindowLocation"] = value;
            }
        }
		
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ffOption {
            get {
                return ((string)(this["ffOption"]));
            }
            set {
                this["ffOption"] = value;
            }
        }
		
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int volVolume {
            get {
                return ((int)(this["volVolume"]));
            }
            set {
                this["volVolume"] = value;
            }
        }
		
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int micVolume {
            get {
                return ((int)(this["micVolume"]));
            }
            set {
                this["micVolume"] = value;
            }
        }
		
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool volMute {
            get {
                return ((bool)(this["volMute"]));
            }
            set {
                this["volMute"] = value;
            }
        }
		
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool micMute {
            get {
                return ((bool)(this["micMute"]));
            }
            set {
                this["micMute"] = value;
            }
        }
		
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool warnVideo {
            get {
                return ((bool)(this["warnVideo"]));
            }
            set {
                this["warnVideo"] = value;
            }
        }
		
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool warnAudio {
            get {
                return ((bool)(this["warnAudio"]));
            }
            set {
                this["warnAudio"] = value;
            }
        }
		
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int StreamService {
            get {
                return ((int)(this["StreamService"]));
            }
            set {
                this["StreamService"] = value;
            }
        }
		
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string StreamChannel {
            get {
                return ((string)(this["StreamChannel"]));
            }
            set {
                this["StreamChannel"] = value;
            }
        }
    }
}
