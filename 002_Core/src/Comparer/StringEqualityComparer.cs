/*
 * Decides string equality with the Compare extension from Core.Extensions, passing the Normalize
 * flag, and hashes a string by running NormalizeText on it and then taking the default string
 * hash.
 */
using System;
using System.Collections.Generic;
using Core.Extensions;

namespace Core.Comparer
{
    public class StringEqualityComparer : StringComparer
    {
        private EqualityComparer<string> defaultComparer;

        public bool Normalize { get; set; }

        public StringEqualityComparer()
        {
            defaultComparer = EqualityComparer<string>.Default;
        }

        /// <summary>
        /// Returns 0 when Equals holds and -1 otherwise, so it reports equality only and never
        /// returns a positive result.
        /// </summary>
        public override int Compare(string x, string y)
        {
            if (this.Equals(x, y))
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        public override bool Equals(string x, string y)
        {
            return x.Compare(y, false, Normalize);
        }

        public override int GetHashCode(string obj)
        {
            StringExtensions.NormalizeText(ref obj);
            return defaultComparer.GetHashCode(obj);
        }
    }
}
