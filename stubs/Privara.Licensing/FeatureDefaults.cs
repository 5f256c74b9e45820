// Stand-in for the licence library's FeatureDefaults, written from its caller in this tree
// (004_PrivaraWindows LicenseSelectionWindowViewModel): the bounds a FlexLM timeout must lie
// within, in seconds.
namespace Privara.Licensing
{
    public static class FeatureDefaults
    {
        public const int MinEnvFlexLmTimeout = 1;
        public const int MaxEnvFlexLmTimeout = 60;
    }
}
