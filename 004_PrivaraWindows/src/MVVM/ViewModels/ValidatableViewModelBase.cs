namespace Privara.Windows.MVVM.ViewModels
{
    using System.ComponentModel;

    public abstract class ValidatableViewModelBase : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// My last error
        /// </summary>
        protected string myLastError = string.Empty;

        /// <summary>
        /// My last error field name
        /// </summary>
        protected string myLasErrorFieldName = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidatableViewModelBase" /> class.
        /// </summary>
        protected ValidatableViewModelBase()
        {
        }

        /// <value>The must validate property.</value>
        public bool MustValidateProperty { get; set; }

        /// <returns>return if the members of the object are valid</returns>
        public virtual bool IsValid()
        {
            // Validation is forced on only for this pass and then restored, so ordinary property
            // changes keep the caller's own setting.
            bool lastValue = this.MustValidateProperty;
            this.MustValidateProperty = true;
            // A null property name asks listeners to refresh every property. The bindings then
            // query the indexer, which records any error in myLastError.
            this.OnPropertyChanged(null);
            this.MustValidateProperty = lastValue;

            // Only the last error reported during the refresh is kept, so a later valid field can
            // clear an error recorded earlier on the same field.
            return string.IsNullOrWhiteSpace(this.myLastError);
        }

        #region Error Management

        /// <summary>
        /// Raises validation errors for the indexer when have changes.
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        public string this[string columnName]
        {
            get
            {
                string error = string.Empty;

                if (this.MustValidateProperty)
                {
                    error = this.OnValidateField(columnName);

                    if (!string.IsNullOrWhiteSpace(error))
                    {
                        // The error is set to empty first so that a repeat of the same message
                        // still counts as a change.
                        this.Error = string.Empty;
                        this.Error = error;
                        this.myLasErrorFieldName = columnName;
                    }
                    else
                    {
                        // An error is cleared only by the field that raised it, so a valid field
                        // does not erase another field's error.
                        if (!string.IsNullOrWhiteSpace(myLasErrorFieldName)
                            && columnName == myLasErrorFieldName)
                        {

                            this.myLasErrorFieldName = string.Empty;
                            this.Error = string.Empty;
                        }
                    }
                }

                return error;
            }
        }

        /// <summary>
        /// Raises validation errors for the object
        /// </summary>
        public virtual string Error
        {
            get
            {
                return this.myLastError;
            }

            protected set
            {
                this.myLastError = value;

                // No Error notification is raised while validation is forced, because IsValid
                // already raised a change for every property.
                if (!this.MustValidateProperty)
                {
                    this.OnPropertyChanged("Error");
                }
            }
        }

        /// <param name="fieldName">Name of the field.</param>
        protected abstract string OnValidateField(string fieldName);

        /// <summary>
        /// Called when when property is changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected override void OnPropertyChanged(string propertyName)
        {
            // Changing the property that holds the last error clears that error before notifying,
            // and the binding's re-query then sets it again if the value is still invalid.
            if (string.Compare(this.myLasErrorFieldName, propertyName)==0)
            {
                this.myLasErrorFieldName = string.Empty;
                this.Error = string.Empty;
            } 

            base.OnPropertyChanged(propertyName);
        }

        #endregion Error Management
    }
}
