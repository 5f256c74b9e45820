using Core.GUI.Properties;

namespace Core.GUI.Resources.IBMRationalDoors
{
  /// <summary>
  /// Localizable IBM Rational DOORS application-related resources.
  /// </summary>
  public static class IBMRationalDoorsResources
  {
    /// <summary>
    /// This name is fixed, while the description below is localized.
    /// </summary>
    private const string AppNameConstant = "IBM Rational DOORS";

    /// <summary>
    /// The name of the IBM Rational DOORS application.
    /// </summary>
    public static string AppName
    {
      // This class has no SetDefaultAppInfo, so this name never becomes the shared default from
      // here.
      get { return Core.Utils.AppNameUtils.ConcatVersion(AppNameConstant); }
    }

    /// <summary>
    /// The description of the IBM Rational DOORS application.
    /// </summary>
    public static string AppDescription
    {
      get { return Properties.Resources.IBMRationalDOORSAppDescription; }
    }
  }
}
