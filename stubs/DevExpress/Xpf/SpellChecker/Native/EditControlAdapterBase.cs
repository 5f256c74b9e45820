// Stand-in for the base of the spell checker's edit control adapters, written from its caller in
// this tree (001_DevExpressXpfSpellCheckerNative ErrorBoxesCalculator, which reads Editor.Padding).
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace DevExpress.Xpf.SpellChecker.Native
{
    public abstract class EditControlAdapterBase : IEditControlAdapter
    {
        protected EditControlAdapterBase(Control editor)
        {
            Editor = editor;
        }

        public Control Editor { get; }

        public Dispatcher Dispatcher
        {
            get { return Editor.Dispatcher; }
        }

        public abstract string Text { get; }

        public abstract int GetLinesCount();

        public abstract int GetLineIndex(int position);

        public abstract int GetLineStartPosition(int line);

        public abstract int GetLineFinishPosition(int line);

        public abstract Point GetCharacterLeadingEdge(int position);

        public abstract Point GetCharacterTrailingEdge(int position);

        public abstract bool IsCharactersInSameLine(int position1, int position2);
    }
}
