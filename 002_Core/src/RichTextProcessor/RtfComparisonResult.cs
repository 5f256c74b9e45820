/*
 * Holds the outcome of comparing two RTF inputs, A and B: their normalized forms, plain texts,
 * hashes, per-OLE hash and length lists, and the individual equality flags set by the comparing
 * code.
 */
using Core.RichTextProcessor;

using NLog;


using System.Collections.Generic;




namespace Core.RichTextProcessor

{
    public class RtfComparisonResult

    {

        public string NormalizedA { get; set; }



        public string NormalizedB { get; set; }



        public string PlainTextA { get; set; }



        public string PlainTextB { get; set; }



        public string HashA { get; set; }



        public string HashB { get; set; }



        public List<string> OleHashesA { get; set; } = new List<string>();

        public List<string> OleHashesB { get; set; } = new List<string>();

        public List<int> OleLenHashesA { get; set; } = new List<int>();

        public List<int> OleLenHashesB { get; set; } = new List<int>();



        public bool AreNormalizedEqual { get; set; }



        public bool ArePlainTextsEqual { get; set; }



        public bool AreHashesEqual { get; set; }



        public bool AreOleLenEqual { get; set; }



        /// <summary>
        /// Hash equality is not part of this check; only plain text, OLE lengths and normalized
        /// forms must all match.
        /// </summary>
        public bool AreFullyEquivalent => this.ArePlainTextsEqual && this.AreOleLenEqual && this.AreNormalizedEqual;

    }

}
