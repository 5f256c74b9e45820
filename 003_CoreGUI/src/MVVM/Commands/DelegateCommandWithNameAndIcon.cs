/*
 * Extends DelegateCommand with display data that a menu item or button can bind to: a name, an
 * icon given as an ImageSource or as a source string, and default and cancel flags. Each property
 * setter raises PropertyChanged, even when the value is unchanged. Constructors write the fields
 * directly, so no change notifications fire during construction. Overloads that take isDefault and
 * isCancel chain to the shorter ones and then set the two flags.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;

namespace Core.GUI.MVVM.Commands
{
	/// <summary>
	/// Use this with menu items
	/// </summary>
	public class DelegateCommandWithNameAndIcon<T> : DelegateCommand<T>, INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler? PropertyChanged;
		private void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

		private string? _IconSource;
		private ImageSource? _Icon;
		private bool _isDefault;
		private bool _isCancel;
		private string? _Name;


		/// <summary>
		/// May need to use IconUtils.GetIcon method with this one to set the Icon source
		/// </summary>
		public string? IconSource
		{
			get => _IconSource;
			set
			{
				_IconSource = value;
				OnPropertyChanged(nameof(IconSource));
			}
		}

		/// <summary>
		/// View binds to this source
		/// </summary>
		public ImageSource? Icon
		{
			get => _Icon;
			set
			{
				_Icon = value;
				OnPropertyChanged(nameof(Icon));
			}
		}
		public bool IsDefault
		{
			get => _isDefault;
			set
			{
				_isDefault = value;
				OnPropertyChanged(nameof(IsDefault));
			}
		}
		public bool IsCancel
		{
			get => _isCancel;
			set
			{
				_isCancel = value;
				OnPropertyChanged(nameof(IsCancel));
			}
		}
		public string? Name
		{
			get => _Name;
			set
			{
				_Name = value;
				OnPropertyChanged(nameof(Name));
			}
		}

		/// <summary>
		/// Chains with no can-execute predicate, so whether the command is enabled depends on how
		/// the base command handles a null predicate.
		/// </summary>
		public DelegateCommandWithNameAndIcon(Action<T?> executeImpl, string? name, ImageSource? icon)
			: this(null, executeImpl, name, icon)
		{

		}

		public DelegateCommandWithNameAndIcon(Action<T?> executeImpl, string? name, ImageSource? icon, bool isDefault, bool isCancel)
			: this(null, executeImpl, name, icon)
		{
			_isDefault = isDefault;
			_isCancel = isCancel;
		}

		/// <summary>
		/// Stores an already loaded ImageSource; with this overload IconSource stays null.
		/// </summary>
		public DelegateCommandWithNameAndIcon(Predicate<T?>? canExecuteImpl, Action<T?> executeImpl, string? name, ImageSource? icon)
			: base(canExecuteImpl, executeImpl)
		{
			_Name = name;
			_Icon = icon;
		}

		public DelegateCommandWithNameAndIcon(Predicate<T?>? canExecuteImpl, Action<T?> executeImpl, string? name, ImageSource? icon, bool isDefault, bool isCancel)
			: this(canExecuteImpl, executeImpl, name, icon)
		{
			_isDefault = isDefault;
			_isCancel = isCancel;
		}

		/// <summary>
		/// May need to use IconUtils.GetIcon with this one.
		/// </summary>
		public DelegateCommandWithNameAndIcon(Predicate<T?>? canExecuteImpl, Action<T?> executeImpl, string? name, string? iconSource)
			: base(canExecuteImpl, executeImpl)
		{
			// With this overload only IconSource is set and Icon stays null, so a view bound to
			// Icon shows nothing until Icon is assigned.
			_Name = name;
			_IconSource = iconSource;
		}
		public DelegateCommandWithNameAndIcon(Predicate<T?>? canExecuteImpl, Action<T?> executeImpl, string? name, string? iconSource, bool isDefault, bool isCancel)
	: this(canExecuteImpl, executeImpl, name, iconSource)
		{
			_isDefault = isDefault;
			_isCancel = isCancel;
		}
	}
}
