/*
 * These tests cover three view model behaviours. ViewModelBase change tracking compares the model
 * against a snapshot. The error dialog view model picks which message to show and makes its copy
 * command re-check whether it can run. Validation in ValidatableViewModelBase runs through the
 * IDataErrorInfo-style indexer, which a view bound with ValidatesOnDataErrors reads. The two
 * nested classes are small models used only by these tests.
 */
using System.Collections.Generic;
using Core.GUI.ErrorManager;
using Core.GUI.MVVM.Commands;
using Core.GUI.MVVM.ViewModels;
using Xunit;

namespace Core.GUI.Tests
{
    public class ViewModelTests
    {
        public class ItemViewModel : ViewModelBase
        {
            public string Name { get; set; }
            public int Count { get; set; }
            public List<string> Tags { get; set; } = new List<string> { "a" };
        }

        public class NamedViewModel : ValidatableViewModelBase
        {
            private string _Name;
            public string Name
            {
                get { return _Name; }
                set
                {
                    _Name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }

            protected override string OnValidateField(string fieldName)
            {
                return fieldName == nameof(Name) && string.IsNullOrWhiteSpace(Name) ? "Name required" : null;
            }
        }

        [Fact]
        public void HasChanged_ComparesWithTheSnapshotTakenAtInitialization()
        {
            var viewModel = new ItemViewModel { Name = "abc", Count = 1 };
            // No snapshot exists before OnViewModelInitialized, so HasChanged reports false here.
            Assert.False(viewModel.HasChanged());
            viewModel.OnViewModelInitialized();

            viewModel.Name = "ABC";
            // The test expects a change of letter case alone in a string not to count as a change.
            Assert.False(viewModel.HasChanged());
            // The same list instance is mutated, so the comparison must look at the list's
            // contents and not its reference.
            viewModel.Tags.Add("b");
            Assert.True(viewModel.HasChanged());
            viewModel.Tags.Remove("b");
            Assert.False(viewModel.HasChanged());
            viewModel.Count = 2;
            Assert.True(viewModel.HasChanged());
            viewModel.Count = 1;
            // Count is back at its snapshot value, so the null Tags list is the only difference
            // left.
            viewModel.Tags = null;
            Assert.True(viewModel.HasChanged());
        }

        [Fact]
        public void ErrorDialog_ShownMessageFollowsTheModeAndReevaluatesCopy()
        {
            var viewModel = new ErrorManagerViewModel();
            // CanExecute depends on CurrentErrorMessage, so it is false until a message is set.
            viewModel.CopyCommand = new DelegateCommand<object>(p => !string.IsNullOrWhiteSpace(viewModel.CurrentErrorMessage), p => { });
            int raised = 0;
            viewModel.CopyCommand.CanExecuteChanged += (s, e) => raised++;
            Assert.False(viewModel.CopyCommand.CanExecute(null));

            viewModel.BasicErrorMessage = "It failed";
            viewModel.FullErrorMessage = "It failed: disk full";

            // With the default mode, the basic message is the one shown, not the full one.
            Assert.Equal("It failed", viewModel.CurrentErrorMessage);
            // Setting the messages must raise CanExecuteChanged so that bound buttons query
            // CanExecute again.
            Assert.True(raised > 0);
            Assert.True(viewModel.CopyCommand.CanExecute(null));
        }

        [Fact]
        public void Validatable_IsValidReadsTheFieldThroughTheBoundIndexer()
        {
            var viewModel = new NamedViewModel();
            // A view bound with ValidatesOnDataErrors reads the indexer when the property changes.
            viewModel.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(NamedViewModel.Name)) _ = viewModel[e.PropertyName]; };
            viewModel.Name = "";
            // The indexer read caused by this first assignment does not fill Error yet. Error
            // stays empty until IsValid has run.
            Assert.Equal("", viewModel.Error);

            Assert.False(viewModel.IsValid(nameof(NamedViewModel.Name)));
            Assert.Equal("Name required", viewModel.Error);
            // After IsValid runs, MustValidateProperty is expected to be false.
            Assert.False(viewModel.MustValidateProperty);

            viewModel.Name = "Ann";
            // Once IsValid has run, the indexer read caused by the setter updates Error, and a
            // non-blank name clears it.
            Assert.Equal("", viewModel.Error);
            Assert.True(viewModel.IsValid(nameof(NamedViewModel.Name)));
        }
    }
}
