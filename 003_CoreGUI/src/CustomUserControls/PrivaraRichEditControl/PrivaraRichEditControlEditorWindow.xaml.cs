/*
 * Code-behind for a modal dialog that edits one rich-text value in its Editor control. The caller
 * runs InitializeEditor before showing the window, then reads EditedValue once the dialog result
 * is true. Accepting, by button or Ctrl+Enter, commits pending edits unless the editor is
 * read-only, then copies the editor's Text out. Cancelling, by button or Escape, sets the result
 * to false and leaves EditedValue as it was. Closing the window disposes the editor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.XtraRichEdit;

namespace Core.GUI.CustomUserControls.PrivaraRichEditControl
{
    /// <summary>
    /// Interaction logic for PrivaraRichEditControlEditorWindow.xaml
    /// </summary>
    public partial class PrivaraRichEditControlEditorWindow : Window
    {
        public object EditedValue { get; private set; }

        public PrivaraRichEditControlEditorWindow()
        {
            this.InitializeComponent();
        }

        public void InitializeEditor(object text, DocumentFormat inputFormat, DocumentFormat outputFormat, bool isReadOnly)
        {
            this.Editor.InputFormat = inputFormat;
            this.Editor.OutputFormat = outputFormat;
            this.Editor.IsReadOnly = isReadOnly;
            // Goes with the Commit call in Accept, which runs before Text is copied out.
            this.Editor.UpdateMode = PrivaraRichEditUpdateMode.Explicit;
            this.Editor.AllowExpandedEditor = false;
            this.Editor.Text = text;

            // Subscribed here rather than in the constructor, so the focus handler fires only if
            // this method runs before the window loads.
            this.Loaded += this.PrivaraRichEditControlEditorWindow_Loaded;
        }


        private void PrivaraRichEditControlEditorWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing first means the editor gets focus only on the first Loaded event.
            this.Loaded -= this.PrivaraRichEditControlEditorWindow_Loaded;
            this.Editor.Focus();
        }

        private void AcceptButton_Click(object sender, RoutedEventArgs e)
        {
            this.Accept();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void Accept()
        {
            if (!this.Editor.IsReadOnly)
            {
                this.Editor.Commit();
            }
            this.EditedValue = this.Editor.Text;
            // In WPF, setting DialogResult on a window shown with ShowDialog also closes it.
            this.DialogResult = true;
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Marking the key handled keeps it from reaching the editor.
                e.Handled = true;
                this.DialogResult = false;
            }
            else if (e.Key == Key.Return && Keyboard.Modifiers == ModifierKeys.Control)
            {
                // Modifiers must equal Control exactly, so Ctrl+Shift+Enter does not accept.
                e.Handled = true;
                this.Accept();
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            if (this.Editor != null)
            {
                this.Editor.Dispose();
            }
            base.OnClosed(e);
        }

    }

}
