using Core.GUI.Properties;

namespace Core.GUI.Resources.KM
{
  /// <summary>
  /// Localizable application-specific strings for Knowledge Manager application.
  /// </summary>
  public static class KMResources
  {
    /// <summary>
    /// This name is fixed rather than localized or tied to the license mode, and there is no
    /// description property.
    /// </summary>
    private const string AppNameConstant = "KNOWLEDGE Manager";

    /// <summary>
    /// To get again the default application name and description.
    /// </summary>
    public static void SetDefaultAppInfo()
    {
      BaseResources.SetDefaultAppInfo(AppName);
    }

    /// <summary>
    /// The name of the Knowledge Manager application.
    /// </summary>
    public static string AppName
    {
      get
      {
        // Only the version suffix varies; the base text stays the constant above.
        return Core.Utils.AppNameUtils.ConcatVersion(AppNameConstant);
      }
    }
  }
}
