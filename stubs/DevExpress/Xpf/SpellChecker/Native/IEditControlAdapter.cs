// Stand-in for the spell checker's view of an edit control, written from its caller in this tree
// (001_DevExpressXpfSpellCheckerNative ErrorBoxesCalculator): text, line layout and character edges.
using System.Windows;
using System.Windows.Threading;

namespace DevExpress.Xpf.SpellChecker.Native
{
    public interface IEditControlAdapter
    {
        string Text { get; }

        Dispatcher Dispatcher { get; }

        int GetLinesCount();

        /// <summary>The index of the line that holds the character at the position.</summary>
        int GetLineIndex(int position);

        /// <summary>The position of the first character of the line.</summary>
        int GetLineStartPosition(int line);

        /// <summary>The position of the last character of the line.</summary>
        int GetLineFinishPosition(int line);

        /// <summary>The point at the left edge of the character; its Y marks the character's line.</summary>
        Point GetCharacterLeadingEdge(int position);

        /// <summary>The point at the right edge of the character; its Y marks the character's line.</summary>
        Point GetCharacterTrailingEdge(int position);

        bool IsCharactersInSameLine(int position1, int position2);
    }
}
