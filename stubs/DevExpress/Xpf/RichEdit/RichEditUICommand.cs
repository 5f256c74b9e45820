// Stand-in for DevExpress.Xpf.RichEdit.RichEditUICommand, written from the XAML of this tree
// (003_CoreGUI), which binds bar items to these commands with the RichEditControl as parameter.
// Each command runs the matching WPF editing command on the control's editor; the commands the
// plain WPF editor has no counterpart for (dialogs, colours, fonts, line spacing, case) cannot
// execute.
using System;
using System.Windows.Documents;
using System.Windows.Input;

namespace DevExpress.Xpf.RichEdit
{
    public class RichEditUICommand
    {
        private static readonly ICommand Unavailable = new EditorCommand(null);

        public ICommand FileSave => Unavailable;
        public ICommand EditCut { get; } = new EditorCommand(ApplicationCommands.Cut);
        public ICommand EditCopy { get; } = new EditorCommand(ApplicationCommands.Copy);
        public ICommand EditPaste { get; } = new EditorCommand(ApplicationCommands.Paste);
        public ICommand EditPasteSpecial => Unavailable;
        public ICommand EditUndo { get; } = new EditorCommand(ApplicationCommands.Undo);
        public ICommand EditRedo { get; } = new EditorCommand(ApplicationCommands.Redo);
        public ICommand EditFind => Unavailable;
        public ICommand EditReplace => Unavailable;
        public ICommand EditChangeCase => Unavailable;
        public ICommand EditMakeUpperCase => Unavailable;
        public ICommand EditMakeLowerCase => Unavailable;
        public ICommand EditToggleCase => Unavailable;
        public ICommand ViewShowWhitespace => Unavailable;
        public ICommand FormatFontStyle => Unavailable;
        public ICommand FormatEditFontStyle => Unavailable;
        public ICommand FormatFontName => Unavailable;
        public ICommand FormatFontSize => Unavailable;
        public ICommand FormatIncreaseFontSize { get; } = new EditorCommand(EditingCommands.IncreaseFontSize);
        public ICommand FormatDecreaseFontSize { get; } = new EditorCommand(EditingCommands.DecreaseFontSize);
        public ICommand FormatClearFormatting => Unavailable;
        public ICommand FormatFontBold { get; } = new EditorCommand(EditingCommands.ToggleBold);
        public ICommand FormatFontItalic { get; } = new EditorCommand(EditingCommands.ToggleItalic);
        public ICommand FormatFontUnderline { get; } = new EditorCommand(EditingCommands.ToggleUnderline);
        public ICommand FormatFontDoubleUnderline => Unavailable;
        public ICommand FormatFontStrikeout => Unavailable;
        public ICommand FormatFontDoubleStrikeout => Unavailable;
        public ICommand FormatFontSuperscript { get; } = new EditorCommand(EditingCommands.ToggleSuperscript);
        public ICommand FormatFontSubscript { get; } = new EditorCommand(EditingCommands.ToggleSubscript);
        public ICommand FormatFontHighlightColor => Unavailable;
        public ICommand FormatFontForeColor => Unavailable;
        public ICommand FormatFont => Unavailable;
        public ICommand FormatBulletedList { get; } = new EditorCommand(EditingCommands.ToggleBullets);
        public ICommand FormatNumberingList { get; } = new EditorCommand(EditingCommands.ToggleNumbering);
        public ICommand FormatMultilevelList => Unavailable;
        public ICommand FormatDecreaseIndent { get; } = new EditorCommand(EditingCommands.DecreaseIndentation);
        public ICommand FormatIncreaseIndent { get; } = new EditorCommand(EditingCommands.IncreaseIndentation);
        public ICommand FormatParagraphAlignLeft { get; } = new EditorCommand(EditingCommands.AlignLeft);
        public ICommand FormatParagraphAlignCenter { get; } = new EditorCommand(EditingCommands.AlignCenter);
        public ICommand FormatParagraphAlignRight { get; } = new EditorCommand(EditingCommands.AlignRight);
        public ICommand FormatParagraphAlignJustify { get; } = new EditorCommand(EditingCommands.AlignJustify);
        public ICommand FormatParagraphLineSpacing => Unavailable;
        public ICommand FormatParagraphLineSpacingSingle => Unavailable;
        public ICommand FormatParagraphLineSpacingSesquialteral => Unavailable;
        public ICommand FormatParagraphLineSpacingDouble => Unavailable;
        public ICommand FormatParagraphLineSpacingCustomize => Unavailable;
        public ICommand FormatParagraphAddSpacingBefore => Unavailable;
        public ICommand FormatParagraphRemoveSpacingBefore => Unavailable;
        public ICommand FormatParagraphAddSpacingAfter => Unavailable;
        public ICommand FormatParagraphRemoveSpacingAfter => Unavailable;
        public ICommand FormatParagraphBackColor => Unavailable;
        public ICommand FormatParagraph => Unavailable;

        /// <summary>Runs a WPF command on the editor of the RichEditControl given as parameter.</summary>
        private sealed class EditorCommand : ICommand
        {
            private readonly RoutedUICommand command;

            public EditorCommand(RoutedUICommand command)
            {
                this.command = command;
            }

            public event EventHandler CanExecuteChanged
            {
                add { CommandManager.RequerySuggested += value; }
                remove { CommandManager.RequerySuggested -= value; }
            }

            public bool CanExecute(object parameter)
            {
                return command != null && parameter is RichEditControl control && command.CanExecute(null, control.Editor);
            }

            public void Execute(object parameter)
            {
                if (CanExecute(parameter))
                {
                    command.Execute(null, ((RichEditControl)parameter).Editor);
                }
            }
        }
    }
}
