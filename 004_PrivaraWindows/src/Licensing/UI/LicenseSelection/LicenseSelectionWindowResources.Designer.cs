namespace Privara.Windows.Licensing.UI.LicenseSelection {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class LicenseSelectionWindowResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LicenseSelectionWindowResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Privara.Windows.Licensing.UI.LicenseSelection.LicenseSelectionWindowResources", typeof(LicenseSelectionWindowResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        
        public static string AdditionalServersTextBlock_Text {
            get {
                return ResourceManager.GetString("AdditionalServersTextBlock_Text", resourceCulture);
            }
        }
        
        
        public static string BannerTextBlock_Text {
            get {
                return ResourceManager.GetString("BannerTextBlock_Text", resourceCulture);
            }
        }

        public static string EnterThePrimaryTextBlock_Text {
            get {
                return ResourceManager.GetString("EnterThePrimaryTextBlock_Text", resourceCulture);
            }
        }
        
        public static string FlexLmTimeoutTextBlock_Test {
            get {
                return ResourceManager.GetString("FlexLmTimeoutTextBlock_Test", resourceCulture);
            }
        }
        
        public static string FlexLmTimeoutTextBlock_Text {
            get {
                return ResourceManager.GetString("FlexLmTimeoutTextBlock_Text", resourceCulture);
            }
        }
        
        public static string IfYouHaveLicenseFileTextBlock_Text {
            get {
                return ResourceManager.GetString("IfYouHaveLicenseFileTextBlock_Text", resourceCulture);
            }
        }
        
        public static string IfYourAdministratorTextBlock_Text {
            get {
                return ResourceManager.GetString("IfYourAdministratorTextBlock_Text", resourceCulture);
            }
        }

        public static string LicenseFileRequiredMsg {
            get {
                return ResourceManager.GetString("LicenseFileRequiredMsg", resourceCulture);
            }
        }

        public static string LicenseServerOrFileRequiredMsg {
            get {
                return ResourceManager.GetString("LicenseServerOrFileRequiredMsg", resourceCulture);
            }
        }

        public static string LicenseServerRequiredMsg {
            get {
                return ResourceManager.GetString("LicenseServerRequiredMsg", resourceCulture);
            }
        }

        public static string MoreServersTabItem_Header {
            get {
                return ResourceManager.GetString("MoreServersTabItem_Header", resourceCulture);
            }
        }
        
        public static string PortRequiredMsg {
            get {
                return ResourceManager.GetString("PortRequiredMsg", resourceCulture);
            }
        }
        
        public static string PortTextBlock_Text {
            get {
                return ResourceManager.GetString("PortTextBlock_Text", resourceCulture);
            }
        }
        
        public static string RequestLicenseButton_Content {
            get {
                return ResourceManager.GetString("RequestLicenseButton_Content", resourceCulture);
            }
        }
        
        public static string ServerNameRequiredMsg {
            get {
                return ResourceManager.GetString("ServerNameRequiredMsg", resourceCulture);
            }
        }
        
        public static string ServerNameTextBlock_Text {
            get {
                return ResourceManager.GetString("ServerNameTextBlock_Text", resourceCulture);
            }
        }
        
        public static string ServerTabItem_Header {
            get {
                return ResourceManager.GetString("ServerTabItem_Header", resourceCulture);
            }
        }
        
        public static string ThreeServerTextBlock_Text {
            get {
                return ResourceManager.GetString("ThreeServerTextBlock_Text", resourceCulture);
            }
        }
        
        public static string TimeoutDescriptionTextBlock_Text {
            get {
                return ResourceManager.GetString("TimeoutDescriptionTextBlock_Text", resourceCulture);
            }
        }
        
        public static string TimeoutErrorMsgFormat {
            get {
                return ResourceManager.GetString("TimeoutErrorMsgFormat", resourceCulture);
            }
        }
        
        public static string UseLicenseFileTextBlock_Text {
            get {
                return ResourceManager.GetString("UseLicenseFileTextBlock_Text", resourceCulture);
            }
        }
        
        public static string UseLicenseServerTextBlock_Text {
            get {
                return ResourceManager.GetString("UseLicenseServerTextBlock_Text", resourceCulture);
            }
        }
        
        public static string Window_Title {
            get {
                return ResourceManager.GetString("Window_Title", resourceCulture);
            }
        }
    }
}
