namespace ProxyManager.Bll {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ActiveDirectoryIntegrationResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ActiveDirectoryIntegrationResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ProxyManager.Bll.ActiveDirectoryIntegrationResources", typeof(ActiveDirectoryIntegrationResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AdminRulesGroupBox_Header {
            get {
                return ResourceManager.GetString("AdminRulesGroupBox_Header", resourceCulture);
            }
        }
        
        internal static string ADRulesParameterNotRecived {
            get {
                return ResourceManager.GetString("ADRulesParameterNotRecived", resourceCulture);
            }
        }
        
        internal static string BuiltinSecurityOptionItem_Text {
            get {
                return ResourceManager.GetString("BuiltinSecurityOptionItem_Text", resourceCulture);
            }
        }
        
        internal static string CHANGED_ADRules_MSG {
            get {
                return ResourceManager.GetString("CHANGED_ADRules_MSG", resourceCulture);
            }
        }
        
        internal static string ERROR_CHANGING_ADRules_MSG {
            get {
                return ResourceManager.GetString("ERROR_CHANGING_ADRules_MSG", resourceCulture);
            }
        }
        
        internal static string HeaderTextBlock_Text {
            get {
                return ResourceManager.GetString("HeaderTextBlock_Text", resourceCulture);
            }
        }
        
        internal static string Intro1_Text {
            get {
                return ResourceManager.GetString("Intro1_Text", resourceCulture);
            }
        }
        
        internal static string Intro2_Text {
            get {
                return ResourceManager.GetString("Intro2_Text", resourceCulture);
            }
        }
        
        internal static string Intro3_Text {
            get {
                return ResourceManager.GetString("Intro3_Text", resourceCulture);
            }
        }
        
        internal static string RefreshButton__AccessText {
            get {
                return ResourceManager.GetString("RefreshButton__AccessText", resourceCulture);
            }
        }
        
        internal static string SaveButton_AccessText {
            get {
                return ResourceManager.GetString("SaveButton_AccessText", resourceCulture);
            }
        }
        
        internal static string UNABLE_CHANGE_ADRules_MSG {
            get {
                return ResourceManager.GetString("UNABLE_CHANGE_ADRules_MSG", resourceCulture);
            }
        }
        
        internal static string ValidationSystemGroupBox_Header {
            get {
                return ResourceManager.GetString("ValidationSystemGroupBox_Header", resourceCulture);
            }
        }
    }
}
