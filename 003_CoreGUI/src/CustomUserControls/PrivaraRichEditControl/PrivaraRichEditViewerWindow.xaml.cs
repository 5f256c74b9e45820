/*
 * Window that shows content in a read-only rich-text viewer. InitializeViewer only stores the
 * content and its format. Loading happens once, on the first Loaded event, so InitializeViewer
 * must be called before the window is shown. A load failure is logged and the window closes.
 * Escape or Return also closes it.
 */
using SRL.Utils;
using System;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.RichEdit;
using DevExpress.XtraRichEdit;

namespace Core.GUI.CustomUserControls.PrivaraRichEditControl
{
   /// <summary>
   /// Interaction logic for PrivaraRichEditViewerWindow.xaml
   /// </summary>
   public partial class PrivaraRichEditViewerWindow : Window
   {
      private object _text;
      /// <summary>
      /// Stays Undefined, and _text stays null, if InitializeViewer is not called before the window
      /// loads.
      /// </summary>
      private DocumentFormat _inputFormat = DocumentFormat.Undefined;

      public PrivaraRichEditViewerWindow()
      {
         this.InitializeComponent();
         this.Loaded += this.PrivaraRichEditViewerWindow_Loaded;
      }

      public void InitializeViewer(object text, DocumentFormat inputFormat)
      {
         this._text = text;
         this._inputFormat = inputFormat;
      }

      private void PrivaraRichEditViewerWindow_Loaded(object sender, RoutedEventArgs e)
      {
         // Unsubscribing first means the document loads once even if Loaded fires again, for
         // example after the window is re-shown in a new visual tree.
         this.Loaded -= this.PrivaraRichEditViewerWindow_Loaded;

         try
         {
            PrivaraRichEditViewerDocumentLoader.Load(this.RichTextViewer, this._text, this._inputFormat);
         }
         catch (Exception ex)
         {
            Logging.LogManager.WriteExceptionToLog(ex);
            this.Close();
         }
      }

      private void CloseButton_Click(object sender, RoutedEventArgs e)
      {
         this.Close();
      }

      private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
      {
         // PreviewKeyDown tunnels, so these keys close the window before the viewer can handle
         // them. Setting Handled stops them from reaching the viewer.
         if (e.Key == Key.Escape || e.Key == Key.Return)
         {
            e.Handled = true;
            this.Close();
         }
      }

      protected override void OnClosed(EventArgs e)
      {
         base.OnClosed(e);
      }
   }
}
