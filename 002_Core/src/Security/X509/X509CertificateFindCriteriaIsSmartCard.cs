/*
 * Marker subclass of the find criteria: the public constructor fixes a certificate-policy search
 * with an empty value and valid-only set, and providers recognise it by its type.
 */
using System.Security.Cryptography.X509Certificates;

namespace Core.Security.X509
{
  public class X509CertificateFindCriteriaIsSmartCard : X509CertificateFindCriteria
  {
    public X509CertificateFindCriteriaIsSmartCard()
        : this(X509FindType.FindByCertificatePolicy, string.Empty, true) { }

    internal X509CertificateFindCriteriaIsSmartCard(X509FindType criteria,
                                                    object criteriaValue, bool onlyValidCertificates)
        : base(criteria, criteriaValue, onlyValidCertificates)
    {

    }
  }
}
