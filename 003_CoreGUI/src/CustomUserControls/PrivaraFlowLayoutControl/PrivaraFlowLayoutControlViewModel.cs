/*
 * Holds the bindable state of the flow-layout control, with each setter raising PropertyChanged
 * without checking whether the value changed. FilteredFlowLayoutSource is not stored but rebuilt
 * from FlowLayoutSource and FilterCriteria on every read. That is why the setters of
 * FlowLayoutSource, FilterText and FilterCriteria also announce it, so bindings read it again.
 * OnValidateField returns null for every field.
 */
using Core.GUI.MVVM.Commands;
using Core.GUI.MVVM.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Core.GUI.CustomUserControls.PrivaraFlowLayoutControl
{
    public class PrivaraFlowLayoutControlViewModel : ValidatableViewModelBase
    {
        private bool _IsReadOnly = false;
        public bool IsReadOnly
        {
            get { return this._IsReadOnly; }
            set
            {
                this._IsReadOnly = value;
                base.OnPropertyChanged(nameof(this.IsReadOnly));
            }
        }

        private bool _SmallViewActivated = false;
        public bool SmallViewActivated
        {
            get { return this._SmallViewActivated; }
            set
            {
                this._SmallViewActivated = value;
                base.OnPropertyChanged(nameof(this.SmallViewActivated));
            }
        }

        private ObservableCollection<PrivaraFlowLayoutItem> _FlowLayoutSource;
        public ObservableCollection<PrivaraFlowLayoutItem> FlowLayoutSource
        {
            get { return this._FlowLayoutSource; }
            set
            {
                this._FlowLayoutSource = value;
                base.OnPropertyChanged(nameof(this.FlowLayoutSource));
                // The filtered view depends on the source, so it is announced as well for bindings
                // to rebuild it.
                base.OnPropertyChanged(nameof(this.FilteredFlowLayoutSource));
            }
        }

        private PrivaraFlowLayoutItem _SelectedItem;
        public PrivaraFlowLayoutItem SelectedItem
        {
            get { return this._SelectedItem; }
            set
            {
                this._SelectedItem = value;
                base.OnPropertyChanged(nameof(this.SelectedItem));
            }
        }

        private object _Icon;
        public object Icon
        {
            get { return this._Icon; }
            set
            {
                this._Icon = value;
                base.OnPropertyChanged(nameof(this.Icon));
            }
        }

        private object _NeutralIcon;
        public object NeutralIcon
        {
            get { return this._NeutralIcon; }
            set
            {
                this._NeutralIcon = value;
                base.OnPropertyChanged(nameof(this.NeutralIcon));
            }
        }

        private string _NotFoundMessage = null;
        public string NotFoundMessage
        {
            get { return this._NotFoundMessage; }
            set
            {
                this._NotFoundMessage = value;
                base.OnPropertyChanged(nameof(this.NotFoundMessage));
            }
        }

        private string _FilterText = null;
        public string FilterText
        {
            get { return this._FilterText; }
            set
            {
                this._FilterText = value;
                base.OnPropertyChanged(nameof(this.FilterText));
                // The control's criteria lambdas read FilterText each time they run, so a new text
                // changes the filtered result even though the criteria delegate is the same.
                base.OnPropertyChanged(nameof(this.FilteredFlowLayoutSource));
            }
        }

        public ObservableCollection<PrivaraFlowLayoutItem> FilteredFlowLayoutSource
        {
            get
            {
                // Each read returns a new collection: a null source gives an empty one, and edits
                // to the result never reach FlowLayoutSource.
                ObservableCollection<PrivaraFlowLayoutItem> returnedCollection = new ObservableCollection<PrivaraFlowLayoutItem>();

                if (this._FlowLayoutSource != null)
                {
                    if (this.FilterCriteria == null)
                    {
                        returnedCollection = new ObservableCollection<PrivaraFlowLayoutItem>(this._FlowLayoutSource);
                    }
                    else
                    {
                        // The constructor enumerates Where immediately, so an exception thrown by
                        // the criteria, such as on a null Name, comes out of this getter. For
                        // example, three source items with one passing give a one-item collection.
                        returnedCollection = new ObservableCollection<PrivaraFlowLayoutItem>(this._FlowLayoutSource.Where(this.FilterCriteria));
                    }
                }

                return returnedCollection;
            }
        }

        private Func<PrivaraFlowLayoutItem, bool> _FilterCriteria;
        public Func<PrivaraFlowLayoutItem, bool> FilterCriteria
        {
            get { return this._FilterCriteria; }
            set
            {
                this._FilterCriteria = value;
                base.OnPropertyChanged(nameof(this.FilterCriteria));
                // Also announces FlowLayoutSource, although only the criteria changed.
                base.OnPropertyChanged(nameof(this.FlowLayoutSource));
                base.OnPropertyChanged(nameof(this.FilteredFlowLayoutSource));
            }
        }

        /// <summary>
        /// The command properties are filled by the control's InitCommands and stay null until Init
        /// succeeds with a non-empty collection.
        /// </summary>
        private CommandBase _FlowLayoutCommand;
        public CommandBase FlowLayoutCommand
        {
            get { return this._FlowLayoutCommand; }
            set
            {
                this._FlowLayoutCommand = value;
                base.OnPropertyChanged(nameof(this.FlowLayoutCommand));
            }
        }

        private CommandBase _FilterChangedCommand;
        public CommandBase FilterChangedCommand
        {
            get { return this._FilterChangedCommand; }
            set
            {
                this._FilterChangedCommand = value;
                base.OnPropertyChanged(nameof(this.FilterChangedCommand));
            }
        }

        private CommandBase _RemoveFilterCommand;
        public CommandBase RemoveFilterCommand
        {
            get { return this._RemoveFilterCommand; }
            set
            {
                this._RemoveFilterCommand = value;
                base.OnPropertyChanged(nameof(this.RemoveFilterCommand));
            }
        }

        protected override string OnValidateField(string fieldName)
        {
            return null;
        }
    }
}
