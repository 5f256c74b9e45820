/*
 * Declares a contract exposing a settable user name for login-related types.
 */
namespace ProxyManager.Bll
{
    public interface ILogin
    {
        string UserName { get; set; }
    }
}
