/*
 * Supplies a fixed application name, with a version appended by AppNameUtils.ConcatVersion on
 * every read, plus a description string from Properties.Resources.
 */
using Core.Utils;

namespace Core.GUI.Resources
{
    public static class PTCIntegrityResources
    {
        private const string AppNameConstant = "PTC Windchill RV&S";

        public static string AppName => Core.Utils.AppNameUtils.ConcatVersion(AppNameConstant);
        public static string AppDescription => Properties.Resources.PTCIntegrityRequirementsDescription;
    }
}
