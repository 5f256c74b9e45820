namespace Core.GUI.Resources.RAT
{
  /// <summary>
  /// Localizable application-specific strings for RAT application.
  /// </summary>
  public static class RATResources
  {
    /// <summary>
    /// To get again the default application name and description.
    /// </summary>
    public static void SetDefaultAppInfo()
    {
      // Resets the shared app info to the versioned RAT name.
      BaseResources.SetDefaultAppInfo(AppName);
    }

    /// <summary>
    /// The name of the RAT application.
    /// </summary>
    public static string AppName
    {
      get
      {
        // The license mode resources supply the base name; ConcatVersion adds the version.
        return Core.Utils.AppNameUtils.ConcatVersion(LicenseModeResources.RATName);
      }
    }

    /// <summary>
    /// The description of the RAT application.
    /// </summary>
    public static string AppDescription
    {
      get { return LicenseModeResources.RATDescription; }
    }
  }
}
