/*
 * Splits a sequence into consecutive lists of chunkSize items.
 */
using System.Collections.Generic;
using System.Linq;

namespace Core.GUI.Extensions
{
    public static class ListExtensions
    {
        public static IEnumerable<IEnumerable<T>> ChunkBy<T>(this IEnumerable<T> source, int chunkSize)
        {
            // Runs eagerly: five items with chunkSize 2 give [0,1],[2,3],[4]; chunkSize 0 throws
            // DivideByZeroException.
            return source
                .Select((x, i) => new { Index = i, Value = x })
                .GroupBy(x => x.Index / chunkSize)
                .Select(x => x.Select(v => v.Value).ToList())
                .ToList();
        }
    }
}
