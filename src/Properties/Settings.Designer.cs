namespace MapEditor.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("800, 600")]
        public System.Drawing.Size LastSize {
            get {
                return ((System.Drawing.Size)(this["LastSize"]));
            }
            set {
                this["LastSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("40, 40")]
        public System.Drawing.Point LastPos {
            get {
                return ((System.Drawing.Point)(this["LastPos"]));
            }
            set {
                this["LastPos"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        public System.Drawing.Color BackColor {
            get {
                return ((System.Drawing.Color)(this["BackColor"]));
            }
            set {
                this["BackColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Silver")]
        public System.Drawing.Color GridColor {
            get {
                return ((System.Drawing.Color)(this["GridColor"]));
            }
            set {
                this["GridColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Yellow")]
        public System.Drawing.Color SecondaryGridColor {
            get {
                return ((System.Drawing.Color)(this["SecondaryGridColor"]));
            }
            set {
                this["SecondaryGridColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8, 8")]
        public System.Drawing.Size SecondaryGridSize {
            get {
                return ((System.Drawing.Size)(this["SecondaryGridSize"]));
            }
            set {
                this["SecondaryGridSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public System.Drawing.Color EndLineColor {
            get {
                return ((System.Drawing.Color)(this["EndLineColor"]));
            }
            set {
                this["EndLineColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DarkenInactiveLayer {
            get {
                return ((bool)(this["DarkenInactiveLayer"]));
            }
            set {
                this["DarkenInactiveLayer"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("128")]
        public int InactiveLayerAlpha {
            get {
                return ((int)(this["InactiveLayerAlpha"]));
            }
            set {
                this["InactiveLayerAlpha"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowGrid {
            get {
                return ((bool)(this["ShowGrid"]));
            }
            set {
                this["ShowGrid"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowSecondaryGrid {
            get {
                return ((bool)(this["ShowSecondaryGrid"]));
            }
            set {
                this["ShowSecondaryGrid"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseAutoMap {
            get {
                return ((bool)(this["UseAutoMap"]));
            }
            set {
                this["UseAutoMap"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool updated {
            get {
                return ((bool)(this["updated"]));
            }
            set {
                this["updated"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string lastMapDirectory {
            get {
                return ((string)(this["lastMapDirectory"]));
            }
            set {
                this["lastMapDirectory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string lastChipDirectory {
            get {
                return ((string)(this["lastChipDirectory"]));
            }
            set {
                this["lastChipDirectory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string lastImageDirectory {
            get {
                return ((string)(this["lastImageDirectory"]));
            }
            set {
                this["lastImageDirectory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("240, 400")]
        public System.Drawing.Size LastChipWinSize {
            get {
                return ((System.Drawing.Size)(this["LastChipWinSize"]));
            }
            set {
                this["LastChipWinSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150")]
        public int ChipManSplitDistance {
            get {
                return ((int)(this["ChipManSplitDistance"]));
            }
            set {
                this["ChipManSplitDistance"] = value;
            }
        }
    }
}
