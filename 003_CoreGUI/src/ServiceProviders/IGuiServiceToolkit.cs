/*
 * Extends the base service toolkit with message box, toast and mouse cursor services.
 */
using Core.ServiceProviders;

namespace Core.GUI.ServiceProviders
{
    public interface IGuiServiceToolkit : IServiceToolkit
    {
		IMessageBoxServiceProvider MsgService { get; }
		IToastServiceProvider ToastService { get; }
		IMouseCursorServiceProvider MouseCursorService { get; }
    }
}
