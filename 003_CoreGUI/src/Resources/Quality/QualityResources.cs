namespace Core.GUI.Resources.Quality
{
  /// <summary>
  /// Localizable application-specific strings for Quality application.
  /// </summary>
  public static class QualityResources
  {
    /// <summary>
    /// To get again the default application name and description.
    /// </summary>
    public static void SetDefaultAppInfo()
    {
      // Resets the shared app info to the versioned Quality name.
      BaseResources.SetDefaultAppInfo(AppName);
    }

    /// <summary>
    /// The name of the Quality application.
    /// </summary>
    public static string AppName
    {
      get
      {
        // The Quality name uses the RQA entries of the license mode resources.
        return Core.Utils.AppNameUtils.ConcatVersion(LicenseModeResources.RQAName);
      }
    }

    /// <summary>
    /// The description of the Quality application.
    /// </summary>
    public static string AppDescription
    {
      get { return LicenseModeResources.RQADescription; }
    }
  }
}
