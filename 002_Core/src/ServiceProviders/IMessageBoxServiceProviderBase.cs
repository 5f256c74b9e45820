/*
 * Minimal abstraction for showing a text message to the user.
 */
using System.Windows;
using System.Windows.Threading;

namespace Core.ServiceProviders
{
    public interface IMessageBoxServiceProviderBase
    {
        void ShowMessage(string message);
    }
}
