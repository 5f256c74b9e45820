/*
 * Prompt window that shows a message above a text field and reports OK by setting DialogResult to
 * true, which closes a window opened with ShowDialog. Callers construct it, call one of the Init
 * overloads to fill title, message and default text and to attach the OK command, then show it and
 * read InputText afterwards. MessageText and InputText are dependency properties so the XAML can
 * bind to them.
 */
using Core.GUI.MVVM.Commands;
using System.Windows;

namespace Core.GUI.Controls
{
	/// <summary>
	/// Interaction logic for InputBox.xaml
	/// </summary>
	public partial class InputBox : Window
    {
        public string MessageText
        {
            get { return (string)GetValue(MessageTextProperty); }
            set { SetValue(MessageTextProperty, value); }
        }

        public string InputText
        {
            get { return (string)GetValue(InputTextProperty); }
            set { SetValue(InputTextProperty, value); }
        }

        public InputBox()
        {
            InitializeComponent();

            this.OkCommand = new DelegateCommandNoParam(this.DoOk);
        }

        /// <summary>
        /// Full overload; the shorter ones pass null for the missing parts. A blank title keeps the
        /// existing Title, while a null message or default value is still written, replacing the
        /// "Input:" default.
        /// </summary>
        public void Init(string title, string message, string defaultValue)
        {
            if (!string.IsNullOrWhiteSpace(title))
            {
                this.Title = title;
            }
            this.MessageText = message;
            this.InputText = defaultValue;
            // OkButton gets OkCommand only here, so Init must run before the dialog is shown for
            // OK to set DialogResult.
            this.OkButton.Command = this.OkCommand;
            // Puts the caret after the last character so typing continues the default text instead
            // of starting before it.
            MoveEditionCursor();
        }

        public void Init(string title, string message)
        {
            Init(title, message, null);
        }

        public void Init(string message)
        {
            Init(null, message, null);
        }

        /// <summary>
        /// MessageText shows "Input:" until a value is set.
        /// </summary>
        public static DependencyProperty MessageTextProperty = DependencyProperty.Register("MessageText", typeof(string), typeof(InputBox), new PropertyMetadata("Input:"));
        public static DependencyProperty InputTextProperty = DependencyProperty.Register("InputText", typeof(string), typeof(InputBox));

        private CommandBase _OkCommand;
        public CommandBase OkCommand
        {
            get
            {
                return this._OkCommand;
            }
            set
            {
                this._OkCommand = value;
            }
        }
        private void DoOk()
        {
            DialogResult = true;
        }
        private void MoveEditionCursor()
        {
            this.InputTextBox.CaretIndex = this.InputTextBox.Text.Length;
        }
    }
}
