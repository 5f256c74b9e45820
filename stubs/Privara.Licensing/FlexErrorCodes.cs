// Stand-in for the licence library's FlexErrorCodes, written from its caller in this tree
// (004_PrivaraWindows LicenseBorrowingWindow): the error codes that mean the licence server could
// not be reached.
namespace Privara.Licensing
{
    public static class FlexErrorCodes
    {
        public const int CannotConnectToServer = -15;
        public const int ServerDown = -96;

        public static bool IsServerConnectionError(int errorCode)
        {
            return errorCode == CannotConnectToServer || errorCode == ServerDown;
        }
    }
}
