/*
 * Turns spell-check errors into on-screen rectangles (ErrorBox) by asking the edit control adapter
 * for character edges and line positions. CalculateErrorBoxes reuses the cached boxes from the
 * previous pass when there are any. It copies the cached boxes that lie before the edited line,
 * recomputes the boxes from there on, and copies the rest of the cache once a recomputed box
 * matches a cached one. With an empty cache, it recomputes every visible error on the dispatcher
 * in time slices of about 30 ms that can be cancelled. A slice is abandoned if the text has
 * changed since the pass started. CurrentBoxes is cleared on each call and then handed to the
 * callback, so a caller holding the list sees it change.
 */
namespace DevExpress.Xpf.SpellChecker.Native {
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Threading;
	using System.Windows;
	using System.Windows.Threading;
	using DevExpress.XtraSpellChecker.Rules;
	class ErrorBoxesCalculator {
		/// <summary>
		/// Milliseconds of work per dispatcher slice in a full recalculation; a slice stops at the
		/// first error checked after this time has passed.
		/// </summary>
		private const int BoxesCalculationInterval = 30;
		private IEditControlAdapter adapter;
		private List<ErrorBox> cachedBoxes;
		private List<ErrorBox> currentBoxes;
		private CancellationTokenSource tokenSource;
		/// <summary>
		/// Line count recorded after the last call; cached boxes after the edit are reused only
		/// while the line count is unchanged.
		/// </summary>
		private int cachedLinesCount;
		/// <summary>
		/// Snapshot of the adapter text taken when a full pass starts; any slice that finds
		/// different text returns without doing anything.
		/// </summary>
		string processingText;
		public ErrorBoxesCalculator(IEditControlAdapter adapter) {
			this.adapter = adapter;
			this.currentBoxes = new List<ErrorBox>();
			this.cachedBoxes = new List<ErrorBox>();
		}
		IEditControlAdapter Adapter { get { return this.adapter; } }
		internal List<ErrorBox> CachedBoxes { get { return this.cachedBoxes; } }
		internal List<ErrorBox> CurrentBoxes { get { return this.currentBoxes; } }
		protected virtual DispatcherPriority CalculationPriority { get { return DispatcherPriority.ApplicationIdle; } }
		CancellationTokenSource TokenSource { get { return this.tokenSource; } set { this.tokenSource = value; } }
		CancellationToken Token { get { return TokenSource.Token; } }
		int CachedLinesCount { get { return this.cachedLinesCount; } set { this.cachedLinesCount = value; } }
		string ProcessingText { get { return this.processingText; } set { this.processingText = value; } }
		/// <summary>
		/// Rounds both values to whole units, with halves rounded up in magnitude, before comparing
		/// them. For example, 10.4 and 9.6 both round to 10 and give 0, while 10.5 and 10.4 round
		/// to 11 and 10 and give 1.
		/// </summary>
		public static int CompareCoordinates(double val1, double val2) {
			double d1 = Math.Round(val1, MidpointRounding.AwayFromZero);
			double d2 = Math.Round(val2, MidpointRounding.AwayFromZero);
			if(d1 > d2)
				return 1;
			else if(d1 < d2)
				return -1;
			return 0;
		}
		public virtual void CalculateErrorBoxes(SpellCheckErrorBase[] errors, Interval changedTextInterval, Interval visibleTextInterval, Action<List<ErrorBox>> callback) {
			CurrentBoxes.Clear();
			if(TokenSource != null)
				TokenSource.Cancel();
			if(CachedBoxes.Count > 0) {
				ErrorBoxesIterator iterator = new ErrorBoxesIterator(CachedBoxes);
				int processedErrorsCount = CalculateBoxesBeforeChangedText(errors, changedTextInterval.Start, iterator);
				CalculateBoxesAtChangedText(errors, changedTextInterval.End, visibleTextInterval, iterator, processedErrorsCount);
				CalculateBoxesAfterChangedText(errors, iterator);
				SaveCurrentBoxesToCache(errors.Length);
				callback(CurrentBoxes);
			}
			else
				RecalculateAllBoxes(errors, visibleTextInterval, callback);
			// Stored at call time, even when the boxes are still being computed asynchronously.
			CachedLinesCount = Adapter.GetLinesCount();
		}
		void RecalculateAllBoxes(SpellCheckErrorBase[] errors, Interval visibleTextInterval, Action<List<ErrorBox>> callback) {
			ProcessingText = Adapter.Text;
			var source = new CancellationTokenSource();
			TokenSource = source;
			Adapter.Dispatcher.BeginInvoke(new Action(() => {
				// Created before queuing, so a Cancel issued before it runs stops this pass.
				if(!source.IsCancellationRequested)
					RecalculateAllBoxesCore(errors, 0, visibleTextInterval, callback);
			}), CalculationPriority);
		}
		void RecalculateAllBoxesCore(SpellCheckErrorBase[] errors, int index, Interval visibleTextInterval, Action<List<ErrorBox>> callback) {
			// Also stops any slice that is still queued once the text has been edited.
			if(!ProcessingText.Equals(Adapter.Text, StringComparison.Ordinal))
				return;
			int i = index;
			Stopwatch sw = Stopwatch.StartNew();
			while(sw.ElapsedMilliseconds < BoxesCalculationInterval && i < errors.Length) {
				if(Token.IsCancellationRequested)
					return;
				var startPosition = errors[i].StartPosition.ToInt();
				// FinishPosition is treated as one past the last character, so one is subtracted
				// to get an inclusive end.
				var finishPosition = errors[i].FinishPosition.ToInt() - 1;
				var visible = visibleTextInterval.IntersectsWith(startPosition, finishPosition);
				if(visible) {
					startPosition = Math.Max(startPosition, visibleTextInterval.Start);
					finishPosition = Math.Min(finishPosition, visibleTextInterval.End);
					var boxes = GetErrorBoxesFromCharactersPositions(startPosition, finishPosition);
					if(boxes != null)
						CurrentBoxes.AddRange(boxes);
				}
				i++;
			}
			sw.Stop();
			// Called after every slice, so the caller receives the partial list as it grows.
			callback(CurrentBoxes);
			if(i < errors.Length) {
				// Captures the current token so that a later call, which replaces TokenSource,
				// cancels this chain.
				var token = Token;
				Adapter.Dispatcher.BeginInvoke(new Action(() => { if(!token.IsCancellationRequested) RecalculateAllBoxesCore(errors, i, visibleTextInterval, callback); }), CalculationPriority);
			}
			else
				SaveCurrentBoxesToCache(errors.Length);
		}
		protected virtual int CalculateBoxesBeforeChangedText(SpellCheckErrorBase[] errors, int changingStart, ErrorBoxesIterator iterator) {
			var line = Adapter.GetLineIndex(changingStart);
			if(line > 0)
				line--;
			var lineStartPos = Adapter.GetLineStartPosition(line);
			for(int i = 0; i < errors.Length; i++) {
				var errorFinish = errors[i].FinishPosition.ToInt();
				if(lineStartPos <= errorFinish)
					return i;
				if(iterator.CurrentItem == null)
					return i;
				if(iterator.CurrentItem.IsWholeError) {
					CurrentBoxes.Add(iterator.CurrentItem);
					iterator.MoveNext();
					continue;
				}
				while(iterator.CurrentItem != null && !iterator.CurrentItem.IsWholeError) {
					CurrentBoxes.Add(iterator.CurrentItem);
					iterator.MoveNext();
				}
			}
			return errors.Length;
		}
		/// <summary>
		/// Recomputes boxes for the remaining errors, clipped to the visible interval. Boxes
		/// starting on or before the line that holds the end of the edit are always added. For
		/// boxes past that line, if the line count matches the cached count and the first box is
		/// found in the cache, the method returns.
		/// </summary>
		protected virtual void CalculateBoxesAtChangedText(SpellCheckErrorBase[] errors, int changingFinish, Interval visibleTextInterval, ErrorBoxesIterator iterator, int processedErrorsCount) {
			var line = Adapter.GetLineIndex(changingFinish);
			var lineFinishPos = Adapter.GetLineFinishPosition(line);
			var lineCount = Adapter.GetLinesCount();
			for(int i = processedErrorsCount; i < errors.Length; i++) {
				var startPosition = Math.Max(errors[i].StartPosition.ToInt(), visibleTextInterval.Start);
				var finishPosition = Math.Min(errors[i].FinishPosition.ToInt() - 1, visibleTextInterval.End);
				if(startPosition > finishPosition)
					continue;
				var boxes = GetErrorBoxesFromCharactersPositions(startPosition, finishPosition);
				if(boxes != null) {
					if(startPosition <= lineFinishPos) {
						CurrentBoxes.AddRange(boxes);
					}
					else {
						if(CachedLinesCount != 0 && CachedLinesCount == lineCount && BoxContainsInCache(boxes[0], iterator))
							return;
						CurrentBoxes.AddRange(boxes);
					}
				}
			}
			iterator.MoveToEnd();
		}
		protected virtual void CalculateBoxesAfterChangedText(SpellCheckErrorBase[] errors, ErrorBoxesIterator iterator) {
			if(iterator.CurrentIndex == CachedBoxes.Count || errors.Length == 0)
				return;
			CurrentBoxes.AddRange(CachedBoxes.GetRange(iterator.CurrentIndex, CachedBoxes.Count - iterator.CurrentIndex));
		}
		/// <summary>
		/// Advances the shared iterator past cached boxes that compare lower than the box, so later
		/// calls resume from where this one stopped. Returns false at the first greater box or when
		/// the cache is exhausted.
		/// </summary>
		bool BoxContainsInCache(ErrorBox box, ErrorBoxesIterator iterator) {
			while(iterator.CurrentItem != null)
			{
				var res = iterator.CurrentItem.CompareTo(box);
				if(res == 0)
					return true;
				else if(res > 0)
					break;
				iterator.MoveNext();
			}
			return false;
		}
		ErrorBox[] GetErrorBoxesFromCharactersPositions(int startPosition, int finishPosition) {
			Point startEdge = Adapter.GetCharacterLeadingEdge(startPosition);
			Point finishEdge = Adapter.GetCharacterTrailingEdge(finishPosition);
			if(startEdge.X < 0)
				startEdge.X = ((EditControlAdapterBase)Adapter).Editor.Padding.Left;
			var inSameLine = CompareCoordinates(startEdge.Y, finishEdge.Y) == 0;
			if(finishEdge.X < 0 || (finishEdge.X < startEdge.X && inSameLine))
				return null;
			// Two characters are on the same line if their rounded Y coordinates match or the
			// adapter says so. The result is then one box flagged as a whole error.
			if(inSameLine || Adapter.IsCharactersInSameLine(startPosition, finishPosition))
				return new ErrorBox[] { new ErrorBox(startEdge, finishEdge, true) };
			List<ErrorBox> list = new List<ErrorBox>();
			int startLine = Adapter.GetLineIndex(startPosition);
			int finishLine = Adapter.GetLineIndex(finishPosition);
			int lineStart, lineFinish;
			int line;
			lineFinish = Adapter.GetLineFinishPosition(startLine);
			list.Add(new ErrorBox(startEdge, Adapter.GetCharacterTrailingEdge(lineFinish), false));
			for(line = startLine + 1; line < finishLine; line++)
			{
				lineStart = Adapter.GetLineStartPosition(line);
				lineFinish = Adapter.GetLineFinishPosition(line);
				var lineLeftEdge = Adapter.GetCharacterLeadingEdge(lineStart);
				var lineRightEdge = Adapter.GetCharacterTrailingEdge(lineFinish);
				list.Add(new ErrorBox(lineLeftEdge, lineRightEdge, false));
			}
			lineStart = Adapter.GetLineStartPosition(finishLine);
			list.Add(new ErrorBox(Adapter.GetCharacterLeadingEdge(lineStart), finishEdge, false));
			return list.ToArray();
		}
		void SaveCurrentBoxesToCache(int errorsCount) {
			// The cache is replaced only if there are at least as many boxes as errors. For
			// example, 3 boxes for 4 errors, with one off-screen, leaves the old cache untouched.
			if(this.currentBoxes.Count >= errorsCount) {
				InvalidateCache();
				CachedBoxes.AddRange(CurrentBoxes);
			}
		}
		internal void InvalidateCache() {
			CachedBoxes.Clear();
		}
	}
}
