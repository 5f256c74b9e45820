/*
 * View model with plain backing fields for Text, MyDocumentFormat, IsReadOnly and
 * HorizontalScrollVisiblity. Each setter calls OnPropertyChanged with the property name, even when
 * the value is unchanged. A separate string, set only through UpdateText, decides CanSave and is
 * never synchronised with Text.
 */
using DevExpress.XtraRichEdit;
using System.Windows;

namespace Core.GUI.CustomUserControls.PrivaraRichEditWithoutBarManagerUserControl
{
    public class RichEditWithoutToolbarViewModel : NotifiableEntity
    {
        /// <summary>
        /// Typed as object so it can hold either string or byte content.
        /// </summary>
        private object _Text;
        private DevExpress.XtraRichEdit.DocumentFormat _MyDocumentFormat;
        private bool _IsReadOnly;
        private System.Windows.Visibility _HorizontalScrollVisiblity;
        private string currentText;

        public object Text
        {
            get
            {
                return _Text;
            }
            set
            {
                _Text = value;
                // Raised on every assignment, with no equality check.
                OnPropertyChanged("Text");
            }
        }

        public DevExpress.XtraRichEdit.DocumentFormat MyDocumentFormat
        {
            get
            {
                return _MyDocumentFormat;
            }
            set
            {
                _MyDocumentFormat = value;
                OnPropertyChanged("MyDocumentFormat");
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return _IsReadOnly;
            }
            set
            {
                _IsReadOnly = value;
                OnPropertyChanged("IsReadOnly");
            }
        }

        public Visibility HorizontalScrollVisiblity
        {
            get { return _HorizontalScrollVisiblity; }
            set
            {
                _HorizontalScrollVisiblity = value;
                OnPropertyChanged("HorizontalScrollVisiblity");
            }
        }

        /// <summary>
        /// The only writer of currentText; setting Text does not change it.
        /// </summary>
        public void UpdateText(string text)
        {
            currentText = text;
        }

        public void Save() { }
        public bool CanSave()
        {
            // For example, before any UpdateText call, or after UpdateText(null), CanSave returns
            // false. After UpdateText(""), it returns true.
            return currentText != null;
        }

    }

}
