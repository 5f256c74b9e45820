/*
 * Holds one certificate search condition: the X509FindType to search by, the value to match, and
 * whether only valid certificates should count. The constructor, the setter and the getter each
 * check the value for null, so it can be read only while it is set. Disposing resets all three
 * fields to defaults and marks the instance as disposed.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace Core.Security.X509
{
  public class X509CertificateFindCriteria : IDisposable
  {
    private X509FindType _criteria;
    private object _criteriaValue;
    private bool _onlyValidCertificates;

    public X509FindType Criteria {
      get { return _criteria; }
      set { _criteria = value; }
    }

    public object CriteriaValue {
      get
      {
        // Dispose sets the field to null, so reading the value after disposal throws
        // ArgumentNullException.
        if (_criteriaValue == null)
          throw new ArgumentNullException($"[{nameof(CriteriaValue)}] - cannto be null", "value");
        return _criteriaValue;
      }
      set
      {
        if (value == null)
          throw new ArgumentNullException($"[{nameof(CriteriaValue)}] - cannto be null", "value");
        _criteriaValue = value;
      }
    }

    public bool OnlyValidCertificates {
      get { return _onlyValidCertificates; }
      set { _onlyValidCertificates = value; }
    }

    public X509CertificateFindCriteria(X509FindType criteria, object criteriaValue, bool onlyValidCertificates)
    {
      if (criteriaValue == null)
        throw new ArgumentNullException($"[{nameof(criteriaValue)}] - cannto be null", "criteriaValue");
      _criteria = criteria;
      _criteriaValue = criteriaValue;
      _onlyValidCertificates = onlyValidCertificates;
    }

    #region IDisposable Support
    private bool disposedValue = false;

    /// <summary>
    /// Fields are reset only on the first call; later calls just set the flag again. The disposing
    /// argument is never consulted.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!disposedValue)
      {
        _criteria = X509FindType.FindByThumbprint;
        _criteriaValue = null;
        _onlyValidCertificates = false;
      }

      disposedValue = true;
    }

    // This code added to correctly implement the disposable pattern.
    public void Dispose()
    {
      // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
      Dispose(true);
    }

    /// <summary>
    /// The explicit interface path forwards to the public Dispose, so both routes run the same
    /// reset.
    /// </summary>
    void IDisposable.Dispose()
    {
      Dispose();
    }
    #endregion IDisposable Support
  }
}
