/*
 * Finds a certificate in a named store and location, filters it by a list of find criteria, and
 * caches it once found. Each query method opens a new X509PRIVARACustomStore through
 * ExtractFilteredCertificates, searches it with the criteria, and disposes the store in a finally
 * block. The Certificate getter loads lazily through GetCertificateFromStoreUIIfNeeded, which
 * shows a selection dialog when more than one certificate matches. IsCertificateSet runs the same
 * search with the dialog suppressed. A store name that is not a member of the StoreName enum marks
 * the provider as using custom storage, and cloning rebuilds a provider from the store, the
 * criteria and any cached certificate.
 */
using Core.Extensions;
using Core.Logging;
using Core.Properties;
using Core.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using SRL.Utils;

namespace Core.Security.X509
{
  [CLSCompliant(false)]
  public class X509CertificateProvider : ICloneable
  {
    /// <summary>
    /// Cached certificate; it stays null until a constructor sets it or a first read of Certificate
    /// finds one.
    /// </summary>
    protected X509Certificate2 _certificate;
    protected string _storeName;
    protected StoreLocation _storeLocation;
    protected bool _isFromCustomStorage;
    /// <summary>
    /// Criteria handed to the store search; when this is null, the search gets an empty list
    /// instead.
    /// </summary>
    protected IEnumerable<X509CertificateFindCriteria> _filteringConditions;

    public StoreLocation StoreLocation {
      get { return _storeLocation; }
    }

    public string StoreName {
      get { return _storeName; }
    }

    public X509Certificate2 Certificate {
      get
      {
        if (_certificate == null)
        {
          // A null result is not cached, so every later read repeats the search and may show the
          // dialog again.
          _certificate = GetCertificateFromStoreUIIfNeeded();
        }

        return _certificate;
      }
    }

    public bool IsCertificateSet {
      // Passes avoidUI, so with several matches it takes the first one without a dialog; the
      // certificate it finds is not stored.
      get { return (_certificate != null) || GetCertificateFromStoreUIIfNeeded(true) != null; }
    }

    public bool IsFromCustomStorage {
      get { return _isFromCustomStorage; }
    }

    public bool OnlySmartCardCertificates {
      get
      {
        // True when at least one criterion passes CanCastObjectToType for the smart-card criteria
        // type.
        if (_filteringConditions != null)
          return (from fc in _filteringConditions
                  where fc.CanCastObjectToType(typeof(X509CertificateFindCriteriaIsSmartCard))
                  select fc).Any();
        return false;
      }
    }

    public bool RememberedCertificate {
      get
      {
        // True when at least one criterion fails that check, so a list that holds both kinds makes
        // both this and OnlySmartCardCertificates true.
        if (_filteringConditions != null)
          return (from fc in _filteringConditions
                  where fc.CanCastObjectToType(typeof(X509CertificateFindCriteriaIsSmartCard)) == false
                  select fc).Count() > 0;
        return false;
      }
    }

    public X509CertificateProvider()
        : this(System.Security.Cryptography.X509Certificates.StoreName.My, StoreLocation.CurrentUser) { }

    /// <summary>
    /// Enum.GetName turns the enum value into its member name, e.g. StoreName.My becomes "My",
    /// which the string constructor then checks.
    /// </summary>
    public X509CertificateProvider(StoreName storeName, StoreLocation storeLocation)
        : this(Enum.GetName(typeof(StoreName), storeName), storeLocation) { }

    public X509CertificateProvider(string storeName, StoreLocation storeLocation)
    {
      _storeName = storeName;

      // Enum.IsDefined with a string matches member names case-sensitively, so "My" counts as a
      // standard store while "my" or any other name counts as custom.
      if (Enum.IsDefined(typeof(StoreName), _storeName) == false)
      {
        _isFromCustomStorage = true;
      }

      _storeLocation = storeLocation;
    }

    public X509CertificateProvider(StoreName storeName, StoreLocation storeLocation,
                                   IEnumerable<X509CertificateFindCriteria> filteringConditions)
        : this(Enum.GetName(typeof(StoreName), storeName), storeLocation, filteringConditions) { }

    public X509CertificateProvider(string storeName, StoreLocation storeLocation,
                                   IEnumerable<X509CertificateFindCriteria> filteringConditions)
        : this(storeName, storeLocation)
    {
      _filteringConditions = filteringConditions;
    }

    /// <summary>
    /// Used only by CloneInstance, to carry both the criteria and the cached certificate into the
    /// copy.
    /// </summary>
    private X509CertificateProvider(string storeName, StoreLocation storeLocation,
                                   IEnumerable<X509CertificateFindCriteria> filteringConditions, X509Certificate2 certificate)
        : this(storeName, storeLocation, filteringConditions)
    {
      _certificate = certificate;
    }

    public X509CertificateProvider(string storeName, StoreLocation storeLocation, X509Certificate2 certificate)
        : this(storeName, storeLocation)
    {
      _certificate = certificate;
    }

    /// <summary>
    /// If certificate is null, a later read of Certificate searches the local machine's My store,
    /// unlike the parameterless constructor, which uses the current user's store.
    /// </summary>
    public X509CertificateProvider(X509Certificate2 certificate)
        : this(System.Security.Cryptography.X509Certificates.StoreName.My, StoreLocation.LocalMachine)
    {
      _certificate = certificate;
    }

    /// <summary>
    /// Reports whether the store exists; any exception is logged, its message goes out through
    /// erroMessage, and the result is false.
    /// </summary>
    public bool Exists(ref string erroMessage)
    {
      try
      {
        return X509PRIVARACustomStore.ExistsX509Store(StoreName, StoreLocation, ref erroMessage);
      }
      catch (Exception ex)
      {
        CoreLog.GetInstance().WriteException(ex);
        erroMessage = ex.Message;
        return false;
      }
    }

    /// <summary>
    /// Unless includeNoValid is true, each match must also pass ValidateCertificate with no flags
    /// and no revocation check. Every exception is swallowed and gives false.
    /// </summary>
    public bool AreCertificatesInStorage(bool includeNoValid = false)
    {
      bool result = false;
      X509PRIVARACustomStore store = null;

      try
      {
        store = new X509PRIVARACustomStore(StoreName, StoreLocation);

        if (store != null)
        {
          // The criteria are copied into a fresh list so that the search never receives null.
          List<X509CertificateFindCriteria> filteringConditions = new List<X509CertificateFindCriteria>();
          if (_filteringConditions != null)
            filteringConditions.AddRange(_filteringConditions);

          string findingCertificatesError = null;
          // The null-conditional operators turn a null search result into null, and the lifted
          // comparison below then yields false.
          var fileteredCertificates = store.SearchCertificates(filteringConditions, ref findingCertificatesError)?.Where(cert => includeNoValid || cert.ValidateCertificate(X509VerificationFlags.NoFlag, X509RevocationMode.NoCheck, store))?.ToArray();

          result = fileteredCertificates?.Count() > 0;
        }
      }
      catch (Exception) { }
      finally
      {
        if (store != null)
        {
          store.Dispose();
          store = null;
        }
      }

      return result;
    }

    /// <summary>
    /// Counts matches without the validity check that AreCertificatesInStorage applies. Unlike that
    /// method, it lets exceptions from opening or searching the store propagate to the caller.
    /// </summary>
    public int NumberOfCertificates()
    {
      int result = 0;
      X509PRIVARACustomStore store = null;

      try
      {
        X509Certificate2[] fileteredCertificates = null;

        ExtractFilteredCertificates(out store, out fileteredCertificates);

        result = fileteredCertificates != null ? fileteredCertificates.Length : 0;
      }
      finally
      {
        if (store != null)
        {
          store.Dispose();
          store = null;
        }
      }

      return result;
    }

    /// <summary>
    /// True when the store holds a match that is not in otherCertificates. With no matches the
    /// result is false; with no other certificates, a single match is enough for true.
    /// </summary>
    public bool AreThereCertificatesApartOf(X509Certificate2[] otherCertificates)
    {
      bool result = false;
      X509PRIVARACustomStore store = null;

      try
      {
        X509Certificate2[] fileteredCertificates = null;

        ExtractFilteredCertificates(out store, out fileteredCertificates);

        if (fileteredCertificates == null || fileteredCertificates.Length == 0)
        {
          result = false;
        }
        else if (otherCertificates == null || otherCertificates.Length == 0)
        {
          result = true;
        }
        else
        {
          // Contains uses the default equality of the certificate type to decide whether a match
          // is already among the other certificates.
          result = (from c in fileteredCertificates
                    where otherCertificates.Contains(c) == false
                    select c)?.Count() > 0;
        }
      }
      finally
      {
        if (store != null)
        {
          store.Dispose();
          store = null;
        }
      }

      return result;
    }

    /// <summary>
    /// Picks one certificate from the filtered matches. With more than one match and avoidUI false,
    /// the user chooses; with one match, or with several when avoidUI is true, the first is taken;
    /// with none, the store is logged and the result is null. Any exception also gives null.
    /// </summary>
    protected X509Certificate2 GetCertificateFromStoreUIIfNeeded(bool avoidUI = false)
    {
      X509Certificate2 result = null;
      X509PRIVARACustomStore store = null;

      try
      {
        X509Certificate2[] fileteredCertificates = null;

        ExtractFilteredCertificates(out store, out fileteredCertificates);

        if (avoidUI == false &&
            fileteredCertificates != null && fileteredCertificates.Count() > 1)
        {
          X509Certificate2Collection collection = new X509Certificate2Collection(fileteredCertificates.ToArray());

          IntPtr? activeWindow = null;

          // Getting the active window is best effort; if it fails, the dialog opens without an
          // owner window.
          try { activeWindow = ActiveWindow.GetActiveWindowIntPtr(); }
          catch (Exception) { activeWindow = null; }

          X509Certificate2Collection col = null;

          if (activeWindow.HasValue == false)
            col =
              X509Certificate2UI.SelectFromCollection(collection, AppNameUtils.GetCurrentExeTitle(),
                                                    Resources.PleaseSelectTheCertificate,
                                                    X509SelectionFlag.SingleSelection);
          else
            col =
              X509Certificate2UI.SelectFromCollection(collection, AppNameUtils.GetCurrentExeTitle(),
                                                    Resources.PleaseSelectTheCertificate,
                                                    X509SelectionFlag.SingleSelection, activeWindow.Value);

          // An empty collection means the user chose nothing, which leaves the result null.
          if (col.Count > 0)
          {
            X509Certificate2Enumerator en = col.GetEnumerator();
            en.MoveNext();
            result = en.Current;
          }
        }
        else if (fileteredCertificates != null &&
                 fileteredCertificates.Count() >= 1)
        {
          result = fileteredCertificates.FirstOrDefault();
        }
        else if (fileteredCertificates == null ||
                 fileteredCertificates.Count() == 0)
        {
          CoreLog.GetInstance().WriteEntry(
              "No valid certificate exists on the selected X509 Certificate Storage - " + StoreName + "/" +
              Enum.GetName(typeof(StoreLocation), StoreLocation));
        }
      }
      catch (Exception)
      {
        result = null;
      }
      finally
      {
        if (store != null)
        {
          store.Dispose();
          store = null;
        }
      }

      return result;
    }

    /// <summary>
    /// The caller owns the opened store and must dispose it. The store is assigned before the
    /// search runs, so if the search throws, the caller's finally block still disposes it.
    /// </summary>
    private void ExtractFilteredCertificates(out X509PRIVARACustomStore store, out X509Certificate2[] fileteredCertificates)
    {
      store = new X509PRIVARACustomStore(StoreName, StoreLocation);
      var filteringConditions = new List<X509CertificateFindCriteria>();
      fileteredCertificates = null;

      if (store != null)
      {
        if (_filteringConditions != null)
          filteringConditions.AddRange(_filteringConditions);

        string error = null;
        fileteredCertificates = store.SearchCertificates(filteringConditions, ref error)?.ToArray();
      }
    }

    /// <summary>
    /// The typed Clone goes through ICloneableExtensions.Clone, while ICloneable.Clone below calls
    /// CloneInstance directly.
    /// </summary>
    public X509CertificateProvider Clone()
    {
      return ICloneableExtensions.Clone<X509CertificateProvider>(this);
    }

    object ICloneable.Clone()
    {
      return CloneInstance();
    }

    public object CloneInstance()

    {
      // The criteria collection and the certificate object are passed to the new provider by
      // reference, so the clone shares them. An empty criteria collection is dropped, which leaves
      // the clone's criteria null.
      if (_filteringConditions == null || _filteringConditions.Count() == 0)
      {
        if (_certificate != null)
          return new X509CertificateProvider(StoreName, StoreLocation, _certificate);
        else
          return new X509CertificateProvider(StoreName, StoreLocation);
      }
      else
      {
        if (_certificate != null)
          return new X509CertificateProvider(StoreName, StoreLocation, _filteringConditions, _certificate);
        return new X509CertificateProvider(StoreName, StoreLocation, _filteringConditions);
      }
    }
  }
}
