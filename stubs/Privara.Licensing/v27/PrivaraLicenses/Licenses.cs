// Stand-in for the licence library's catalogue of licences, written from its caller in this tree
// (004_PrivaraWindows LicenseExtensions). The catalogue itself is not in the tree, so the
// stand-in knows no token licence.
namespace Privara.Licensing.v27.PrivaraLicenses
{
    public static class Licenses
    {
        public static bool IsTokenLicense(string key)
        {
            return false;
        }
    }
}
