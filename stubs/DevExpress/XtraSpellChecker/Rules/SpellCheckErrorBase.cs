// Stand-in for the spell checker's error and text position types, written from their caller in this
// tree (001_DevExpressXpfSpellCheckerNative ErrorBoxesCalculator): an error is the span of text
// from its start position up to, not including, its finish position.
namespace DevExpress.XtraSpellChecker.Rules
{
    public class Position
    {
        private readonly int position;

        public Position(int position)
        {
            this.position = position;
        }

        public int ToInt()
        {
            return position;
        }
    }

    public class SpellCheckErrorBase
    {
        public SpellCheckErrorBase(Position startPosition, Position finishPosition)
        {
            StartPosition = startPosition;
            FinishPosition = finishPosition;
        }

        public Position StartPosition { get; }

        /// <summary>The position just past the last character of the error.</summary>
        public Position FinishPosition { get; }
    }
}
