/*
 * Holds bindable state for a rich-edit control: Text, IsReadOnly and horizontal scroll visibility.
 * Each setter stores the value and then calls OnPropertyChanged with the property's name. A
 * separate string is kept through UpdateText, and CanSave reports on that string only.
 */
using System.Windows;

namespace Core.GUI.CustomUserControls.PrivaraRichEditControl
{
    public class PrivaraRichEditControlUserControlViewModel : NotifiableEntity
    {
        #region Private fields
        private object _Text;
        private bool _IsReadOnly;
        private Visibility _HorizontalScrollVisiblity;
        /// <summary>
        /// Set only by UpdateText and read only by CanSave. It is separate from Text, so assigning
        /// Text never changes what CanSave returns.
        /// </summary>
        private string currentText;
        #endregion Private fields

        #region Public properties
        public object Text
        {
            get { return _Text; }
            set
            {
                _Text = value;
                OnPropertyChanged(nameof(Text));
            }
        }

        public bool IsReadOnly
        {
            get { return _IsReadOnly; }
            set
            {
                _IsReadOnly = value;
                OnPropertyChanged(nameof(IsReadOnly));
            }
        }

        public Visibility HorizontalScrollVisiblity
        {
            get
            {
                return _HorizontalScrollVisiblity;
            }
            set
            {
                _HorizontalScrollVisiblity = value;
                OnPropertyChanged(nameof(HorizontalScrollVisiblity));
            }
        }
        #endregion Public properties

        #region Methods
        public void UpdateText(string text)
        {
            currentText = text;
        }

        public void Save()
        {

        }
        /// <summary>
        /// True after any UpdateText call with a non-null string, including an empty one. A later
        /// UpdateText(null) makes it false again.
        /// </summary>
        public bool CanSave()
        {
            return currentText != null;
        }
        #endregion Methods
    }
}
