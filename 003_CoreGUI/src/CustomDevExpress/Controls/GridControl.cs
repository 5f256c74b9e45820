/*
 * DevExpress grid subclass that swaps in its own resource dictionary from the Core.GUI assembly
 * while it is being built. It binds the plain Return key to a command that calls EnterAction. It
 * also exposes a TopContent element whose changes are announced through RaisePropertyChanged.
 */
using Core.GUI.MVVM.Commands;
using System;
using System.Windows;
using System.Windows.Input;

namespace Core.GUI.CustomDevExpress.Controls
{
   public class GridControl : DevExpress.Xpf.Grid.GridControl
   {
      private UIElement _TopContent = null;
      public UIElement TopContent
      {
         get { return this._TopContent; }
         set
         {
            this._TopContent = value;
            // TopContent is a plain CLR property, so change notification reaches bindings only
            // through this call.
            this.RaisePropertyChanged(nameof(TopContent));
         }
      }

      protected override void OnInitialized(EventArgs e)
      {
         base.OnInitialized(e);
      }

      public GridControl()
      {
         this.Initialize();

         ICommand enterCommand = new DelegateCommand<object>(o => { this.EnterAction(o); });
         // ModifierKeys.None means Ctrl+Return, Shift+Return and similar combinations do not fire
         // this binding.
         this.InputBindings.Add(new KeyBinding(enterCommand, Key.Return, ModifierKeys.None));
      }

      private void EnterAction(object o)
      {
      }

      private void Initialize()
      {
         ResourceDictionary r = new ResourceDictionary { Source = new Uri("pack://application:,,,/Core.GUI;component/CustomDevExpress/Controls/GridControlExtendedResourceDictionary.xaml", UriKind.Absolute) };
         // Assigning Resources replaces the whole dictionary rather than merging into it. Doing it
         // in the constructor puts it ahead of any property values set from markup.
         this.Resources = r;
      }
   }
}
