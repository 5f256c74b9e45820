// Stand-in for the spell checker's forward walk over a list of error boxes, written from its caller
// in this tree (001_DevExpressXpfSpellCheckerNative ErrorBoxesCalculator).
using System.Collections.Generic;

namespace DevExpress.Xpf.SpellChecker.Native
{
    public class ErrorBoxesIterator
    {
        private readonly List<ErrorBox> boxes;

        public ErrorBoxesIterator(List<ErrorBox> boxes)
        {
            this.boxes = boxes;
        }

        public int CurrentIndex { get; private set; }

        /// <summary>The box at CurrentIndex, or null once the walk is past the last box.</summary>
        public ErrorBox CurrentItem
        {
            get { return CurrentIndex < boxes.Count ? boxes[CurrentIndex] : null; }
        }

        public void MoveNext()
        {
            if (CurrentIndex < boxes.Count)
            {
                CurrentIndex++;
            }
        }

        public void MoveToEnd()
        {
            CurrentIndex = boxes.Count;
        }
    }
}
