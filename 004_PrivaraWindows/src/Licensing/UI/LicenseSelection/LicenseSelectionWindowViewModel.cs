/*
 * Holds the license dialog's editable settings and validates them field by field by overriding
 * OnValidateField from ValidatableViewModelBase. The checks depend on one another. Server name and
 * port are required only in server mode, and the license file checks apply only while the file
 * group is shown. The timeout is optional but must lie within the FeatureDefaults bounds. The
 * window fills these properties, shows or hides the file group and calls IsValid before accepting
 * the input.
 */
using Privara.Licensing;
using Core.GUI.MVVM.Commands;
using Core.GUI.MVVM.ViewModels;

namespace Privara.Windows.Licensing.UI.LicenseSelection {
  public class LicenseSelectionWindowViewModel : ValidatableViewModelBase {
    /// <summary>
    /// These strings are matched against the field names in OnValidateField, so each must stay
    /// equal to its property's name.
    /// </summary>
    public static readonly string UseLicenseServerPropertyName = "UseLicenseServer";
    public static readonly string ServerNamePropertyName = "ServerName";
    public static readonly string PortPropertyName = "Port";
    public static readonly string ShowLicenseFileConfigPropertyName = "ShowLicenseFileConfig";
    public static readonly string UseLicenseFilePropertyName = "UseLicenseFile";
    public static readonly string LicenseFilePropertyName = "LicenseFile";
    public static readonly string FlexLmTimeoutPropertyName = "FlexLmTimeout";

    /// <summary>
    /// Server mode is on by default, so a fresh dialog requires a server name and a port until the
    /// user unchecks it.
    /// </summary>
    private bool myUseLicenseServer = true;
    public bool UseLicenseServer {
      get { return myUseLicenseServer ; }
      set {
        myUseLicenseServer = value;
        OnPropertyChanged(UseLicenseServerPropertyName); }
    }
    /// <summary>
    /// ServerName, Port, AdditionalServers and IsLicenseCluster are plain auto properties and raise
    /// no OnPropertyChanged.
    /// </summary>
    public string ServerName { get; set; }

    public int? Port { get; set; }

    public string AdditionalServers { get; set; }

    public bool IsLicenseCluster { get; set; }

    private bool myShowLicenseFileConfig = false;
    public bool ShowLicenseFileConfig {
      get { return myShowLicenseFileConfig ; }
      set {
        myShowLicenseFileConfig = value ;
        OnPropertyChanged(ShowLicenseFileConfigPropertyName); }
    }
    private bool myUseLicenseFile =false;
    public bool UseLicenseFile {
      get { return myUseLicenseFile ;}
      set {
        myUseLicenseFile = value ;
        OnPropertyChanged(UseLicenseFilePropertyName); }
    }

    private string myLicenseFile = string.Empty;
    public string LicenseFile {
      get { return myLicenseFile ; }
      set {
        myLicenseFile = value ;
        OnPropertyChanged(LicenseFilePropertyName); }
    }

    private int? myFlexLmTimeout = null;
    public int? FlexLmTimeout {
      get { return myFlexLmTimeout ;}
      set {
        myFlexLmTimeout = value ;
        OnPropertyChanged(FlexLmTimeoutPropertyName); }
    }

    public CommandBase ShowMoreOptionsCommand { get; set; }
    public CommandBase ShowLicenseFileSelectionCommand { get; set; }
    public CommandBase ShowRequestLicenseCommand { get; set; }
    public CommandBase OkCommand { get; set; }
    public CommandBase CancelCommand { get; set; }

    /// <summary>
    /// Returns an empty string when the field is valid or has no rule, and a message otherwise;
    /// both mode flags share the same combined check.
    /// </summary>
    protected override string OnValidateField(string fieldName) {
      string res = string.Empty;

      if(fieldName==UseLicenseServerPropertyName
          || fieldName==UseLicenseFilePropertyName) {
        res = ValidateUseServerOrFile();
      }else if(fieldName==ServerNamePropertyName) {
        res=ValidateServerName();
      } else if(fieldName==PortPropertyName) {
        res=ValidatePort();
      } else if(fieldName==LicenseFilePropertyName) {
        res=ValidateLicenseFile();
      } else if(fieldName==FlexLmTimeoutPropertyName) {
        res=ValidateFlexLmTimeout();
      }
      return res;
    }

    private string ValidateUseServerOrFile() {
      string res = string.Empty;
      
      // With the file group hidden, only server mode counts: UseLicenseServer false gives
      // LicenseServerRequiredMsg even when UseLicenseFile is true.
      if(ShowLicenseFileConfig) {
        if(!UseLicenseServer&&!UseLicenseFile) {
          res = LicenseSelectionWindowResources.LicenseServerOrFileRequiredMsg;
        }
      } else {
        if (!UseLicenseServer) {
          res = LicenseSelectionWindowResources.LicenseServerRequiredMsg;
        }
      }
      
      return res;
    }

    private string ValidateServerName() {
      if(UseLicenseServer && string.IsNullOrWhiteSpace(ServerName)) {
        return LicenseSelectionWindowResources.ServerNameRequiredMsg;
      }
      return string.Empty;
    }

    private string ValidatePort() {
      // The port is required only in server mode; its box is disabled otherwise.
      if(UseLicenseServer) {
        if(Port==null)
          return LicenseSelectionWindowResources.PortRequiredMsg;
      }
      return string.Empty;
    }

    private string ValidateLicenseFile() {
      // Fails only when the group is shown, file mode is on and the path is blank or whitespace.
      if(ShowLicenseFileConfig && UseLicenseFile && string.IsNullOrWhiteSpace(LicenseFile)) {
        return LicenseSelectionWindowResources.LicenseFileRequiredMsg;
      }
      return string.Empty;
    }

    private string ValidateFlexLmTimeout() {
      string res = string.Empty;
      
      // Null means no timeout and passes. The bounds are inclusive, so a value equal to the
      // minimum or maximum is accepted, and the message gets both bounds as format arguments.
      if(FlexLmTimeout != null) {
        if(FlexLmTimeout<FeatureDefaults.MinEnvFlexLmTimeout ||FlexLmTimeout > FeatureDefaults.MaxEnvFlexLmTimeout) {
          res = string.Format(LicenseSelectionWindowResources.TimeoutErrorMsgFormat,FeatureDefaults.MinEnvFlexLmTimeout,FeatureDefaults.MaxEnvFlexLmTimeout);
        }
      }

      return res;
    }
  }
}
