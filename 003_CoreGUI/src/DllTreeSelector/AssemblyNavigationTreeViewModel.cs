/*
 * Holds the state behind the assembly navigation tree: the items to show, the current selection,
 * whether the search bar is enabled, and an optional export command. Each setter raises
 * PropertyChanged for binding. The selection setter also raises SelectedAssemblyItemChanged,
 * carrying both the old and the new item. The hosting control forwards the grid's selection
 * changes to GridControlTreeView_SelectedItemChanged, which feeds the selection setter. Dispose
 * empties the item set and sets each reference to null, which fires one last selection change.
 */
using Core.GUI.DllTreeSelector.Parser;
using Core.GUI.MVVM.Commands;
using Core.GUI.MVVM.ViewModels;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;

namespace Core.GUI.DllTreeSelector
{
    public class AssemblyNavigationTreeViewModel : ValidatableViewModelBase
    {
        #region Attributes
        private HashSet<AssemblyItem> _NavigationAssemblyItems;
        private AssemblyItem _SelectedAssemblyItem;
        private bool _SearchbarEnabled;
        private DelegateCommand<object> _ExportCommand;
        #endregion Attributes

        #region Methods
        protected override string OnValidateField(string fieldName)
        {
            return null;
        }
        #endregion Methods

        #region Properties
        public HashSet<AssemblyItem> NavigationAssemblyItems
        {
            get { return _NavigationAssemblyItems; }
            set
            {
                _NavigationAssemblyItems = value;
                OnPropertyChanged(nameof(NavigationAssemblyItems));
            }
        }

        public event EventHandler<AssemblyItemChangedEventArgs> SelectedAssemblyItemChanged;

        public AssemblyItem SelectedAssemblyItem
        {
            get { return _SelectedAssemblyItem; }
            set
            {
                // The previous item is captured before it is overwritten so the event can carry
                // both. The event fires on every set, even when the value is unchanged.
                AssemblyItem oldItem = _SelectedAssemblyItem;
                _SelectedAssemblyItem = value;
                OnPropertyChanged(nameof(SelectedAssemblyItem));

                this.OnSelectedAssemblyItemChanged(oldItem, _SelectedAssemblyItem);
            }
        }
        
        /// <summary>
        /// Virtual, so a derived view model can react to selection changes; an override that skips
        /// the base call stops the event.
        /// </summary>
        protected virtual void OnSelectedAssemblyItemChanged(AssemblyItem oldItem, AssemblyItem newItem)
        {
            SelectedAssemblyItemChanged?.Invoke(this, new AssemblyItemChangedEventArgs(oldItem,newItem));
        }

        public bool SearchbarEnabled
        {
            get { return _SearchbarEnabled; }
            set
            {
                _SearchbarEnabled = value;
                OnPropertyChanged(nameof(SearchbarEnabled));
            }
        }

        public DelegateCommand<object> ExportCommand
        {
            get { return _ExportCommand; }
            set
            {
                _ExportCommand = value;
                OnPropertyChanged(nameof(ExportCommand));
            }
        }
        #endregion Properties

        #region Event Handlers
        public void GridControlTreeView_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            // Rows that are not AssemblyItem instances, and a cleared selection, both set the
            // selection to null.
            SelectedAssemblyItem = e.NewItem as AssemblyItem;
        }
        #endregion Event Handlers

        #region Constructor/Destructor
        public AssemblyNavigationTreeViewModel(HashSet<AssemblyItem> navigationFunctions, DelegateCommand<object> exportCommand, bool searchbarEnabled = true) : base()
        {
            // All three values go through their property setters, so construction already raises
            // PropertyChanged for each.
            this.Init(navigationFunctions, exportCommand, searchbarEnabled);
        }

        public void Init(HashSet<AssemblyItem> navigationFunctions)
        {
            // This overload also resets the export command to null and sets the search bar to
            // enabled, not only the items.
            this.Init(navigationFunctions, null, true);
        }

        public void Init(HashSet<AssemblyItem> navigationFunctions, DelegateCommand<object> exportCommand, bool searchbarEnabled = true)
        {
            this.NavigationAssemblyItems = navigationFunctions;
            this.ExportCommand = exportCommand;
            this.SearchbarEnabled = searchbarEnabled;
        }

        public void Dispose()
        {
            // Clear empties the caller's own set, since the property holds the very instance
            // passed to Init, before the reference is dropped.
            if (this.NavigationAssemblyItems != null)
            {
                this.NavigationAssemblyItems.Clear();
            }
            this.NavigationAssemblyItems = null;
            // Going through the setter raises SelectedAssemblyItemChanged with the old item and
            // null, so subscribers see the selection end.
            this.SelectedAssemblyItem = null;
            this.ExportCommand = null;
        }
        #endregion Constructor/Destructor
    }

    /// <summary>
    /// Carries the selection before and after one change; either side may be null.
    /// </summary>
    public class AssemblyItemChangedEventArgs : EventArgs
    {
        public AssemblyItem OldItem { get; }
        public AssemblyItem NewItem { get; }

        public AssemblyItemChangedEventArgs(AssemblyItem oldItem, AssemblyItem newItem)
        {
            this.OldItem = oldItem;
            this.NewItem = newItem;
        }
    }
}
