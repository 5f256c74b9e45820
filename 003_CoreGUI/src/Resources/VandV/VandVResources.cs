namespace Core.GUI.Resources.VandV
{
  /// <summary>
  /// Localizable application-specific strings for V&V application.
  /// </summary>
  public static class VandVResources
  {
    /// <summary>
    /// To get again the default application name and description.
    /// </summary>
    public static void SetDefaultAppInfo()
    {
      // Resets the shared app info to the versioned V&V name.
      BaseResources.SetDefaultAppInfo(AppName);
    }

    /// <summary>
    /// The name of the V&V application.
    /// </summary>
    public static string AppName
    {
      get
      {
        // The name comes from the license mode resources with the version appended.
        return Core.Utils.AppNameUtils.ConcatVersion(LicenseModeResources.VVName);
      }
    }

    /// <summary>
    /// The description of the V&V application.
    /// </summary>
    public static string AppDescription
    {
      get { return LicenseModeResources.VVDescription; }
    }
  }
}
