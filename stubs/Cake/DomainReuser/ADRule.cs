// Stands in for Cake.DomainReuser.BLL.ADRule of the Cake DomainReuser library: an Active Directory
// rule. This tree only stores rules (ProxyManager.Bll.ADRulesManager writes and reads an
// ObservableCollection<ADRule> with XmlSerializer) and sets none of their members, so the type
// holds none; it is public with a parameterless constructor so XmlSerializer can handle it.
namespace Cake.DomainReuser.BLL
{
    public class ADRule
    {
    }
}
