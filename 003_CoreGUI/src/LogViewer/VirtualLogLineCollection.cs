namespace Core.GUI.LogViewer
{
    using System;
    using System.Collections;

    /// <summary>
    /// Read-only list of the displayed rows of a log. Each row is a <see cref="VirtualLogLine"/>
    /// made on first access; its text is cut from the source log between its start offset and the
    /// next row's, without the line break.
    /// </summary>
    internal sealed class VirtualLogLineCollection : IList
    {
        public static readonly VirtualLogLineCollection Empty = new VirtualLogLineCollection(string.Empty, new int[0]);

        private readonly string _sourceLog;
        private readonly int[] _lineStarts;
        private readonly VirtualLogLine[] _lines;

        public VirtualLogLineCollection(string sourceLog, int[] lineStarts)
        {
            _sourceLog = sourceLog;
            _lineStarts = lineStarts;
            _lines = new VirtualLogLine[lineStarts.Length];
        }

        public int Count
        {
            get { return _lineStarts.Length; }
        }

        /// <summary>
        /// The same index always gives the same row object, so the list control keeps its
        /// selection and containers.
        /// </summary>
        public object this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                    throw new ArgumentOutOfRangeException(nameof(index));

                if (_lines[index] == null)
                    _lines[index] = new VirtualLogLine(this, index);

                return _lines[index];
            }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// A row ends where the next one starts; a "\n" or "\r\n" before that is not part of it.
        /// </summary>
        internal string GetText(int index)
        {
            int start = _lineStarts[index];
            int end = index + 1 < _lineStarts.Length ? _lineStarts[index + 1] : _sourceLog.Length;

            if (end > start && _sourceLog[end - 1] == '\n')
            {
                end--;
                if (end > start && _sourceLog[end - 1] == '\r')
                    end--;
            }

            return _sourceLog.Substring(start, end - start);
        }

        public int IndexOf(object value)
        {
            var line = value as VirtualLogLine;
            return line != null && ReferenceEquals(line.Owner, this) ? line.Index : -1;
        }

        public bool Contains(object value)
        {
            return IndexOf(value) >= 0;
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }

        public void CopyTo(Array array, int index)
        {
            for (int i = 0; i < Count; i++)
                array.SetValue(this[i], index + i);
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool IsFixedSize
        {
            get { return true; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        public int Add(object value)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public void Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        public void Remove(object value)
        {
            throw new NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }
    }
}
