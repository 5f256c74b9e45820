using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Core.Logging;
using System.Security.Cryptography.X509Certificates;
using Core.Extensions;

namespace Core.Security.X509
{
    /// <summary>
    /// Class to manage any custom X.509 Certificate store.
    /// </summary>
    public class X509PRIVARACustomStore : IDisposable
    {
        /// <summary>
        /// stores the name of the certificate physical store
        /// </summary>
        private string _certificateStoreName = null;

        /// <summary>
        /// stores the name of the certificate physical location
        /// </summary>
        private StoreLocation? _certificateStoreLocation = null;

        /// <summary>
        /// PRIVARA X.509 certificate custom store format.
        /// </summary>
        private const string PRIVARA_STORE_FORMAT = "PRIVARA Trusted Certificates - [{0}]";

        #region Store Methods - Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="X509PRIVARACustomStore" /> class.
        /// </summary>
        /// <param name="storeName">Name of the store.</param>
        /// <param name="storeLocation">The store location.</param>
        public X509PRIVARACustomStore(StoreName storeName, StoreLocation storeLocation)
        {
            // X509Store gives the system name of a built-in store (CertificateAuthority is "CA"), so
            // the store is opened by that name and never gets the PRIVARA prefix.
            this._certificateStoreName =  new X509Store(storeName, storeLocation).Name;
            this._certificateStoreLocation = storeLocation;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="X509PRIVARACustomStore" /> class.
        /// </summary>
        /// <param name="storeName">Name of the store.</param>
        /// <param name="storeLocation">The store location.</param>
        public X509PRIVARACustomStore(string storeName, StoreLocation storeLocation)
        {
            // Validated before the enum check so the store name below is never built from an empty
            // or blank value.
            if (string.IsNullOrWhiteSpace(storeName))
            {
                throw new ArgumentException("[storeName] - cannto be null, empty or whitespace", nameof(storeName));
            }

            // Always use the StoreName Enumeration!!!
            if (Enum.IsDefined(typeof(StoreName), storeName))
            {
                // A string matching a StoreName member exactly, with the same casing, opens that
                // system store under its system name.
                this._certificateStoreName = new X509Store((StoreName)Enum.Parse(typeof(StoreName), storeName), storeLocation).Name;
            }
            else
            {
                // Any other name is wrapped in the PRIVARA format, so "Partners" opens "PRIVARA Trusted
                // Certificates - [Partners]".
                this._certificateStoreName = string.Format(PRIVARA_STORE_FORMAT, storeName);
            }

            this._certificateStoreLocation = storeLocation;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds the certificate
        /// </summary>
        /// <param name="certificate">certificate</param>
        /// <param name="errorMessage">optional, error message</param>
        /// <returns>bool</returns>
        public bool AddCertificate(X509Certificate2 certificate, ref string errorMessage)
        {
            bool succeeded = false;
            X509Store store = null;

            try
            {
                // A null certificate or a store that failed to open leaves succeeded false;
                // errorMessage is set only when opening threw.
                if ((certificate != null) && CreateX509Store(out store, ref errorMessage, OpenFlags.ReadWrite))
                {
                    store.Add(certificate);
                    succeeded = true;
                }
            }
            catch (Exception ex)
            {
                CoreLog.GetInstance().WriteException(ex);
                errorMessage = ex.Message;
            }
            finally
            {
                // Close runs even when Add throws, so the store handle is released on every path.
                if (store != null)
                {
                    store.Close();
                }
            }

            return succeeded;
        }

        /// <summary>
        /// Adds the certificates
        /// </summary>
        /// <param name="certificates">collection of certificates</param>
        /// <param name="errorMessage">optional, error message</param>
        /// <returns>bool</returns>
        public bool AddCertificates(IEnumerable<X509Certificate2> certificates, ref string errorMessage)
        {
            bool succeeded = false;
            X509Store store = null;

            try
            {
                // An empty sequence still opens the store and returns true, because AddRange is
                // called with a zero-length collection.
                if ((certificates != null) && CreateX509Store(out store, ref errorMessage, OpenFlags.ReadWrite))
                {
                    // ToArray enumerates the sequence once here; a lazy source is evaluated at
                    // this point.
                    store.AddRange(new X509Certificate2Collection(certificates.ToArray()));
                    succeeded = true;
                }
            }
            catch (Exception ex)
            {
                CoreLog.GetInstance().WriteException(ex);
                errorMessage = ex.Message;
            }
            finally
            {
                if (store != null)
                {
                    store.Close();
                }
            }

            return succeeded;
        }

        /// <summary>
        /// Removes a certificate from the store
        /// </summary>
        /// <param name="certificate">certificate</param>
        /// <param name="errorMessage">error message</param>
        /// <returns>bool</returns>
        public bool RemoveCertificate(X509Certificate2 certificate, ref string errorMessage)
        {
            bool succeeded = false;
            X509Store store = null;

            try
            {
                // Removing a certificate that is not in the store does not stop succeeded from
                // being set here.
                if ((certificate != null) && CreateX509Store(out store, ref errorMessage, OpenFlags.ReadWrite))
                {
                    store.Remove(certificate);
                    succeeded = true;
                }
            }
            catch (Exception ex)
            {
                CoreLog.GetInstance().WriteException(ex);
                errorMessage = ex.Message;
            }
            finally
            {
                if (store != null)
                {
                    store.Close();
                }
            }

            return succeeded;
        }

        /// <summary>
        /// Removes a collection of certificates from the store
        /// </summary>
        /// <param name="certificates">certificates</param>
        /// <param name="errorMessage">optional, error message</param>
        /// <returns>bool</returns>
        public bool RemoveCertificates(IEnumerable<X509Certificate2> certificates, ref string errorMessage)
        {
            bool succeeded = false;
            X509Store store = null;

            try
            {
                // Count() enumerates the sequence once and ToArray enumerates it again, so a lazy
                // source runs twice.
                if ((certificates != null) && (certificates.Count() > 0)
                    && CreateX509Store(out store, ref errorMessage, OpenFlags.ReadWrite))
                {
                    store.RemoveRange(new X509Certificate2Collection(certificates.ToArray()));
                    succeeded = true;
                }
            }
            catch (Exception ex)
            {
                CoreLog.GetInstance().WriteException(ex);
                errorMessage = ex.Message;
            }
            finally
            {
                if (store != null)
                {
                    store.Close();
                }
            }

            return succeeded;
        }

        /// <summary>
        /// Updates a certificate, deleting it from the store and replacing it with
        /// other one.
        /// </summary>
        /// <param name="oldCertificate">Certificate to be deleted</param>
        /// <param name="newCertificate">Certificate to be added</param>
        /// <param name="errorMessage">error message</param>
        /// <returns>bool</returns>
        public bool UpdateCertificate(X509Certificate2 oldCertificate, X509Certificate2 newCertificate, ref string errorMessage)
        {
            bool succeeded = false;
            X509Store store = null;

            try
            {
                if ((oldCertificate != null) && (newCertificate != null)
                    && CreateX509Store(out store, ref errorMessage, OpenFlags.ReadWrite))
                {
                    // Remove runs before Add, so when both are the same certificate it ends up
                    // present in the store.
                    store.Remove(oldCertificate);
                    // If Add throws after Remove succeeded, the old certificate stays removed and
                    // the method returns false.
                    store.Add(newCertificate);
                    succeeded = true;
                }
            }
            catch (Exception ex)
            {
                CoreLog.GetInstance().WriteException(ex);
                errorMessage = ex.Message;
            }
            finally
            {
                if (store != null)
                {
                    store.Close();
                }
            }

            return succeeded;
        }

        /// <summary>
        /// Updates the certificates, deleting it from the store and replacing it with
        /// other ones.
        /// </summary>
        /// <param name="oldCertificacteToNew">Dictionary[Certificate to be deleted, Certificate to be added]</param>
        /// <param name="errorMessage">error message</param>
        /// <returns>bool</returns>
        public bool UpdateCertificates(IDictionary<X509Certificate2, X509Certificate2> oldCertificacteToNew, ref string errorMessage)
        {
            bool succeeded = false;
            X509Store store = null;

            try
            {
                if ((oldCertificacteToNew != null) && (oldCertificacteToNew.Count > 0)
                    && (CreateX509Store(out store, ref errorMessage, OpenFlags.ReadWrite)))
                {
                    // All keys are removed before any value is added, so a certificate that is
                    // both a key and a value stays in the store.
                    store.RemoveRange(new X509Certificate2Collection(oldCertificacteToNew.Keys.ToArray()));
                    // The Values order is not paired with the Keys here; the whole set of
                    // replacements is added at once.
                    store.AddRange(new X509Certificate2Collection(oldCertificacteToNew.Values.ToArray()));
                    succeeded = true;
                }
            }
            catch (Exception ex)
            {
                CoreLog.GetInstance().WriteException(ex);
                errorMessage = ex.Message;
            }
            finally
            {
                if (store != null)
                {
                    store.Close();
                }
            }

            return succeeded;
        }

        /// <summary>
        /// Gets the store.
        /// </summary>
        /// <param name="errorMessage">errorMessage</param>
        /// <returns>X509Store; otherwise, NULL</returns>
        public X509Store GetStore(string errorMessage = null)
        {
            X509Store store = null;

            try
            {
                // Without flags the store is constructed but never opened, and the caller owns
                // closing it.
                CreateX509Store(out store, ref errorMessage);
            }
            catch (Exception ex)
            {
                CoreLog.GetInstance();
                // errorMessage is a by-value parameter, so this message never reaches the caller,
                // and the exception is not written to the log.
                errorMessage = ex.Message;
            }

            return store;
        }

        /// <summary>
        /// Gets a collection of X.509 certificates from the certificate store.
        /// </summary>
        /// <param name="errorMessage">out, string</param>
        /// <returns>
        /// X509Certificate2
        /// </returns>
        public IEnumerable<X509Certificate2> GetCertificates([Optional][DefaultParameterValue(null)] ref string errorMessage)
        {
            List<X509Certificate2> certificates = new List<X509Certificate2>();
            X509Store store = null;

            try
            {
                // Opened read-only, so listing never needs write access to the store.
                if (CreateX509Store(out store, ref errorMessage, OpenFlags.ReadOnly)
                   && (store.Certificates != null))
                {
                    var storeCertificates = store.Certificates;
                    foreach (var cert in storeCertificates)
                    {
                        // Certificates are copied into a list so the result stays usable after the
                        // store is closed below.
                        certificates.Add(cert);
                    }
                }
            }
            catch (Exception ex)
            {
                CoreLog.GetInstance().WriteException(ex);
                errorMessage = ex.Message;
                // certificates is never null at this point, so on failure the list is always
                // cleared and an empty result is returned.
                if (certificates != null)
                {
                    certificates.Clear();
                }
                else
                {
                    certificates = new List<X509Certificate2>();
                }
            }
            finally
            {
                if (store != null)
                {
                    store.Close();
                    store = null;
                }
            }

            return certificates;
        }

        /// <summary>
        /// Searches the certificates.
        /// </summary>
        /// <param name="searchCriteria">The search criteria.</param>
        /// <param name="errorMessage">out, string</param>
        /// <returns>IEnumerable&lt;X509Certificate2&gt;</returns>
        public IEnumerable<X509Certificate2> SearchCertificates(IEnumerable<X509CertificateFindCriteria> searchCriteria, [Optional][DefaultParameterValue(null)] ref string errorMessage)
        {
            List<X509Certificate2> certificates = new List<X509Certificate2>();
            X509Store store = null;

            try
            {
                if (CreateX509Store(out store, ref errorMessage, OpenFlags.ReadOnly)
                    && (store.Certificates != null))
                {
                    var findCerts = store.Certificates;
                    // Criteria are applied one after another, each narrowing the result of the
                    // previous one, so they combine as AND.
                    foreach (X509CertificateFindCriteria criteria in searchCriteria)
                    {
                        // Once nothing is left, the remaining criteria are skipped.
                        if ((findCerts == null) || (findCerts.Count == 0))
                        {
                            break;
                        }

                        // Null entries in the criteria list are ignored rather than treated as an
                        // error.
                        if (criteria != null)
                        {
                            // The smart-card criterion is handled by hand because X509FindType has
                            // no smart-card filter.
                            if (SRL.Utils.TypeExtensions.CanCastObjectToType(criteria,
                                    typeof(X509CertificateFindCriteriaIsSmartCard),
                                    false
                                ))
                            {
                                List<X509Certificate2> sCards = new List<X509Certificate2>();
                                foreach (var cert in findCerts)
                                {
                                    if (cert.IsFromSmartCardAndForClientAuthentication())
                                    {
                                        sCards.Add(cert);
                                    }
                                }
                                // Replacing findCerts keeps the narrowed set as input for the next
                                // criterion.
                                findCerts = new X509Certificate2Collection(sCards.ToArray());

                                sCards.Clear();
                                sCards = null;
                            }
                            else
                            {
                                // Find with OnlyValidCertificates true also drops certificates
                                // that fail chain validation.
                                findCerts = findCerts.Find(criteria.Criteria, criteria.CriteriaValue,
                                    criteria.OnlyValidCertificates);
                            }
                        }
                    }

                    // With no criteria, or only null ones, every certificate in the store is
                    // returned.
                    if (findCerts != null)
                    {
                        foreach (var cert in findCerts)
                        {
                            certificates.Add(cert);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CoreLog.GetInstance().WriteException(ex);
                errorMessage = ex.Message;
                if (certificates != null)
                {
                    certificates.Clear();
                }
                else
                {
                    certificates = new List<X509Certificate2>();
                }
            }
            finally
            {
                if (store != null)
                {
                    store.Close();
                    store = null;
                }
            }

            return certificates;
        }

        #endregion

        #region Private Methods
        
        /// <summary>
        /// Creates the X509 store.
        /// </summary>
        /// <param name="store">in | out, X509Store</param>
        /// <param name="errorMessage">in | out, string</param>
        /// <param name="flags">[OPTIONAL] OpenFlags</param>
        /// <returns><c>true</c> if [store Opened], otherwise <c>false</c>.</returns>
        private bool CreateX509Store(out X509Store store, ref string errorMessage,
            OpenFlags? flags = null)
        {
            // The out parameter must be assigned before any path returns, including when the
            // constructor throws.
            store = null;
            try
            {
                // After Dispose clears the name and location, this check fails and every operation
                // returns false without throwing.
                if (!string.IsNullOrWhiteSpace(this._certificateStoreName)
                    && this._certificateStoreLocation.HasValue)
                {
                    store = new X509Store(this._certificateStoreName, this._certificateStoreLocation.Value);
                    if ((store != null) && flags.HasValue)
                    {
                        store.Open(flags.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                CoreLog.GetInstance().WriteException(ex);
                errorMessage = ex.Message;
                store = null;
            }

            // True when the store object was made and, if flags were given, opened.
            return (store != null);
        }

        #endregion

        #region ValidateStore Methods

        /// <summary>
        /// OpenExistingOnly makes Open throw when the store is missing, so the store is never
        /// created by this check.
        /// </summary>
        public static bool ExistsX509Store(string storeName, StoreLocation storeLocation, ref string errorMessage)
        {
            // The name goes through the string constructor, so non-enum names are checked with the
            // PRIVARA prefix.
            return EnsureExistsX509Store_Internal(storeName, storeLocation, OpenFlags.OpenExistingOnly, ref errorMessage);
        }

        /// <summary>
        /// Opening read-only without OpenExistingOnly creates the store if it is missing, which is
        /// what ensures it exists.
        /// </summary>
        public static bool EnsureExistsX509Store(string storeName, StoreLocation storeLocation, ref string errorMessage)
        {
            return EnsureExistsX509Store_Internal(storeName, storeLocation, OpenFlags.ReadOnly, ref errorMessage);
        }

        internal static bool EnsureExistsX509Store_Internal(string storeName, StoreLocation storeLocation, OpenFlags flags, ref string errorMessage)
        {
            bool result = false;
            X509PRIVARACustomStore customStore = null;

            X509Store store = null;

            try
            {
                customStore = new X509PRIVARACustomStore(storeName, storeLocation);
                customStore.CreateX509Store(out store, ref errorMessage, flags);

                // A failure in Open is logged inside CreateX509Store and leaves store null.
                result = (store != null);
            }
            catch (Exception ex)
            {
                CoreLog.GetInstance().WriteException(ex);
                errorMessage = ex.Message;
            }
            finally
            {
                if (store != null)
                {
                    store.Close();
                    store = null;
                }

                if (customStore != null)
                {
                    customStore.Dispose();
                }
            }

            return result;
        }

        #endregion


        #region Implementation of IDisposable

        /// <summary>
        /// Dispose only clears the fields, because no store handle is held between calls.
        /// </summary>
        public void Dispose()
        {
            this._certificateStoreName = null;
            this._certificateStoreLocation = null;
        }

        void IDisposable.Dispose()
        {
            Dispose();
        }

        #endregion
    }
}
