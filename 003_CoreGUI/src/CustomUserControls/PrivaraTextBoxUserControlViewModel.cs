/*
 * Holds the display state that PrivaraTextBoxUserControl pushes from its change callbacks and from
 * Init: text, visibility flags, icon and error-icon images, sizes, icon locations and the two
 * focus commands. Each property is a backing field plus a setter that stores the value and calls
 * OnPropertyChanged with a constant name, even when the value has not changed. Most properties are
 * typed object, so a callback can pass DependencyPropertyChangedEventArgs.NewValue straight
 * through without a cast. OnValidateField overrides the base hook and returns null for every field
 * name.
 */
using Core.GUI.MVVM.ViewModels;
using System.Windows;
using System.Windows.Media;
using static Core.GUI.CustomUserControls.PrivaraTextBoxUserControl;

namespace Core.GUI.CustomUserControls
{
    /// <summary>
    /// OnPropertyChanged, called by every setter here, and the overridden OnValidateField both come
    /// from ValidatableViewModelBase.
    /// </summary>
    public class PrivaraTextBoxUserControlViewModel : ValidatableViewModelBase
    {
		#region Properties
		#region Common
		/// <summary>
		/// Each property is paired with a name constant that its setter passes to
		/// OnPropertyChanged. If a property is renamed without updating its constant, listeners are
		/// notified under the old name.
		/// </summary>
		private const string TextPropertyName = "Text";
		/// <summary>
		/// This holds whatever NewValue the control's Text passed in, normally a string.
		/// </summary>
		private object _Text;

		public object Text
		{
			get
			{
				return _Text;
			}

			set
			{
				_Text = value;
				OnPropertyChanged(TextPropertyName);
			}
		}


		private const string IsReadOnlyControlPropertyName = "IsReadOnlyControl";
		/// <summary>
		/// Stays null until the control's IsReadOnlyControl first changes from false. After that it
		/// holds a boxed bool.
		/// </summary>
		private object _IsReadOnlyControl;

		public object IsReadOnlyControl
		{
			get
			{
				return _IsReadOnlyControl;
			}

			set
			{
				_IsReadOnlyControl = value;
				OnPropertyChanged(IsReadOnlyControlPropertyName);
			}
		}

		private const string ValidationErrorPropertyName = "ValidationError";
		private object _ValidationError;

		public object ValidationError
		{
			get
			{
				return _ValidationError;
			}

			set
			{
				_ValidationError = value;
				OnPropertyChanged(ValidationErrorPropertyName);
			}
		}


		private const string ErrorTooltipPropertyName = "ErrorTooltip";
		private object _ErrorTooltip;

		public object ErrorTooltip
		{
			get
			{
				return _ErrorTooltip;
			}

			set
			{
				_ErrorTooltip = value;
				OnPropertyChanged(ErrorTooltipPropertyName);
			}
		}

        #endregion

        #region Icon
        private const string LeftIconVisibilityPropertyName = "LeftIconVisibility";
		/// <summary>
		/// This is null until Init runs. BooleanToVisibilityConverter needs a bool, and Init
		/// assigns true right after construction.
		/// </summary>
		private object _LeftIconVisibility;

		public object LeftIconVisibility
		{
			get
			{
				return _LeftIconVisibility;
			}

			set
			{
				_LeftIconVisibility = value;
				OnPropertyChanged(LeftIconVisibilityPropertyName);
			}
		}

		private const string LeftErrorIconVisibilityPropertyName = "LeftErrorIconVisibility";
		/// <summary>
		/// Init sets this to false. After that, only ErrorIconLocationChanged changes it.
		/// </summary>
		private object _LeftErrorIconVisibility;

		public object LeftErrorIconVisibility
		{
			get
			{
				return _LeftErrorIconVisibility;
			}

			set
			{
				_LeftErrorIconVisibility = value;
				OnPropertyChanged(LeftErrorIconVisibilityPropertyName);
			}
		}
        
        private const string RightIconVisibilityPropertyName = "RightIconVisibility";
		/// <summary>
		/// Init sets this to false. IconLocationChanged sets it to true only for Right.
		/// </summary>
		private object _RightIconVisibility;

		public object RightIconVisibility
		{
			get
			{
				return _RightIconVisibility;
			}

			set
			{
				_RightIconVisibility = value;
				OnPropertyChanged(RightIconVisibilityPropertyName);
			}
		}

		private const string RightErrorIconVisibilityPropertyName = "RightErrorIconVisibility";
		/// <summary>
		/// Init sets this to true, matching the control's default error location of Right.
		/// </summary>
		private object _RightErrorIconVisibility;

		public object RightErrorIconVisibility
		{
			get
			{
				return _RightErrorIconVisibility;
			}

			set
			{
				_RightErrorIconVisibility = value;
				OnPropertyChanged(RightErrorIconVisibilityPropertyName);
			}
		}
		#endregion

		#region Text
		private const string TextBlockVisibilityPropertyName = "TextBlockVisibility";
		/// <summary>
		/// Init does not set this, so it stays null until a focus command, the lost-focus command
		/// or an unfocused Text change assigns it.
		/// </summary>
		private object _TextBlockVisibility;

		public object TextBlockVisibility
		{
			get
			{
				return _TextBlockVisibility;
			}

			set
			{
				_TextBlockVisibility = value;
				OnPropertyChanged(TextBlockVisibilityPropertyName);
			}
		}
        

        private const string TextBoxVisibilityPropertyName = "TextBoxVisibility";
		/// <summary>
		/// Always assigned together with TextBlockVisibility, and always to the opposite value.
		/// </summary>
		private object _TextBoxVisibility;

		public object TextBoxVisibility
		{
			get
			{
				return _TextBoxVisibility;
			}

			set
			{
				_TextBoxVisibility = value;
				OnPropertyChanged(TextBoxVisibilityPropertyName);
			}
		}

        #endregion

        #region ImageSource
        private const string LeftIconImageSourcePropertyName = "LeftIconImageSource";
		/// <summary>
		/// Init fills it with the default icon; later it is filled only when the icon location is
		/// Left at the time the image is assigned.
		/// </summary>
		private ImageSource _LeftIconImageSource;

		public ImageSource LeftIconImageSource
		{
			get
			{
				return _LeftIconImageSource;
			}

			set
			{
				_LeftIconImageSource = value;
				OnPropertyChanged(LeftIconImageSourcePropertyName);
			}
		}


		private const string LeftErrorIconImageSourcePropertyName = "LeftErrorIconImageSource";
		/// <summary>
		/// Receives the same ImageSource object as the right error slot on every
		/// ErrorIconImageSource change.
		/// </summary>
		private ImageSource _LeftErrorIconImageSource;

		public ImageSource LeftErrorIconImageSource
		{
			get
			{
				return _LeftErrorIconImageSource;
			}

			set
			{
				_LeftErrorIconImageSource = value;
				OnPropertyChanged(LeftErrorIconImageSourcePropertyName);
			}
        }


        private const string RightIconImageSourcePropertyName = "RightIconImageSource";
		/// <summary>
		/// Filled with the default by Init. It is also filled when an image arrives while
		/// IconLocation is Right or None.
		/// </summary>
		private ImageSource _RightIconImageSource;
        public ImageSource RightIconImageSource
        {
            get
            {
                return _RightIconImageSource;
            }

            set
            {
                _RightIconImageSource = value;
                OnPropertyChanged(RightIconImageSourcePropertyName);
            }
        }

		private const string RightErrorIconImageSourcePropertyName = "RightErrorIconImageSource";
		private ImageSource _RightErrorIconImageSource;

		public ImageSource RightErrorIconImageSource
		{
			get
			{
				return _RightErrorIconImageSource;
			}

			set
			{
				_RightErrorIconImageSource = value;
				OnPropertyChanged(RightErrorIconImageSourcePropertyName);
			}
		}
        #endregion

        #region Areas
        private const string LeftErrorIconAreaWidthPropertyName = "LeftErrorIconAreaWidth";
		private object _LeftErrorIconAreaWidth;

		public object LeftErrorIconAreaWidth
		{
			get
			{
				return _LeftErrorIconAreaWidth;
			}

			set
			{
				_LeftErrorIconAreaWidth = value;
				OnPropertyChanged(LeftErrorIconAreaWidthPropertyName);
			}
		}

        private const string LeftIconAreaWidthPropertyName = "LeftIconAreaWidth";
		private object _LeftIconAreaWidth;

		public object LeftIconAreaWidth
		{
			get
			{
				return _LeftIconAreaWidth;
			}

			set
			{
				_LeftIconAreaWidth = value;
				OnPropertyChanged(LeftIconAreaWidthPropertyName);
			}
		}
		
        private const string RigthIconAreaWidthPropertyName = "RigthIconAreaWidth";
		private object _RigthIconAreaWidth;

		public object RigthIconAreaWidth
		{
			get
			{
				return _RigthIconAreaWidth;
			}

			set
			{
				_RigthIconAreaWidth = value;
				OnPropertyChanged(RigthIconAreaWidthPropertyName);
			}
		}

		private const string RigthErrorIconAreaWidthPropertyName = "RigthErrorIconAreaWidth";
		private object _RigthErrorIconAreaWidth;

		public object RigthErrorIconAreaWidth
		{
			get
			{
				return _RigthErrorIconAreaWidth;
			}

			set
			{
				_RigthErrorIconAreaWidth = value;
				OnPropertyChanged(RigthErrorIconAreaWidthPropertyName);
			}
		}

		private const string TextBoxAreaWidthPropertyName = "TextBoxAreaWidth";
		/// <summary>
		/// Receives the control's TextAreaWidth as a boxed double.
		/// </summary>
		private object _TextBoxAreaWidth;

		public object TextBoxAreaWidth
		{
			get
			{
				return _TextBoxAreaWidth;
			}

			set
			{
				_TextBoxAreaWidth = value;
				OnPropertyChanged(TextBoxAreaWidthPropertyName);
			}
        }
		#endregion
		
        #region Control Properties
        private const string ControlWidthPropertyName = "ControlWidth";
		/// <summary>
		/// Receives the control's ControlWidth as a boxed double. It stays null while the width
		/// keeps its registered default of 0.0.
		/// </summary>
		private object _ControlWidth;

		public object ControlWidth
		{
			get
			{
				return _ControlWidth;
			}

			set
			{
				_ControlWidth = value;
				OnPropertyChanged(ControlWidthPropertyName);
			}
		}

		private const string ControlHeightPropertyName = "ControlHeight";
		private object _ControlHeight;

		public object ControlHeight
		{
			get
			{
				return _ControlHeight;
			}

			set
			{
				_ControlHeight = value;
				OnPropertyChanged(ControlHeightPropertyName);
			}
		}
        private const string IconLocationPropertyName = "IconLocation";
        /// <summary>
        /// The enum's default is Left, its first member, which matches what Init assigns.
        /// </summary>
        private IconLocationEnum _IconLocation;

        public IconLocationEnum IconLocation
        {
            get
            {
                return _IconLocation;
            }

            set
            {
                _IconLocation = value;
                OnPropertyChanged(IconLocationPropertyName);
            }
        }

        private const string ErrorIconLocationPropertyName = "ErrorIconLocation";
        /// <summary>
        /// The field's default would be Left, so Init's assignment of Right is what aligns it with
        /// the control's registered default.
        /// </summary>
        private IconLocationEnum _ErrorIconLocation;

        public IconLocationEnum ErrorIconLocation
        {
            get
            {
                return _ErrorIconLocation;
            }

            set
            {
                _ErrorIconLocation = value;
                OnPropertyChanged(ErrorIconLocationPropertyName);
            }
        }
		#endregion

		#region Commands
		private const string LostFocusCommandPropertyName = "LostFocusCommand";
		/// <summary>
		/// Assigned once by the control's Init with a DelegateCommand that ignores its parameter.
		/// </summary>
		private System.Windows.Input.ICommand _lostFocusCommand;
		public System.Windows.Input.ICommand LostFocusCommand
		{
			get
			{
				return _lostFocusCommand;
			}

			set
			{
				_lostFocusCommand = value;
				OnPropertyChanged(LostFocusCommandPropertyName);
			}
		}

		private const string FocusCommandPropertyName = "FocusCommand";
		private System.Windows.Input.ICommand _FocusCommand;
		public System.Windows.Input.ICommand FocusCommand
		{
			get
			{
				return _FocusCommand;
			}

			set
			{
				_FocusCommand = value;
				OnPropertyChanged(FocusCommandPropertyName);
			}
		}
        #endregion
        #endregion

        /// <summary>
        /// Returns null for every field name, whatever value the field holds.
        /// </summary>
        protected override string OnValidateField(string fieldName)
        {
            return null;
        }
    }
}
