// Stand-in for the spell checker's text interval, written from its caller in this tree
// (001_DevExpressXpfSpellCheckerNative ErrorBoxesCalculator): the positions from Start to End, both
// included.
namespace DevExpress.Xpf.SpellChecker.Native
{
    public class Interval
    {
        public Interval(int start, int end)
        {
            Start = start;
            End = end;
        }

        public int Start { get; }

        public int End { get; }

        /// <summary>True when the positions from start to end (both included) share a position with this interval.</summary>
        public bool IntersectsWith(int start, int end)
        {
            return start <= End && end >= Start;
        }
    }
}
