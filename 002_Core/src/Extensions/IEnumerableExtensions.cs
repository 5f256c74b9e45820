/*
 * Joins a sequence of strings with a separator, in the original or reversed order, and returns
 * null for a null or empty sequence. Both methods count the sequence first and then fetch each
 * element by index, so a lazily built sequence is enumerated several times.
 */
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace Core.Extensions
{
    public static class IEnumerableExtensions
    {
        public static string ToJoinedString(this IEnumerable<string> enumerable, string unionCharacter)
        {
            string result = null;

            if (enumerable != null)
            {
                // For an empty sequence this is -1, so the builder is skipped and null is
                // returned.
                int rangeLessOne = (enumerable.Count() - 1);

                if (rangeLessOne >= 0)
                {
                    StringBuilder stringBuilder = new StringBuilder();

                    for (int i = 0, j = rangeLessOne; i <= j; i++)
                    {
                        // A null element appends nothing, but its separator is still written.
                        stringBuilder.Append(enumerable.ElementAtOrDefault(i));

                        // The separator goes only between items: ["a","b","c"] with "-" gives
                        // "a-b-c".
                        if (i < rangeLessOne)
                        {
                            stringBuilder.Append(unionCharacter);
                        }
                    }
                    result = stringBuilder.ToString();
                }
            }

            return result;
        }

        public static string ToReverseJoinedString(this IEnumerable<string> enumerable, string unionCharacter)
        {
            string result = null;

            if (enumerable != null)
            {
                int rangeLessOne = (enumerable.Count() - 1);

                if (rangeLessOne >= 0)
                {
                    StringBuilder stringBuilder = new StringBuilder();

                    // Walks from the last index down to 0: ["a","b","c"] with "-" gives "c-b-a",
                    // with no separator after index 0.
                    for (int i = rangeLessOne; i >= 0; i--)
                    {
                        stringBuilder.Append(enumerable.ElementAtOrDefault(i));

                        if (i > 0)
                        {
                            stringBuilder.Append(unionCharacter);
                        }
                    }
                    result = stringBuilder.ToString();
                }
            }

            return result;
        }
    }
}
