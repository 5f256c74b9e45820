// Stand-in for the licence library's PrekeyInfo, written from its callers in this tree
// (004_PrivaraWindows LicenseRequestWindow and the prekey settings file): the contact details
// sent with a licence request.
namespace Privara.Licensing.UI
{
    public class PrekeyInfo
    {
        public string Username { get; set; }
        public string Company { get; set; }
        public string Telephone { get; set; }
        public string Mail { get; set; }
    }
}
