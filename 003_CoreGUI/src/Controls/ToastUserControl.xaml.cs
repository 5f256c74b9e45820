/*
 * Shows a short message with an icon, fades it from full opacity to zero over Duration, then
 * collapses itself. ShowToast sets the dependency properties and writes the icon and text straight
 * into the named elements. It then starts a new storyboard and keeps it in toastStoryBoard.
 * HideToast, the close button and the hover pause and resume handlers all act on that storyboard.
 * The first runtime Loaded event hides the control, so it starts out invisible.
 */
using Core.GUI.Icons;
using Core.ServiceProviders;
using ReuseDesign.Icons;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Core.GUI.Controls
{
    /// <summary>
    /// Interaction logic for ToastUserControl.xaml
    /// </summary>
    public partial class ToastUserControl : UserControl, IToastServiceProvider
    {
        #region Constructors
        public ToastUserControl()
        {
            InitializeComponent();
			// Bindings with no explicit source then resolve against this control's own Text,
			// Duration and ToastIcon.
			this.DataContext = this; // set it once for all
        }

        #endregion

        #region Dependency Properties

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(nameof(Text), typeof(string), typeof(ToastUserControl), new PropertyMetadata("Sample Toast Text"));
        /// <summary>
        /// Defaults to 6 seconds, from DefaultDurationInSecs.
        /// </summary>
        public static readonly DependencyProperty DurationProperty = DependencyProperty.Register(nameof(Duration), typeof(TimeSpan), typeof(ToastUserControl), new PropertyMetadata(TimeSpan.FromSeconds(DefaultDurationInSecs)));
        public static readonly DependencyProperty ToastIconProperty = DependencyProperty.Register(nameof(ToastIcon), typeof(ToastIconKind), typeof(ToastUserControl), new PropertyMetadata(ToastIconKind.Info));
        #endregion

        #region Properties

        public static int DefaultDurationInSecs => 6;

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public TimeSpan Duration
        {
            get { return (TimeSpan)GetValue(DurationProperty); }
            set { SetValue(DurationProperty, value); }
        }

        public ToastIconKind ToastIcon
        {
            get { return (ToastIconKind)GetValue(ToastIconProperty); }
            set { SetValue(ToastIconProperty, value); }
        }
        #endregion

        #region Methods

        private void SetText(string newText)
        {
            this.messageTextBlock.Text = newText;
        }

        /// <summary>
        /// None collapses the image. Warning and Error show different images, and Info or any value
        /// not listed shows the information image.
        /// </summary>
        private void ChangeIcon(ToastIconKind iconKind)
        {
            switch (iconKind)
            {
                case ToastIconKind.None:
                    iconImage.Visibility = Visibility.Collapsed;
                    break;
                case ToastIconKind.Warning:
                    iconImage.Visibility = Visibility.Visible;
                    this.iconImage.Source = RdImageSource.GetImageSource("Engineering/Warning");
                    break;
                case ToastIconKind.Error:
                    iconImage.Visibility = Visibility.Visible;
                    this.iconImage.Source = RdImageSource.GetImageSource("Actions/Warning");
                    break;
                case ToastIconKind.Info:
                default:
                    iconImage.Visibility = Visibility.Visible;
                    this.iconImage.Source = RdImageSource.GetImageSource("General/Information");
                    break;
            }
        }

        public void ShowToast(string msg, ToastIconKind icon, int durationInSecs)
        {
            this.Text = msg;
            this.ToastIcon = icon;
            this.Duration = TimeSpan.FromSeconds(durationInSecs);

            this.ChangeIcon(icon);
            this.SetText(msg);

            // Opacity goes back to 1 so a toast shown after an earlier fade starts fully visible.
            this.Opacity = 1;
            this.Visibility = Visibility.Visible;

            DoubleAnimation fadeOutAnimation = new DoubleAnimation
            {
                From = 1,
                To = 0,
                Duration = this.Duration,
                EasingFunction = new CubicEase { EasingMode = EasingMode.EaseInOut },
            };
            fadeOutAnimation.Completed += Animation_Completed;
            Storyboard.SetTargetProperty(fadeOutAnimation, new PropertyPath(OpacityProperty));
            // Each call makes a new storyboard and replaces the stored one, so stop, pause and
            // resume affect only the latest toast.
            this.toastStoryBoard = new Storyboard();
            this.toastStoryBoard.Children.Add(fadeOutAnimation);
            // Passing true makes the storyboard controllable, which Stop, Pause and Resume with
            // the same containing object need.
            this.toastStoryBoard.Begin(this, true);
            this.toastStoryBoard.Completed += Animation_Completed;
        }

        public void ShowToast(string msg, ToastIconKind icon)
        {
            ShowToast(msg, icon, DefaultDurationInSecs);
        }

        public void ShowToast(string msg)
        {
            ShowToast(msg, ToastIconKind.Info, DefaultDurationInSecs);
        }

        public void HideToast()
        {
            // The null check covers HideToast running before any toast has been shown, as on the
            // first Loaded event.
            toastStoryBoard?.Stop(this);
            this.Visibility = Visibility.Collapsed;
        }
        private Storyboard toastStoryBoard;
        /// <summary>
        /// Runs when the fade finishes and leaves the control transparent and collapsed.
        /// </summary>
        private void Animation_Completed(object sender, EventArgs e)
        {
            this.Opacity = 0;
            this.Visibility = Visibility.Collapsed;

            var storyboard = sender as Storyboard;
            if (storyboard != null)
            {
                storyboard.Completed -= this.Animation_Completed;
            }
            else
            {
                var timeline = sender as AnimationTimeline;
                if (timeline != null)
                {
                    timeline.Completed -= this.Animation_Completed;
                }
            }
        }

        private void CloseToastButton_Click(object sender, RoutedEventArgs e)
        {
            HideToast();
        }
        #endregion

		  /// <summary>
		  /// Loaded can fire again whenever the control re-enters the visual tree; this flag stops
		  /// those later loads from hiding a toast that is showing.
		  /// </summary>
		  private bool isFirstTimeLoad = true;
		  private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
			  // Only the first Loaded event outside the designer hides the toast.
			  if (this.isFirstTimeLoad  &&  !System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
			  {
				 HideToast(); 
				 this.isFirstTimeLoad = false;
			  }
        }

	     private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hovering freezes the fade at its current opacity so the message stays readable;
            // MouseLeave resumes it from there.
            toastStoryBoard?.Pause(this);
        }
        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            toastStoryBoard?.Resume(this);
        }

    }
}
