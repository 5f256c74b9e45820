// Stand-in for the spell checker's underline box, written from its caller in this tree
// (001_DevExpressXpfSpellCheckerNative ErrorBoxesCalculator): the span from a start edge to a finish
// edge, either a whole error on one line or the part of an error on one of its lines.
using System;
using System.Windows;

namespace DevExpress.Xpf.SpellChecker.Native
{
    public class ErrorBox : IComparable<ErrorBox>
    {
        private readonly Point start;
        private readonly Point finish;

        public ErrorBox(Point start, Point finish, bool isWholeError)
        {
            this.start = start;
            this.finish = finish;
            IsWholeError = isWholeError;
        }

        public bool IsWholeError { get; }

        /// <summary>Orders boxes as they stand in the text: by the line (Y) and then X of the start edge, then by the finish edge.</summary>
        public int CompareTo(ErrorBox other)
        {
            int result = start.Y.CompareTo(other.start.Y);
            if (result == 0)
            {
                result = start.X.CompareTo(other.start.X);
            }
            if (result == 0)
            {
                result = finish.Y.CompareTo(other.finish.Y);
            }
            if (result == 0)
            {
                result = finish.X.CompareTo(other.finish.X);
            }
            return result;
        }
    }
}
