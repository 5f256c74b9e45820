/*
 * Does the same stack bookkeeping as the ribbon wrapper, but for a plain WPF Window: Show and
 * ShowDialog register the window on the calling thread's WindowCache stack and unregister it in a
 * finally block. Both methods hide the base methods rather than override them, so a call made
 * through a Window-typed reference skips this bookkeeping.
 */
namespace Privara.Windows
{
    using Microsoft.Win32;
    using System.Windows;
    using System.Windows.Forms;

    public class PrivaraWindow : Window
    {
        /// <summary>
        /// Shows the dialog.
        /// </summary>
        public new bool? ShowDialog()
        {
            bool? result = null;

            try
            {
                WindowCache.Instance.AddWindowToStack(this);
                result = base.ShowDialog();
            }
            catch
            {
                // Rethrows the exception unchanged, after the finally block has removed the
                // window.
                throw;
            }
            finally
            {
                WindowCache.Instance.RemoveWindowFromStack(this);
            }

            return result;
        }

        /// <summary>
        /// Shows this instance.
        /// </summary>
        public new void Show()
        {
            try
            {
                WindowCache.Instance.AddWindowToStack(this);
                base.Show();
            }
            catch
            {
                throw;
            }
            finally
            {
                WindowCache.Instance.RemoveWindowFromStack(this);
            }
        }
    }
}
