using Core.GUI.Properties;
using Core.Utils;

namespace Core.GUI.Resources.Traceability
{
  /// <summary>
  /// Localizable application-specific strings for Traceability application.
  /// </summary>
  public static class TraceabilityResources
  {
    /// <summary>
    /// To get again the default application name and description.
    /// </summary>
    public static void SetDefaultAppInfo()
    {
      // Passes the versioned name, so the shared default app info always carries the version
      // suffix.
      BaseResources.SetDefaultAppInfo(AppName);
    }

    /// <summary>
    /// The name of the Traceability application.
    /// </summary>
    public static string AppName
    {
      get
      {
        // The base name comes from the license mode, so the shown name follows the active license
        // and then gets the version appended.
        return AppNameUtils.ConcatVersion(LicenseModeResources.TSName);
      }
    }

    /// <summary>
    /// The description of the Traceability application.
    /// </summary>
    public static string AppDescription
    {
      // Unlike AppName, the description is returned without a version.
      get { return LicenseModeResources.TSDescription; }
    }
  }
}
