/*
 * Wraps DXRibbonWindow so that each Show or ShowDialog call pushes the window onto the calling
 * thread's stack in WindowCache and removes it again when the call returns or throws.
 */
namespace Privara.Windows
{
    using DevExpress.Xpf.Ribbon;

    public class PrivaraRibbonWindow : DXRibbonWindow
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
                // ShowDialog blocks until the window closes, so the window stays registered in
                // WindowCache for its whole modal lifetime.
                result = base.ShowDialog();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs whether base.ShowDialog returns or throws.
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
