/*
 * User control that shows a filterable list of flow-layout items and reports the user's selection.
 * Its view model is the object stored under the "ViewModel" resource key. Init fills
 * FlowLayoutSource, either by reading named properties from any objects by reflection or by taking
 * ready-made items, and only then creates the commands and the filter criteria. A mouse command or
 * SetSelectedItem sets SelectedItem and raises SelectedChanged. Typing in the filter box replaces
 * FilterCriteria and sets a not-found message.
 */
using Core.GUI.MVVM.Commands;
using SRL.Utils;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Core.GUI.CustomUserControls.PrivaraFlowLayoutControl
{
    /// <summary>
    /// Interaction logic for PrivaraFlowLayoutControl.xaml
    /// </summary>
    public partial class PrivaraFlowLayoutControl : UserControl
    {
        /// <summary>
        /// Receives the item that is now selected, which can be null when SetSelectedItem finds no
        /// match.
        /// </summary>
        public delegate void SelectedItemChangedEventHandler(PrivaraFlowLayoutItem newSelectedItem);
        public event SelectedItemChangedEventHandler SelectedChanged;

        /// <summary>
        /// Nothing caches the view model; each access looks up the "ViewModel" key in this
        /// control's Resources again.
        /// </summary>
        public PrivaraFlowLayoutControlViewModel ViewModel
        {
            get
            {
                this.Resources["ViewModel"].TryCastObjectToType<PrivaraFlowLayoutControlViewModel>(out PrivaraFlowLayoutControlViewModel viewModel);
                return viewModel;
            }
        }

        public PrivaraFlowLayoutControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Reads each item's properties by name through reflection. An unknown property name, or a
        /// null identifier, name or description value, throws when GetValue or ToString runs on
        /// null.
        /// </summary>
        public void Init<T>
        (
           ObservableCollection<T> collectionForView,
           string itemIdentifierPropertyName,
           string itemNamePropertyName,
           string itemDescriptionPropertyName,
           string itemIconPropertyName,
           string itemNeutralIconPropertyName,
           bool isReadOnly = false
        )
        {
            // A null or empty collection leaves the view model untouched, including any earlier
            // source, commands and filter.
            if (collectionForView != null && collectionForView.Count() > 0)
            {
                // A new collection is filled with converted copies, so later changes to
                // collectionForView do not show in the control.
                this.ViewModel.FlowLayoutSource = new ObservableCollection<PrivaraFlowLayoutItem>();

                foreach (T item in collectionForView)
                {
                    ImageSource icon = null;
                    ImageSource neutralIcon = null;

                    item.GetType().GetProperty(itemIconPropertyName).GetValue(item).TryCastObjectToType<ImageSource>(out icon);
                    item.GetType().GetProperty(itemNeutralIconPropertyName).GetValue(item).TryCastObjectToType<ImageSource>(out neutralIcon);

                    this.ViewModel.FlowLayoutSource.Add(
                        new PrivaraFlowLayoutItem(item.GetType().GetProperty(itemIdentifierPropertyName).GetValue(item).ToString(),
                                              item.GetType().GetProperty(itemNamePropertyName).GetValue(item).ToString(),
                                              item.GetType().GetProperty(itemDescriptionPropertyName).GetValue(item).ToString(),
                                              icon,
                                              neutralIcon));
                }

                // Commands and the default filter are set only after the source is filled.
                this.InitCommands();
                this.InitFilterCriteria();
            }
        }

        public void Init(ObservableCollection<PrivaraFlowLayoutItem> collectionForView, Func<PrivaraFlowLayoutItem, bool> filterCriteria = null, bool isReadOnly = true)
        {
            if (collectionForView != null && collectionForView.Count() > 0)
            {
                // Keeps the caller's collection instance. FilteredFlowLayoutSource is rebuilt only
                // when its change notification fires, so items added later appear after the next
                // source, filter or filter-text change.
                this.ViewModel.FlowLayoutSource = collectionForView;
                this.ViewModel.IsReadOnly = isReadOnly;

                this.InitCommands();
                this.InitFilterCriteria(filterCriteria);
            }
        }

        /// <summary>
        /// With no custom criteria, all items pass while FilterText is blank. Otherwise an item
        /// passes only if its non-blank Name contains FilterText, case-sensitively: "Ab" keeps
        /// "xAby" and drops "xaby".
        /// </summary>
        private void InitFilterCriteria(Func<PrivaraFlowLayoutItem, bool> filterCriteria = null)
        {
            if (filterCriteria == null)
            {
                this.ViewModel.FilterCriteria = (item) => (!string.IsNullOrWhiteSpace(this.ViewModel.FilterText) && item != null && !string.IsNullOrWhiteSpace(item.Name) && item.Name.Contains(this.ViewModel.FilterText)) || string.IsNullOrWhiteSpace(this.ViewModel.FilterText);
            }
            else
            {
                this.ViewModel.FilterCriteria = filterCriteria;
            }
        }

        private void InitCommands()
        {
            this.ViewModel.FlowLayoutCommand = new DelegateCommand<MouseButtonEventArgs>(
                               e => { this.FlowLayoutControlCommandFunction(e); });

            this.ViewModel.RemoveFilterCommand = new DelegateCommand<object>(
                               obj => { this.RemoveFilterCommandAction(); });

            this.ViewModel.FilterChangedCommand = new DelegateCommand<TextChangedEventArgs>(
                              obj => { this.FilterChangedCommandAction(obj); });
        }

        /// <summary>
        /// Picks the first item in source order whose Identifier or Name equals the argument under
        /// a culture-aware, case-sensitive comparison. A blank argument does nothing.
        /// </summary>
        public void SetSelectedItem(string identifierOrName)
        {
            if (this.ViewModel != null && !string.IsNullOrWhiteSpace(identifierOrName))
            {
                this.ViewModel.SelectedItem = this.ViewModel.FlowLayoutSource?.FirstOrDefault((i) => { return string.Compare(i.Identifier, identifierOrName) == 0 || string.Compare(i.Name, identifierOrName) == 0; });

                // Raised even when nothing matched, in which case listeners receive null and the
                // selection is cleared.
                this.SelectedChanged?.Invoke(this.ViewModel.SelectedItem);
            }
        }

        public void SetSelectedItem(PrivaraFlowLayoutItem item)
        {
            if (this.ViewModel != null && item != null)
            {
                // Items do not override equality, so this matches only the same instance. An
                // equal-looking copy not held in the source clears the selection.
                this.ViewModel.SelectedItem = this.ViewModel.FlowLayoutSource?.FirstOrDefault((i) => { return i == item; });

                this.SelectedChanged?.Invoke(this.ViewModel.SelectedItem);
            }
        }

        private void FlowLayoutControlCommandFunction(MouseButtonEventArgs e)
        {
            // Acts only when the clicked element's DataContext is a flow-layout item. Clicks on
            // anything else leave the selection unchanged.
            if (e != null && e.OriginalSource != null && e.OriginalSource.TryCastObjectToType<FrameworkElement>(out FrameworkElement senderElement) && senderElement.DataContext != null && senderElement.DataContext.TryCastObjectToType<PrivaraFlowLayoutItem>(out PrivaraFlowLayoutItem senderElementDataContext))
            {
                this.ViewModel.SelectedItem = senderElementDataContext;

                this.SelectedChanged?.Invoke(this.ViewModel.SelectedItem);
            }
        }

        /// <summary>
        /// Runs on every text change in the filter box and updates FilterText, the criteria and the
        /// not-found message together.
        /// </summary>
        private void FilterChangedCommandAction(System.Windows.Controls.TextChangedEventArgs eventArgs)
        {
            if (eventArgs != null)
            {
                if (eventArgs.Source is TextBox text)
                {
                    this.ViewModel.FilterText = text.Text;

                    // Replaces whatever criteria Init set, including a custom one, with a
                    // case-insensitive Contains that ignores trailing spaces: "Ab " keeps "xaby".
                    // An item with a null Name makes this throw. An empty filter text keeps every
                    // item.
                    this.ViewModel.FilterCriteria = x => x.Name.ToLower().TrimEnd().Contains(this.ViewModel.FilterText.ToLower().TrimEnd());

                    // Reading the property builds a fresh filtered collection with the criteria
                    // just assigned, so the count reflects the current text.
                    if (this.ViewModel.FilteredFlowLayoutSource?.Count == 0)
                    {
                        this.ViewModel.NotFoundMessage = PrivaraFlowLayoutControlResources.NotFoundMessage;
                    }
                    else
                    {
                        this.ViewModel.NotFoundMessage = string.Empty;
                    }
                }
            }
        }

        private void RemoveFilterCommandAction()
        {
            // Only the text is cleared; the criteria stay. Both criteria forms keep every item
            // when the text is empty.
            this.ViewModel.FilterText = string.Empty;
        }
    }
}
