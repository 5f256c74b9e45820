/*
 * Holds the text and commands for an error dialog. A full message and a basic message are stored
 * separately. Whichever one matches ShowDetailedError at the moment it is set is also copied into
 * CurrentErrorMessage. The Stop, Continue and Copy commands are assigned from outside. Each change
 * to CurrentErrorMessage or to the detail flag re-evaluates all commands.
 */
using Core.GUI.MVVM.Commands;
using Core.GUI.MVVM.ViewModels;

namespace Core.GUI.ErrorManager
{
    public class ErrorManagerViewModel : ViewModelBase
    {
        #region Attributtes
        private bool _ShowBasicGUI = false;
        private bool _ShowDetailedError = false;
        private string _CurrentErrorMessage;
        private string _FullErrorMessage;
        private string _BasicErrorMessage;
        private CommandBase _StopCommand;
        private CommandBase _ContinueCommand;
        private CommandBase _CopyCommand;
        #endregion Attributtes

        #region Properties
        public bool ShowBasicGUI
        {
            get { return _ShowBasicGUI; }
            set
            {
                _ShowBasicGUI = value;
                OnPropertyChanged(nameof(ShowBasicGUI));
            }
        }

        public bool ShowDetailedError
        {
            get { return _ShowDetailedError; }
            set
            {
                _ShowDetailedError = value;
                OnPropertyChanged(nameof(ShowDetailedError));
                // Changing the flag does not itself copy the other message into
                // CurrentErrorMessage; that happens only when FullErrorMessage or
                // BasicErrorMessage is next set.
                this.ReevaluateAllCommands();
            }
        }

        public string CurrentErrorMessage
        {
            get { return _CurrentErrorMessage; }
            set
            {
                _CurrentErrorMessage = value;
                OnPropertyChanged(nameof(CurrentErrorMessage));
                this.ReevaluateAllCommands();
            }
        }

        public string FullErrorMessage
        {
            get { return _FullErrorMessage; }
            set
            {
                _FullErrorMessage = value;
                if (ShowDetailedError == true)
                {
                    // CurrentErrorMessage is updated before FullErrorMessage is announced, so
                    // listeners of the latter already see the new current text. While
                    // ShowDetailedError is false, the full text is only stored.
                    CurrentErrorMessage = value;
                }
                OnPropertyChanged(nameof(FullErrorMessage));
            }
        }

        public string BasicErrorMessage
        {
            get { return _BasicErrorMessage; }
            set
            {
                _BasicErrorMessage = value;
                if (ShowDetailedError == false)
                {
                    // The same rule in reverse: the basic text becomes current only while details
                    // are off.
                    CurrentErrorMessage = value;
                }
                OnPropertyChanged(nameof(BasicErrorMessage));
            }
        }
        #endregion Properties

        #region Commands Properties
        public CommandBase StopCommand
        {
            get { return _StopCommand; }
            set
            {
                _StopCommand = value;
                OnPropertyChanged(nameof(StopCommand));
            }
        }

        public CommandBase ContinueCommand
        {
            get { return _ContinueCommand; }
            set
            {
                _ContinueCommand = value;
                OnPropertyChanged(nameof(ContinueCommand));
            }
        }

        public CommandBase CopyCommand
        {
            get { return _CopyCommand; }
            set
            {
                _CopyCommand = value;
                OnPropertyChanged(nameof(CopyCommand));
            }
        }
        #endregion Commands Properties
    }
}
