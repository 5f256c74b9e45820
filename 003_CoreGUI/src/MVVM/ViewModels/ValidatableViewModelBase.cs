using System.ComponentModel;

namespace Core.GUI.MVVM.ViewModels
{
  /// <summary>
  /// This class is the base class for view model classes that supports validation.
  /// Usage Note: When declaring a property of derived classes use always backing fields including when they are auto-property and then call
  ///             SetBackingField and OnPropertyChanged in the setter.
  /// </summary>
  public abstract class ValidatableViewModelBase : ViewModelBase, IDataErrorInfo
  {
    #region Properties and fields
    /// <summary>
    /// Name of the field whose error is currently held in myLastError. Only one field error is held
    /// at a time, and a later failing field replaces it.
    /// </summary>
    protected string myLasErrorFieldName = string.Empty;
    protected string myLastError = string.Empty;

    /// <summary>
    /// To control if the current property at <see cref="this"/> will be validated or not. Default false.
    /// </summary>
    public bool MustValidateProperty { get; set; } = false;

    /// <summary>
    /// The last validation error found.
    /// </summary>
    public virtual string Error
    {
      get { return myLastError; }
      protected set
      {
        myLastError = value;
        OnPropertyChanged("Error");
      }
    }
    #endregion

    /// <summary>
    /// This method determines if the view model is valid or not. It will check all the properties.
    /// </summary>
    /// <returns>True if everything is OK in this view model.</returns>
    public virtual bool IsValid()
    {
      // Validation is forced on for the whole pass, then the caller's setting is restored
      // afterwards.
      bool mustValidateProperty = MustValidateProperty;
      MustValidateProperty = true;
      // A null property name tells bound views that all properties changed, so they query the
      // indexer for every bound field. Only fields that are bound get validated.
      OnPropertyChanged(null);

      MustValidateProperty = mustValidateProperty;
      // The result relies on the indexer having run during the notification; if nothing is bound,
      // a stale or empty error decides it.
      return string.IsNullOrWhiteSpace(myLastError);
    }

    /// <summary>
    /// This method determines if the view model is valid or not. It will validate the property.
    /// </summary>
    /// <param name="propertyName">A string with a name of property to validate.</param>
    /// <returns>True if everything is OK in this view model.</returns>
    public virtual bool IsValid(string propertyName)
    {
      bool mustValidateProperty = MustValidateProperty;
      MustValidateProperty = true;
      // Re-reads only the named property through the bindings, and the last error decides the
      // result.
      OnPropertyChanged(propertyName);

      MustValidateProperty = mustValidateProperty;
      return string.IsNullOrWhiteSpace(myLastError);
    }

    protected override void OnPropertyChanged(string propertyName)
    {
      // Changing the property that caused the stored error clears it, so it is checked again from
      // scratch. A null name never matches here.
      if (string.Compare(myLasErrorFieldName, propertyName) == 0)
      {
        myLasErrorFieldName = string.Empty;
        Error = string.Empty;
      }
      base.OnPropertyChanged(propertyName);
    }


    #region IDataErrorInfo Members

    /// <summary>
    /// Called by WPF bindings with ValidatesOnDataErrors. It returns an empty string unless
    /// MustValidateProperty is set.
    /// </summary>
    public string this[string columnName]
    {
      get
      {
        string error = string.Empty;
        if (MustValidateProperty)
        {
          error = OnValidateField(columnName);
          if (!string.IsNullOrWhiteSpace(error))
          {
            // Stores the error and the field name so that a later change or a passing check of
            // that field can clear it.
            Error = error;
            myLasErrorFieldName = columnName;
          }
          else if (!string.IsNullOrWhiteSpace(myLasErrorFieldName) && columnName == myLasErrorFieldName)
          {
            // Only the field that owns the stored error can clear it. A passing check on another
            // field leaves it in place.
            myLasErrorFieldName = string.Empty;
            Error = string.Empty;
          }
        }
        return error;
      }
    }

    #endregion


    #region Abstract members
    /// <summary>
    /// Derived classes return an empty string or whitespace when the field is valid, and any other
    /// text is taken as the error message.
    /// </summary>
    protected abstract string OnValidateField(string fieldName);
    #endregion
  }
}
