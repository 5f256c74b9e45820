namespace Privara.Windows.Licensing.UI {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Messages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Messages() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Privara.Windows.Licensing.UI.Messages", typeof(Messages).Assembly);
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
        
        internal static string ALL_FIELDS_MANDATORY_MSG {
            get {
                return ResourceManager.GetString("ALL_FIELDS_MANDATORY_MSG", resourceCulture);
            }
        }
        
        internal static string BORROWING_ERROR_FOUND_FORMAT {
            get {
                return ResourceManager.GetString("BORROWING_ERROR_FOUND_FORMAT", resourceCulture);
            }
        }
        
        internal static string BORROWING_NOTHING_MSG {
            get {
                return ResourceManager.GetString("BORROWING_NOTHING_MSG", resourceCulture);
            }
        }
        
        internal static string BORROWING_OK_UNTIL_FORMAT {
            get {
                return ResourceManager.GetString("BORROWING_OK_UNTIL_FORMAT", resourceCulture);
            }
        }
        
        internal static string CHECK_CONNECTION_PRESS_REFRESH_MSG {
            get {
                return ResourceManager.GetString("CHECK_CONNECTION_PRESS_REFRESH_MSG", resourceCulture);
            }
        }
        
        internal static string DONT_SHOW_THIS_MESSAGE_AGAIN {
            get {
                return ResourceManager.GetString("DONT_SHOW_THIS_MESSAGE_AGAIN", resourceCulture);
            }
        }
        
        internal static string LICENSE_BORROW_EXPIRED_FORMAT {
            get {
                return ResourceManager.GetString("LICENSE_BORROW_EXPIRED_FORMAT", resourceCulture);
            }
        }
        
        internal static string LICENSE_BORROW_WILL_EXPIRE_FORMAT {
            get {
                return ResourceManager.GetString("LICENSE_BORROW_WILL_EXPIRE_FORMAT", resourceCulture);
            }
        }
        
        internal static string LICENSE_EXPIRATION_REACHED_FORMAT {
            get {
                return ResourceManager.GetString("LICENSE_EXPIRATION_REACHED_FORMAT", resourceCulture);
            }
        }
        
        internal static string LICENSE_LEVEL_NOT_BLANK_MSG {
            get {
                return ResourceManager.GetString("LICENSE_LEVEL_NOT_BLANK_MSG", resourceCulture);
            }
        }
        
        internal static string LICENSE_RELOAD_MSG {
            get {
                return ResourceManager.GetString("LICENSE_RELOAD_MSG", resourceCulture);
            }
        }
        
        internal static string LICENSE_WILL_EXPIRE_FORMAT {
            get {
                return ResourceManager.GetString("LICENSE_WILL_EXPIRE_FORMAT", resourceCulture);
            }
        }
        
        internal static string NO_BORROWABLE_FOUND {
            get {
                return ResourceManager.GetString("NO_BORROWABLE_FOUND", resourceCulture);
            }
        }
        
        internal static string PERMANENT_LICENSE {
            get {
                return ResourceManager.GetString("PERMANENT_LICENSE", resourceCulture);
            }
        }
        
        internal static string PREKEY_COPIED_FORMAT {
            get {
                return ResourceManager.GetString("PREKEY_COPIED_FORMAT", resourceCulture);
            }
        }
        
        internal static string PREKEY_SENT_MSG {
            get {
                return ResourceManager.GetString("PREKEY_SENT_MSG", resourceCulture);
            }
        }
        
        internal static string PREKEY_SENT_OK_MSG {
            get {
                return ResourceManager.GetString("PREKEY_SENT_OK_MSG", resourceCulture);
            }
        }
        
        internal static string RETURN_BORROWED_ERROR_FOUND_FORMAT {
            get {
                return ResourceManager.GetString("RETURN_BORROWED_ERROR_FOUND_FORMAT", resourceCulture);
            }
        }
        
        internal static string RETURN_BORROWED_NOTHING_MSG {
            get {
                return ResourceManager.GetString("RETURN_BORROWED_NOTHING_MSG", resourceCulture);
            }
        }
        
        internal static string RETURN_BORROWED_OK_MSG {
            get {
                return ResourceManager.GetString("RETURN_BORROWED_OK_MSG", resourceCulture);
            }
        }
        
        internal static string TOKEN_EXPIRATION_REACHED_FORMAT {
            get {
                return ResourceManager.GetString("TOKEN_EXPIRATION_REACHED_FORMAT", resourceCulture);
            }
        }
        
        internal static string TOKEN_LICENSE_RAN_OUT_FORMAT {
            get {
                return ResourceManager.GetString("TOKEN_LICENSE_RAN_OUT_FORMAT", resourceCulture);
            }
        }
        
        internal static string TOKEN_LICENSE_RUNNING_OUT_FORMAT {
            get {
                return ResourceManager.GetString("TOKEN_LICENSE_RUNNING_OUT_FORMAT", resourceCulture);
            }
        }
        
        internal static string TOKEN_WILL_EXPIRE_FORMAT {
            get {
                return ResourceManager.GetString("TOKEN_WILL_EXPIRE_FORMAT", resourceCulture);
            }
        }
        
        internal static string UNABLE_CHANGE_LICENSESERVER_MSG {
            get {
                return ResourceManager.GetString("UNABLE_CHANGE_LICENSESERVER_MSG", resourceCulture);
            }
        }
        
        internal static string UNABLE_COPY_PREKEY_CLIPBOARD_MSG {
            get {
                return ResourceManager.GetString("UNABLE_COPY_PREKEY_CLIPBOARD_MSG", resourceCulture);
            }
        }
        
        internal static string UNABLE_RETURN_BORROWED_MSG {
            get {
                return ResourceManager.GetString("UNABLE_RETURN_BORROWED_MSG", resourceCulture);
            }
        }
        
        internal static string UNABLE_SEND_PREKEY_MSG {
            get {
                return ResourceManager.GetString("UNABLE_SEND_PREKEY_MSG", resourceCulture);
            }
        }
        
        internal static string UNABLE_SHOW_PREKEY_MSG {
            get {
                return ResourceManager.GetString("UNABLE_SHOW_PREKEY_MSG", resourceCulture);
            }
        }
        
        internal static string UNABLE_START_BORROWING_MSG {
            get {
                return ResourceManager.GetString("UNABLE_START_BORROWING_MSG", resourceCulture);
            }
        }
    }
}
