// Stands in for Cake.DomainReuser.BLL.UsersRepository of the Cake DomainReuser library, the
// directory (AD/LDAP) sign-in. This stand-in reaches no directory and grants nothing: every
// sign-in is refused and no one is an administrator.
namespace Cake.DomainReuser.BLL
{
    public static class UsersRepository
    {
        public static bool ValidateLdap(ADIntegration integration, out bool isAdmin)
        {
            isAdmin = false;
            return false;
        }
    }
}
