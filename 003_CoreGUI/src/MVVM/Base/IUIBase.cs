/*
 * A view that exposes a settable view model, limited to ViewModelBase types.
 */
using Core.GUI.MVVM.ViewModels;

namespace Core.GUI.MVVM.Base
{
  public interface IUIBase<T> where T : ViewModelBase {
    T ViewModel{get;set;}
  }
}
