/*
 * Checks RtfConversionHelper on a sample RTF string holding metadata groups, an embedded object
 * with hex data and extra spacing. The tests cover normalisation, object detection and hashing,
 * the plain-text round trip, and two kinds of comparison.
 */
using System;
using System.Security.Cryptography;
using Core.RichTextProcessor;
using Core.Rtf;
using Xunit;

namespace Core.Tests
{
    public class RtfConversionTests
    {
        /// <summary>
        /// Holds generator and info groups, an objdata group with four bytes written as hex, an
        /// \af12 control, runs of spaces and CRLF pairs, so normalisation has something to drop of
        /// each kind.
        /// </summary>
        private const string WithOleObject = "{\\rtf1{\\*\\generator x;}{\\info{\\author a}}\r\n{\\object{\\*\\objdata 01020304}}\\af12\\afs24  Hello   world\r\n\r\n}";

        [Fact]
        public void NormalizeRtf_DropsMetadataAndObjectDataAndKeepsBracesBalanced()
        {
            string normalized = RtfConversionHelper.NormalizeRtf(WithOleObject);

            // In the expected output the generator and info groups, the objdata contents, \af12,
            // the line breaks and the repeated spaces are gone, while the \object group stays as
            // an empty group and \afs24 survives.
            Assert.Equal("{\\rtf1{\\object}\\afs24 Hello world}", normalized);
            Assert.True(RtfPlaceholderInserter.IsBalancedBraces(normalized));
        }

        [Fact]
        public void OleObjectHelpers_FindAndHashTheObjectData()
        {
            string expected;
            using (var sha256 = SHA256.Create())
            {
                // The expected hash is computed here from bytes 1, 2, 3, 4, the same bytes the hex
                // "01020304" holds, as lower-case hex without dashes.
                expected = BitConverter.ToString(sha256.ComputeHash(new byte[] { 1, 2, 3, 4 })).Replace("-", "").ToLowerInvariant();
            }

            Assert.True(RtfConversionHelper.ContainsOleObjects(WithOleObject));
            Assert.False(RtfConversionHelper.ContainsOleObjects("{\\rtf1 Hello}"));
            // The second payload has an odd number of hex digits and is skipped.
            Assert.Equal(new[] { expected }, RtfConversionHelper.ExtractOleObjectHashes(WithOleObject + "{\\object{\\*\\objdata 010}}"));
            // Null input still yields a fixed hash string rather than null or an exception.
            Assert.Equal("e3b0c44298fc1c149afbf4c8996fb92427ae41e4649b934ca495991b7852b855", RtfConversionHelper.ComputeSha256(null));
        }

        [Fact]
        public void PlainTextToRtfAndBack_KeepsTheLines()
        {
            string rtf = RtfConversionHelper.PlainTextToRtf("Hello\r\nworld");

            Assert.StartsWith("{\\rtf", rtf);
            // The CRLF between the two lines survives the trip to RTF and back.
            Assert.Equal("Hello\r\nworld", RtfConversionHelper.RtfToPlainText(rtf));
        }

        [Fact]
        public void Compare_IgnoresMetadataButNotText()
        {
            // AreFullyEquivalent ignores the generator and info groups and the spacing between
            // groups, but turns false when a word of the text changes.
            Assert.True(RtfConversionHelper.Compare("{\\rtf1\\ansi {\\b Hello} world}", "{\\rtf1\\ansi{\\*\\generator x;}{\\info{\\author a}} {\\b Hello} world}").AreFullyEquivalent);
            Assert.False(RtfConversionHelper.Compare("{\\rtf1\\ansi Hello world}", "{\\rtf1\\ansi Hello there}").AreFullyEquivalent);
        }

        [Fact]
        public void AreRtfStringsVisuallyEqual_SeesABoldWord()
        {
            // A bold word is still equal when the rest of the text sits in a separate group, but
            // removing the bold makes the strings differ.
            Assert.True(RtfConversionHelper.AreRtfStringsVisuallyEqual("{\\rtf1\\ansi {\\b Hello} world}", "{\\rtf1\\ansi{\\b Hello}{ world}}"));
            Assert.False(RtfConversionHelper.AreRtfStringsVisuallyEqual("{\\rtf1\\ansi {\\b Hello} world}", "{\\rtf1\\ansi Hello world}"));
        }
    }
}
