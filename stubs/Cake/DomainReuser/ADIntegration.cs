// Stands in for Cake.DomainReuser.BLL.ADIntegration and ADIntegrationMode of the Cake DomainReuser
// library: the Active Directory settings that ProxyManager.Bll.LoginControllerBL hands to
// UsersRepository.ValidateLdap.
using System.Collections.ObjectModel;

namespace Cake.DomainReuser.BLL
{
    public enum ADIntegrationMode
    {
        NoIntegration
    }

    public class ADIntegration
    {
        public ADIntegrationMode IntegrationMode { get; set; }

        public ObservableCollection<ADRule> UserRules { get; set; }

        public ObservableCollection<ADRule> AdminRules { get; set; }
    }
}
