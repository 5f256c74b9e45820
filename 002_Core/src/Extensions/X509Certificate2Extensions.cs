using Core.Security.X509;
using SRL.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Core.Extensions
{
    /// <summary>
    /// Extensiones para X509Certificate2
    /// </summary>
    public static class X509Certificate2Extensions
    {
        // https://learn.microsoft.com/es-es/windows-server/networking/core-network-guide/cncg/server-certs/configure-the-server-certificate-template
        // https://oidref.com/1.3.6.1.4.1.311.20.2.2
        /// <summary>
        /// Id del OID para comprobar que el certificado ha sido emitido para tarjeta inteligente.
        /// </summary>
        private const string OID_VALUE_SMARTCARDLOGON = "1.3.6.1.4.1.311.20.2.2";

        // https://oidref.com/1.3.6.1.5.5.7.3.2
        /// <summary>
        /// Id del OID para comprobar que el certificado ha sido emitido para Client Authentication.
        /// </summary>
        private const string OID_VALUE_CLIENTAUTHENTICATION = "1.3.6.1.5.5.7.3.2";

        /// <summary>
        /// Valida un certificado x509
        /// ¡¡OJO!! Para comprobar que es correcto el certificado da igual si el certificado es válido o no.
        /// Simplemente comprueba que esté bien y se pueda seguir el chain siguiendo los parámetros buscados.
        /// https://learn.microsoft.com/es-es/dotnet/api/system.security.cryptography.x509certificates.x509certificate.verify?view=net-7.0#system-security-cryptography-x509certificates-x509certificate-verify
        /// </summary>
        /// <param name="certificate">Certificado</param>
        /// <param name="VerificationFlags">Flags que se piden durante la construcción del chain</param>
        /// <param name="RevocationMode">Modo de revocación que marca que si hay red obligatoriamente debe de consultar online, etc.</param>
        /// <param name="storeToCheckThatCotainsCertificateForSubject">Si se indica comprueba que el certificado subject esté dado de alta en el store</param>
        /// <returns>true si el certificado está bien y se puede construir el chain con esos parámetros.</returns>
        public static bool ValidateCertificate(this X509Certificate2 certificate, X509VerificationFlags VerificationFlags, X509RevocationMode RevocationMode, X509PRIVARACustomStore storeToCheckThatCotainsCertificateForSubject = null)
        {
            // Starts as false, so a null certificate or a thrown exception makes the method return
            // false.
            bool? bValidated = false;
            if (certificate != null)
            {
                try
                {
                    using (X509Chain chain = new X509Chain())
                    {
                        //Para que los flags para la politica sean correctos
                        chain.ChainPolicy.VerificationFlags = VerificationFlags;
                        // The caller's revocation mode decides whether revocation is checked
                        // online, offline or not at all, so the same certificate can pass or fail
                        // depending on network access.
                        chain.ChainPolicy.RevocationMode = RevocationMode;

                        // Build reports whether a chain could be formed under these flags. A
                        // certificate that is expired or revoked can still pass if the flags allow
                        // it.
                        bValidated = chain.Build(certificate);
                        // The store lookup runs only when a store is given and the chain built.
                        // Otherwise the Build result stands as the final answer.
                        if (bValidated.GetValueOrDefault(true) && storeToCheckThatCotainsCertificateForSubject != null && bValidated != null)
                        {
                            //Si el store esta definido y el algoritmo se ha ejecutado bien, intentar comprobar que el subject esta en la lista del store de disco correcto
                            string strSearchError = null;
                            IEnumerable<X509Certificate2> certs = storeToCheckThatCotainsCertificateForSubject.SearchCertificates(new List<X509CertificateFindCriteria>(
                            new X509CertificateFindCriteria[] {
                                //Probamos con el método .Subject.StartWith("CN=") porque en .net il cambia el orden de los parámetros del subject
                                new X509CertificateFindCriteria(X509FindType.FindBySubjectDistinguishedName, certificate.Subject.StartsWith("CN=") ? certificate.Subject : "CN=" + certificate.Subject, false)
                            }), ref strSearchError);

                            // If the search returns null, the null-conditional comparison yields
                            // false, so a failed search counts as not found. The search error text
                            // is ignored.
                            bValidated = certs?.Count() > 0;
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception from chain building or the store search is reported as not
                    // valid rather than passed on to the caller.
                    bValidated = false;
                }
            }
            // Maps a null value to false.
            return bValidated.GetValueOrDefault();
        }

        /// <summary>
        /// Comprueba si es un certificado de tipo Tarjeta inteligente y para identificación de cliente.
        /// </summary>
        /// <param name="certificate">Certificado</param>
        /// <returns>Si es de tarjeta inteligente o no.</returns>
        public static bool IsFromSmartCardAndForClientAuthentication(this X509Certificate2 certificate)
        {
            bool retValue = false;
            if (certificate != null)
            {
                try
                {
                    if (certificate?.Extensions != null)
                    {
                        bool isForSmartCard = false, isForClientAuthentication = false;
                        X509ExtensionEnumerator extensionEnumerator = certificate.Extensions.GetEnumerator();
                        OidEnumerator enumerator = null;
                        // Stops scanning extensions as soon as both usages have been found.
                        while (retValue == false && extensionEnumerator.MoveNext())
                        {
                            // Only extensions that cast to an enhanced key usage extension are
                            // inspected. Other extension types are skipped.
                            if (extensionEnumerator.Current.TryCastObjectToType(out X509EnhancedKeyUsageExtension extensionToCheck) && extensionToCheck.EnhancedKeyUsages != null)
                            {
                                enumerator = extensionToCheck.EnhancedKeyUsages.GetEnumerator();
                                while (retValue == false && enumerator.MoveNext())
                                {
                                    if (enumerator.Current != null)
                                    {
                                        // Once a flag is true it is never reset. A later usage in
                                        // the list cannot undo an earlier match.
                                        if (isForSmartCard == false)
                                        {
                                            isForSmartCard = enumerator.Current.Value.Compare(X509Certificate2Extensions.OID_VALUE_SMARTCARDLOGON);
                                        }

                                        if (isForClientAuthentication == false)
                                        {
                                            isForClientAuthentication = enumerator.Current.Value.Compare(X509Certificate2Extensions.OID_VALUE_CLIENTAUTHENTICATION);
                                        }
                                        // The flags persist across extensions, so the two usages
                                        // may be found in different enhanced key usage extensions
                                        // and still give true.
                                        retValue = isForSmartCard && isForClientAuthentication;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // A certificate whose extensions cannot be read is treated as not a smart-card
                    // client certificate.
                    retValue = false;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Comprueba si es un certificado para identificación de cliente.
        /// </summary>
        /// <param name="certificate">Certificado</param>
        /// <returns>Si es para identificación de cliente o no.</returns>
        public static bool IsForClientAuthentication(X509Certificate2 certificate)
        {
            bool retValue = false;
            if (certificate != null)
            {
                try
                {
                    if (certificate?.Extensions != null)
                    {
                        bool isForClientAuthentication = false;
                        X509ExtensionEnumerator extensionEnumerator = certificate.Extensions.GetEnumerator();
                        OidEnumerator enumerator = null;
                        // Returns true on the first client authentication usage found. The rest of
                        // the usages are not examined.
                        while (retValue == false && extensionEnumerator.MoveNext())
                        {
                            if (extensionEnumerator.Current.TryCastObjectToType(out X509EnhancedKeyUsageExtension extensionToCheck) && extensionToCheck.EnhancedKeyUsages != null)
                            {
                                enumerator = extensionToCheck.EnhancedKeyUsages.GetEnumerator();
                                while (retValue == false && enumerator.MoveNext())
                                {
                                    if (enumerator.Current != null)
                                    {
                                        // This check and the assignment below make the method
                                        // return true as soon as one usage matches the client
                                        // authentication OID.
                                        if (isForClientAuthentication == false)
                                        {
                                            isForClientAuthentication = enumerator.Current.Value.Compare(X509Certificate2Extensions.OID_VALUE_CLIENTAUTHENTICATION);
                                        }
                                        retValue = isForClientAuthentication;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Exceptions while reading the extensions give false, the same result as a
                    // certificate without the usage.
                    retValue = false;
                }
            }
            return retValue;
        }
    }
}
