/*
 * Hosts a tree grid of assembly items and leaves all of its state to an
 * AssemblyNavigationTreeViewModel. One of the Init overloads must run first. It either creates
 * that view model or adopts one, and makes it the DataContext. After that, selection changes from
 * the grid are forwarded to the view model, and SelectedAssemblyItem reads the selection back from
 * it.
 */
using Core.GUI.DllTreeSelector.Parser;
using Core.GUI.MVVM.Commands;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Core.GUI.DllTreeSelector
{
    /// <summary>
    /// Interaction logic for AssemblyNavigationTreeUserControl.xaml
    /// </summary>
    public partial class AssemblyNavigationTreeUserControl : UserControl, IDisposable
    {
        #region Attributes
        private AssemblyNavigationTreeViewModel _viewModel;
        #endregion Attributes

        #region Properties
        /// <summary>
        /// Reads through to the view model, so it throws if no Init overload has run yet.
        /// </summary>
        public AssemblyItem SelectedAssemblyItem { get { return this._viewModel.SelectedAssemblyItem; } }
        #endregion Properties

        #region Constructor/Destructor

        public AssemblyNavigationTreeUserControl() : base()
        {
            this.InitializeComponent();
        }

        public void Dispose()
        {
            // Disposing the view model also clears the item set that was passed to Init, because
            // the view model holds that same instance.
            _viewModel?.Dispose();
        }
        #endregion Constructor/Destructor

        public void Init(HashSet<AssemblyItem> navigationFunctions)
        {
            this.Init(navigationFunctions, null, true);
        }

        public void Init(HashSet<AssemblyItem> navigationFunctions, DelegateCommand<object> exportCommand, bool searchbarEnabled = true)
        {

            this._viewModel = new AssemblyNavigationTreeViewModel(navigationFunctions, exportCommand, searchbarEnabled);
            this.DataContext = _viewModel;
        }

        public void Init(AssemblyNavigationTreeViewModel viewModel)
        {
            // An adopted view model is still disposed by this control's Dispose, even if other
            // code shares it.
            this._viewModel = viewModel;
            this.DataContext = _viewModel;
        }

        #region Event Handlers
        private void GridControlTreeView_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            _viewModel.GridControlTreeView_SelectedItemChanged(sender, e);
        }
        #endregion Event Handlers
    }
}
