/*
 * Supplies the display name and description for one integration, with the name passed through
 * AppNameUtils.ConcatVersion.
 */
using Core.GUI.Properties;
using Core.Utils;

namespace Core.GUI.Resources
{
    public static class IBMRationalDOORS_NextGeneration
    {
        private const string AppNameConstant = "IBM Engineering DOORS Next (DNG)";
        public static string AppName
        {
            get
            {
                // This is computed again on every read; it is not cached.
                return AppNameUtils.ConcatVersion(AppNameConstant);
            }
        }
        public static string AppDescription
        {
            get
            {
                return Properties.Resources.IBMRationalDOORS_NextGenerationAppDescription;
            }
        }
    }
}
