/*
 * Code-behind for the message box window. Init fills the view model with the title, message and
 * button commands, and sizes the system icon chosen by the MessageBoxImage value. The Loaded
 * handler focuses the default button. The view model holds the bound values and falls back to the
 * executable's title when none is given; Dispose clears those values.
 */
using Core.GUI.MVVM.Commands;
using DevExpress.Xpf.Core.Native;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Image = System.Windows.Controls.Image;

namespace Core.GUI.MessageBox
{
	/// <summary>
	/// Interaction logic for MessageBoxWindow.xaml
	/// </summary>
	public partial class MessageBoxWindow : Window, IDisposable
	{
		public object? Result { get; set; }
		public MessageBoxWindow()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs once the native window has been created, so the icon can be removed from it.
		/// </summary>
		protected override void OnSourceInitialized(EventArgs e)
		{
			// Remove the icon
			IconHelper.RemoveIcon(this);
		}

		public bool Init(string message, IEnumerable<DelegateCommandWithNameAndIcon<MessageBoxWindow>> sortedCommandsToBuildButtons, MessageBoxImage image = MessageBoxImage.Asterisk, string? title = null, int? imageHeight = null, int? imageWidth = null)
		{
			bool success = true;

			ViewModel.Title = title;
			ViewModel.Message = message;

			try
			{
				// Errors while building or sizing the image are swallowed, leaving the box without
				// an image; Init returns true in every path.
				var icon = GetIconFromMessageBoxImage(image);
				ImageInfo.Source = icon != null ? IconHelper.ToImageSource(icon) : null;
				if (imageHeight != null)
				{
					ImageInfo.Height = (double)imageHeight;
				}
				else
				{
					// Without an explicit size, the icon's own size is used, capped at 32: a
					// 48-pixel icon shows at 32, and MessageBoxImage.None gives no icon and a size
					// of 0.
					ImageInfo.Height = icon?.Height ?? 0d;
					if (ImageInfo.Height > 32)
					{
						ImageInfo.Height = 32;
					}
				}
				if (imageWidth != null)
				{
					ImageInfo.Width = (double)imageWidth;
				}
				else
				{
					ImageInfo.Width = icon?.Width ?? 0d;
					if (ImageInfo.Width > 32)
					{
						ImageInfo.Width = 32;
					}
				}
			}
			catch
			{
			}

			// A null or empty command list becomes an empty collection, so the button binding
			// always receives a collection.
			if (sortedCommandsToBuildButtons != null && sortedCommandsToBuildButtons.Count() > 0)
			{
				ViewModel.Commands = new ObservableCollection<DelegateCommandWithNameAndIcon<MessageBoxWindow>>(sortedCommandsToBuildButtons);
			}
			else
			{
				ViewModel.Commands = new ObservableCollection<DelegateCommandWithNameAndIcon<MessageBoxWindow>>();
			}

			return success;
		}
		private Icon? GetIconFromMessageBoxImage(MessageBoxImage image)
		{
			Icon? returnValue = null;
			// MessageBoxImage aliases share values, so Asterisk (the default), Hand, Stop and
			// Exclamation fall into the Information, Error and Warning cases; None and any other
			// value give null.
			switch (image)
			{
				case MessageBoxImage.Information:
					returnValue = SystemIcons.Asterisk;
					break;

				case MessageBoxImage.Error:
					returnValue = SystemIcons.Error;
					break;

				case MessageBoxImage.Warning:
					returnValue = SystemIcons.Warning;
					break;

				case MessageBoxImage.Question:
					returnValue = SystemIcons.Question;
					break;
			}

			return returnValue;
		}

		#region IDisposable
		/// <summary>
		/// Clears the bound values and raises change notifications for each. Title still reports
		/// the executable title afterwards, because its getter falls back.
		/// </summary>
		public void Dispose()
		{
			//remove binding source props
			ViewModel.Message = null;
			ViewModel.Title = null;
			ViewModel.Commands = null;
		}
		#endregion IDisposable
		private void MessegerWindow_Loaded(object sender, RoutedEventArgs e)
		{
			// Focuses the first button marked IsDefault among the button control's visual
			// children, so keyboard focus starts on it.
			var defbtns = buttonsControl.VisualChildren(false).ToList();
			foreach (var child in defbtns)
			{
				if (child is Button btn && btn.IsDefault)
				{
					btn.Focus();
					break;
				}
			}
		}
	}

	internal class MessageBoxWindowViewModel : MVVM.ViewModels.ViewModelBase
	{
		private ObservableCollection<DelegateCommandWithNameAndIcon<MessageBoxWindow?>>? _Commands;
		private string? _Title;
		private string? _Message;
		#region Props
		public ObservableCollection<DelegateCommandWithNameAndIcon<MessageBoxWindow?>>? Commands
		{
			get => _Commands;
			set
			{
				_Commands = value;
				OnPropertyChanged(nameof(Commands));
			}
		}
		public string? Title
		{
			get
			{
				// A null, empty or whitespace title falls back to the executable's title from
				// AppNameUtils.
				if (!string.IsNullOrWhiteSpace(_Title))
				{
					return _Title;
				}
				return Core.Utils.AppNameUtils.CurrentExeTitle;
			}
			set
			{
				_Title = value;
				OnPropertyChanged(nameof(Title));
			}
		}
		public string? Message
		{
			get => _Message;
			set
			{
				_Message = value;
				OnPropertyChanged(nameof(Message));
			}
		}
		#endregion Props
	}
}
