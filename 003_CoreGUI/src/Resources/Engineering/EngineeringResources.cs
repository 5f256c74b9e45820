namespace Core.GUI.Resources.Engineering
{
  /// <summary>
  /// Localizable application-specific strings for Engineering application.
  /// </summary>
  public static class EngineeringResources
  {
    /// <summary>
    /// To get again the default application name and description.
    /// </summary>
    public static void SetDefaultAppInfo()
    {
      // Resets the shared app info to this application's versioned name.
      BaseResources.SetDefaultAppInfo(AppName);
    }

    /// <summary>
    /// The name of the Engineering application.
    /// </summary>
    public static string AppName
    {
      get
      {
        // The base name depends on the license mode; the version is added by ConcatVersion.
        return Core.Utils.AppNameUtils.ConcatVersion(LicenseModeResources.ESName);
      }
    }

    /// <summary>
    /// The description of the Engineering application.
    /// </summary>
    public static string AppDescription
    {
      // The description is taken straight from the license mode resources, with no version.
      get { return LicenseModeResources.ESDescription; }
    }
  }
}
