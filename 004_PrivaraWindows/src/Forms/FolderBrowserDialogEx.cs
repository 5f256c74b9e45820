using System;
using System.Windows.Forms;

namespace Privara.Windows.Forms
{
   /// <summary>
   /// Folder picker that hands on to the WinForms FolderBrowserDialog. That dialog sets its own
   /// shell browse flags, so ShowEditBox and DontIncludeNetworkFoldersBelowDomainLevel are kept
   /// for the callers but not passed on.
   /// </summary>
   public class FolderBrowserDialogEx : IDisposable
   {
      private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

      public bool ShowEditBox { get; set; }

      public bool DontIncludeNetworkFoldersBelowDomainLevel { get; set; }

      public bool ShowNewFolderButton
      {
         get { return dialog.ShowNewFolderButton; }
         set { dialog.ShowNewFolderButton = value; }
      }

      public string SelectedPath
      {
         get { return dialog.SelectedPath; }
         set { dialog.SelectedPath = value; }
      }

      public DialogResult ShowDialog()
      {
         return dialog.ShowDialog();
      }

      public void Dispose()
      {
         dialog.Dispose();
      }
   }
}
