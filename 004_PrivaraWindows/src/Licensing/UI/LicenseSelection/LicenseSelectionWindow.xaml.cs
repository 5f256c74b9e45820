/*
 * Shows a dialog for choosing between a license server and a license folder, and edits a
 * LicenseInfo through LicenseSelectionWindowViewModel. Init copies the LicenseInfo into the view
 * model with UpdateUI, wires the commands and only then sets DataContext. OK validates through the
 * view model, copies the values back with UpdateData and closes with DialogResult true. Additional
 * servers are stored as one comma-separated string but edited one per line, so UpdateUI and
 * UpdateData convert between the two forms. Init must run before the dialog is shown, because the
 * commands exist only after it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Privara.Licensing;
using Privara.Licensing.UI;
using System.Windows.Interop;
using Core.GUI.MVVM.Commands;

namespace Privara.Windows.Licensing.UI.LicenseSelection {
  public partial class LicenseSelectionWindow : Window {
    public LicenseSelectionWindowViewModel ViewModel { get; private set; }

    private LicenseInfo licenseInfo;
    private IEnumerable<LicenseLevel> availableLevels;
    private bool useAdministrativeRights;

    public LicenseSelectionWindow() {
      InitializeComponent();
      ViewModel = new LicenseSelectionWindowViewModel();
    }

    /// <summary>
    /// lic may be null, in which case UpdateUI leaves the view model defaults in place: server mode
    /// on and the file group hidden.
    /// </summary>
    public void Init(LicenseInfo lic,IEnumerable<LicenseLevel> available, bool useAdministrativeRights) {
      this.licenseInfo = lic;
      this.availableLevels=available;
      this.useAdministrativeRights = useAdministrativeRights;
      UpdateUI();

      ViewModel.ShowMoreOptionsCommand = new DelegateCommand<object>(_ => DoShowMoreOptions());
      ViewModel.ShowLicenseFileSelectionCommand = new DelegateCommand<object>(_ => SelectLicenseFolderClicked());
      ViewModel.ShowRequestLicenseCommand = new DelegateCommand<object>(_ => DoRequestLicense());
      ViewModel.OkCommand = new DelegateCommand<object>(_ => OkClicked());
      ViewModel.CancelCommand = CancelCommand.Instance;
      // Assigned after the view model is filled and the commands are set, so the bindings start
      // from the final values.
      DataContext = ViewModel;
    }

    public void Init(LicenseInfo lic,bool useAdministrativeRights) {
      Init(lic,null,useAdministrativeRights);
    }

    private void DoRequestLicense() {
      LicenseRequest.LicenseRequestWindow window = new LicenseRequest.LicenseRequestWindow();
      window.Owner = this;
      window.ShowDialog();
    }

    private void DoShowMoreOptions() {
      ShowLicenseFileGroup();
      ShowLevelGroup();
    }

    private void ShowLevelGroup() {
    }

    private void HideLevelGroup() {
    }

    /// <summary>
    /// This flag also changes validation, because the view model checks the license file option
    /// only while the group is shown.
    /// </summary>
    private void ShowLicenseFileGroup() {
      ViewModel.ShowLicenseFileConfig=true;
    }

    private void HideLicenseFileGroup() {
      ViewModel.ShowLicenseFileConfig=false;
    }

    private void UpdateUI() {
      if(licenseInfo!=null) {
        ViewModel.UseLicenseFile=licenseInfo.UseFile;
        ViewModel.LicenseFile=licenseInfo.LicenseFolderPath;
        ViewModel.UseLicenseServer=licenseInfo.UseServer;
        ViewModel.ServerName=licenseInfo.ServerName;
        
        // LicenseInfo keeps the port as text, so an empty or non-numeric value leaves
        // ViewModel.Port null, and ValidatePort then reports it in server mode.
        int port = 0;
        if(int.TryParse(licenseInfo.Port, out port)) {
          ViewModel.Port=port;
        }
        
        var servers=licenseInfo.AdditionalServers;
        // Spaces are removed before splitting into lines, so "a, b,c" becomes "a,b,c" and then
        // "a\r\nb\r\nc".
        if(!string.IsNullOrWhiteSpace(servers)) {
          servers=servers.Replace(" ","");
          ViewModel.AdditionalServers=servers.Replace(",","\r\n");
        }

        ViewModel.IsLicenseCluster=licenseInfo.ServersAsCluster;

        // The file group also opens when only a folder path is stored, even if UseFile is false.
        if(licenseInfo.UseFile||!string.IsNullOrWhiteSpace(licenseInfo.LicenseFolderPath)) {
          ShowLicenseFileGroup();
        } else {
          HideLicenseFileGroup();
        }

        int timeout = 0;
        if (int.TryParse(licenseInfo.FlexLmTimeout, out timeout)) {
          ViewModel.FlexLmTimeout=timeout;
        }
      }
    }

    /// <summary>
    /// Reverses UpdateUI, writing the view model into licenseInfo and creating a new instance if
    /// Init got null.
    /// </summary>
    private void UpdateData() {
      if(licenseInfo==null) {
        licenseInfo=new LicenseInfo();
      }

      licenseInfo.UseFile=ViewModel.UseLicenseFile;
      licenseInfo.LicenseFolderPath=ViewModel.LicenseFile;
      licenseInfo.UseServer=ViewModel.UseLicenseServer;
      licenseInfo.ServerName=ViewModel.ServerName;
      // A null port leaves the previously stored port unchanged, whereas a null timeout below
      // clears FlexLmTimeout.
      if(ViewModel.Port.HasValue) {
        licenseInfo.Port=ViewModel.Port.Value.ToString();
      }
      var servers=ViewModel.AdditionalServers;
      if(!string.IsNullOrWhiteSpace(servers)) {
        // Joins the edited lines back with commas, so "a\r\nb" becomes "a,b"; blank text is stored
        // as it is.
        servers=servers.Replace("\r\n",",");
      }
      licenseInfo.AdditionalServers = servers;
      licenseInfo.ServersAsCluster=ViewModel.IsLicenseCluster;

      if (ViewModel.FlexLmTimeout.HasValue) {
        licenseInfo.FlexLmTimeout = ViewModel.FlexLmTimeout.ToString();
      } else {
        licenseInfo.FlexLmTimeout = null;
      }
    }

    private bool ValidateUI() {
      return ViewModel.IsValid();
    }

    private void UseLicenseServerChanged() {
    }

    /// <summary>
    /// Opens the browser at the current folder if one is set, changes LicenseFile only on OK, and
    /// disposes the dialog afterwards.
    /// </summary>
    private void SelectLicenseFolderClicked() {
      Privara.Windows.Forms.FolderBrowserDialogEx dlg = new Privara.Windows.Forms.FolderBrowserDialogEx();
      dlg.ShowEditBox=true;
      dlg.ShowNewFolderButton=false;
      dlg.DontIncludeNetworkFoldersBelowDomainLevel=true;
      if (!string.IsNullOrWhiteSpace(ViewModel.LicenseFile))
        dlg.SelectedPath=ViewModel.LicenseFile;
      
      var res=dlg.ShowDialog();
      if(System.Windows.Forms.DialogResult.OK==res) {
        ViewModel.LicenseFile=dlg.SelectedPath;
      }
      dlg.Dispose();
    }

    /// <summary>
    /// Invalid input keeps the window open and writes nothing; setting DialogResult true makes
    /// ShowDialog return true to the caller.
    /// </summary>
    private void OkClicked() {
      if(ValidateUI()) {
        UpdateData();
        this.DialogResult=true;
        Close();
      }
    }

    private void UpdateDescription() {
    }

    private void checkBoxUseLicenseServer_CheckedChanged(object sender,EventArgs e) {
      UseLicenseServerChanged();
    }

    private void comboBoxLicenseLevel_SelectedIndexChanged(object sender,EventArgs e) {
      UpdateDescription();
    }

    private void Window_Loaded(object sender,RoutedEventArgs e) {
    }

    private void ThisWindow_SourceInitialized(object sender,EventArgs e) {
      ThisWindow.RemoveIcon();
    }
  }
}
