/*
 * Marks WinForms controls with the Windows UAC shield when the current process user is not in the
 * built-in Administrators role, and does nothing for administrators. Buttons get the shield from
 * the native button control through a window message, which needs the system-drawn style. Menu
 * items get the shell's small stock shield icon, converted into a bitmap.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Principal;

namespace Privara.Windows.Forms
{
   public static class AdministrativeRightsProcessInvoker
   {

      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
      private struct SHSTOCKICONINFO
      {
         /// <summary>
         /// Must hold the struct's marshaled size before SHGetStockIconInfo is called;
         /// SetShieldIcon for menu items fills it with Marshal.SizeOf.
         /// </summary>
         public uint cbSize;
         public IntPtr hIcon;
         public int iSysIconIndex;
         public int iIcon;
         [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
         public string szPath;
      };

      private enum SHSTOCKICONID : uint
      {
         SIID_SHIELD = 77,
      }

      [Flags]
      enum SHGSI : uint
      {
         SHGSI_ICON = 0x000000100,
         SHGSI_SMALLICON = 0x000000001,
      }

      [DllImport("user32", CharSet = CharSet.Auto, SetLastError = true)]
      private static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, IntPtr lParam);
      /// <summary>
      /// Button message that toggles the shield; a nonzero lParam turns it on.
      /// </summary>
      private static uint BCM_SETSHIELD = 0x0000160C;

      [DllImport("Shell32.dll")]
      private static extern int SHGetStockIconInfo(SHSTOCKICONID siid, SHGSI uFlags, ref SHSTOCKICONINFO psii);

      /// <summary>
      /// To check if application is running as administrator
      /// </summary>
      /// <returns></returns>
      public static bool IsAdmin()
      {
         // IsInRole checks the token of the running process, so under UAC a non-elevated
         // administrator gets false and still sees the shield.
         WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
         return principal.IsInRole(WindowsBuiltInRole.Administrator);
      }

      /// <summary>
      /// To add UAC shield to the button control
      /// </summary>
      /// <param name="button"></param>
      public static void SetShieldIcon(this ButtonBase button)
      {
         if (!IsAdmin())
         {
            // The native button draws the shield only when the control is system-drawn, so the
            // style is switched before the message is sent.
            button.FlatStyle = FlatStyle.System;
            IntPtr hShield = new IntPtr(1);
            SendMessage(button.Handle, BCM_SETSHIELD, 0, hShield);
         }
      }

      /// <summary>
      /// To add shield icon to the ToolStripMenuItem.
      /// </summary>
      /// <param name="toolStripMenuItem"></param>
      public static void SetShieldIcon(this ToolStripMenuItem toolStripMenuItem)
      {
         if (!IsAdmin())
         {

            SHSTOCKICONINFO sHSTOCKICONINFO = new SHSTOCKICONINFO();
            sHSTOCKICONINFO.cbSize = (uint)Marshal.SizeOf(sHSTOCKICONINFO);
            SHGetStockIconInfo(SHSTOCKICONID.SIID_SHIELD, SHGSI.SHGSI_ICON | SHGSI.SHGSI_SMALLICON, ref sHSTOCKICONINFO);

            toolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            // The icon comes from the shell; Bitmap.FromHicon copies it into a managed bitmap.
            toolStripMenuItem.Image = Bitmap.FromHicon(sHSTOCKICONINFO.hIcon);
         }
      }
   }
}
