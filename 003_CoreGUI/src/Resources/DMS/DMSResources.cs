namespace Core.GUI.Resources.DMS
{

  /// <summary>
  /// Localizable application-specific strings for DMS Webservice
  /// </summary>
  public static class DMSResources
  {
    /// <summary>
    /// To get again the default application name and description.
    /// </summary>
    public static void SetDefaultAppInfo()
    {
      // Resets the shared app info to the versioned DMS name.
      BaseResources.SetDefaultAppInfo(AppName);
    }

    /// <summary>
    /// The name of the DMS application.
    /// </summary>
    public static string AppName
    {
      get
      {
        // The base name comes from the license mode resources, followed by the version.
        return Core.Utils.AppNameUtils.ConcatVersion(LicenseModeResources.DMSName);
      }
    }

    /// <summary>
    /// The description of the DMS application.
    /// </summary>
    public static string AppDescription
    {
      get { return LicenseModeResources.DMSDescription; }
    }
  }
}
