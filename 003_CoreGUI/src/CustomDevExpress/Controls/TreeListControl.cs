/*
 * DevExpress tree-list subclass that loads its own resource dictionary from the Core.GUI assembly
 * while it is being built. It exposes a TopContent element whose changes are announced through
 * RaisePropertyChanged.
 */
using System;
using System.Windows;

namespace Core.GUI.CustomDevExpress.Controls
{
    public class TreeListControl : DevExpress.Xpf.Grid.TreeListControl
    {
        private UIElement _TopContent = null;
        public UIElement TopContent
        {
            get { return this._TopContent; }
            set
            {
                this._TopContent = value;
                this.RaisePropertyChanged(nameof(this.TopContent));
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
        }

        public TreeListControl()
        {
            this.Initialize();
        }

        private void Initialize()
        {
            ResourceDictionary r = new ResourceDictionary { Source = new Uri("pack://application:,,,/Core.GUI;component/CustomDevExpress/Controls/TreeListControlExtendedResourceDictionary.xaml", UriKind.Absolute) };
            // Replaces the whole Resources dictionary; it runs in the constructor, before any
            // values from markup are applied.
            this.Resources = r;
        }
    }
}
