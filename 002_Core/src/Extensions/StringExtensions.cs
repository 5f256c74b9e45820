/*
 * Extension and helper methods for strings: trimming and whitespace cleanup, hexadecimal parsing,
 * null-tolerant comparison with optional Unicode normalization, Windows service name checks,
 * identifier cleanup, file checks, Base64 and SQL list helpers, and a WordML comparison that
 * decides whether two rich-text values differ. Most methods return their input, null or false on
 * blank input rather than throwing. The Try/Parse hex methods all go through ParseHexToInteger.
 * CompareWordXML loads both values into two shared static document servers, then checks plain
 * text, colors, bold, underlines, images and shapes in turn, stopping at the first difference. Its
 * tag checks rely on the private regex extractors further down.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using Core.Properties;
using Core.Security.Hash;
using Core.Windows.Service;
using SRL.Utils;
using System.DirectoryServices.AccountManagement;
using System.Collections;

namespace Core.Extensions
{
    /// <summary>
    /// Static class whose only state is the read-only fields below; the two document servers are
    /// mutable objects that keep their loaded content between calls.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// These one-character strings are the replacements used by NormalizeTextForRhapsody_old;
        /// WhiteSpace is also the character the two service-name checks reject.
        /// </summary>
        private static readonly string WhiteSpace = " ";
        private static readonly string Undercore = "_";
        private static readonly string SpecialChar_0 = "-";
        private static readonly string SpecialChar_1 = ":";
        private static readonly string SpecialChar_2 = ">";
        private static readonly string SpecialChar_3 = "<";
        private static readonly string SpecialChar_4 = "]";
        private static readonly string SpecialChar_5 = "[";
        private static readonly string SpecialChar_6 = "(";
        private static readonly string SpecialChar_7 = ")";
        private static readonly string SpecialChar_8 = "/";
        private static readonly string SpecialChar_9 = @"\";
        private static readonly string SpecialChar_10 = ".";
        private static readonly string SpecialChar_11 = ";";
        private static readonly string SpecialChar_12 = "{";
        private static readonly string SpecialChar_13 = "}";
        /// <summary>
        /// Reused by both TransformPlainTextToWordXML and CompareWordXML, so the content each
        /// method loads replaces whatever the other left behind.
        /// </summary>
        private static readonly DevExpress.XtraRichEdit.RichEditDocumentServer xmlOldValueDocumentServer = new DevExpress.XtraRichEdit.RichEditDocumentServer();
        /// <summary>
        /// Holds the second side of a CompareWordXML comparison, so both documents can be inspected
        /// at the same time.
        /// </summary>
        private static readonly DevExpress.XtraRichEdit.RichEditDocumentServer xmlNewValueDocumentServer = new DevExpress.XtraRichEdit.RichEditDocumentServer();

        /// <summary>
        /// Null or empty text gives false; this is what ends the Trim loop once a string has been
        /// stripped to nothing.
        /// </summary>
        private static bool StartsWithChar(this string text, char c)
        {
            var ret = false;
            if ((text?.Length ?? 0) > 0)
            {
                ret = text[0] == c;
            }

            return ret;
        }

        private static bool EndsWithChar(this string text, char c)
        {
            var ret = false;
            if ((text?.Length ?? 0) > 0)
            {
                ret = text[text.Length - 1] == c;
            }

            return ret;
        }

        /// <summary>
        /// Strips whitespace, then alternately strips one matching leading and one matching
        /// trailing character and trims again until neither end matches. For example, "  [a] " with
        /// ['[', ']'] becomes "[a]", then "a]", then "a". Whitespace-only or null input is returned
        /// unchanged.
        /// </summary>
        public static string Trim(this string input, char[] charToRemove)
        {
            var result = input;

            if (!string.IsNullOrWhiteSpace(input))
            {
                result = result.Trim();

                if (charToRemove != null && charToRemove.Length > 0)
                {
                    // Each pass removes at most one character per end, so nested wrappers such as
                    // "[[a]]" take several passes.
                    do
                    {
                        if (charToRemove.Any(c => StartsWithChar(result, c)))
                        {
                            result = result.Remove(0, 1).Trim();
                        }

                        if (charToRemove.Any(c => EndsWithChar(result, c)))
                        {
                            result = result.Remove(result.Length - 1, 1).Trim();
                        }
                    } while (charToRemove.Any(c => StartsWithChar(result, c)) || charToRemove.Any(c => EndsWithChar(result, c)));
                }
            }

            return result;
        }

        /// <summary>
        /// Collapses every run of whitespace, including tabs and line breaks, into one space after
        /// trimming, so "a \t\n b" becomes "a b". Blank input is returned as given.
        /// </summary>
        public static string RemoveUnnecessaryWhitesSpaces(this string input)
        {
            var result = input;

            if (!string.IsNullOrWhiteSpace(input))
            {
                result = result.Trim();
                result = Regex.Replace(result, @"\s+", " ");
            }

            return result;
        }

        /// <summary>
        /// Sets result to 0 first, so a failed parse leaves 0 and returns false; blank input never
        /// reaches the parser.
        /// </summary>
        public static bool TryParseHexToInteger(this string hexString, ref int result)
        {
            result = 0;
            int? res = null;
            if (!string.IsNullOrWhiteSpace(hexString))
            {
                res = ParseHexToInteger(hexString);
                if (res != null)
                {
                    result = res.Value;
                }
            }

            return res != null;
        }

        /// <summary>
        /// Same pattern as TryParseHexToInteger; the value can only be a whole number in int range
        /// because parsing goes through ParseHexToInteger.
        /// </summary>
        public static bool TryParseHexToDouble(this string hexString, ref double result)
        {
            result = 0;
            double? res = null;
            if (!string.IsNullOrWhiteSpace(hexString))
            {
                res = ParseHexToDouble(hexString);
                if (res != null)
                {
                    result = res.Value;
                }
            }

            return res != null;
        }

        public static bool TryParseHexToDecimal(this string hexString, ref decimal result)
        {
            result = 0;
            decimal? res = null;
            if (!string.IsNullOrWhiteSpace(hexString))
            {
                res = ParseHexToDecimal(hexString);
                if (res != null)
                {
                    result = res.Value;
                }
            }

            return res != null;
        }

        public static bool TryParseHexToFloat(this string hexString, ref float result)
        {
            result = 0;
            float? res = null;
            if (!string.IsNullOrWhiteSpace(hexString))
            {
                res = ParseHexToFloat(hexString);
                if (res != null)
                {
                    result = res.Value;
                }
            }

            return res != null;
        }

        /// <summary>
        /// Parses with AllowHexSpecifier only, so surrounding whitespace or a sign makes parsing
        /// fail. "FF" and "0xFF" both give 255, and eight digits wrap into negative values, so
        /// "FFFFFFFF" gives -1. The "0x" check is case-sensitive, so "0XFF" keeps its prefix and
        /// returns null.
        /// </summary>
        public static int? ParseHexToInteger(this string hexString)
        {
            int? result = null;
            if (!string.IsNullOrWhiteSpace(hexString))
            {
                int val = 0;
                if (int.TryParse(hexString.StartsWith("0x") ? hexString.Replace("0x", string.Empty) : hexString, NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out val))
                {
                    result = val;
                }
            }

            return result;
        }

        /// <summary>
        /// Converts the int from ParseHexToInteger, so fractional hex forms are not supported and a
        /// null from the parser passes straight through.
        /// </summary>
        public static double? ParseHexToDouble(this string hexString)
        {
            double? res = null;
            int? val = null;
            if (!string.IsNullOrWhiteSpace(hexString))
            {
                val = ParseHexToInteger(hexString);
            }

            if (val != null)
            {
                res = val.Value;
            }

            return res;
        }

        /// <summary>
        /// Like ParseHexToDouble, but builds the decimal from the parsed int.
        /// </summary>
        public static decimal? ParseHexToDecimal(this string hexString)
        {
            decimal? res = null;
            int? val = null;
            if (!string.IsNullOrWhiteSpace(hexString))
            {
                val = ParseHexToInteger(hexString);
            }

            if (val != null)
            {
                res = new decimal(val.Value);
            }

            return res;
        }

        /// <summary>
        /// Like ParseHexToDouble; ints above 2^24 in magnitude may lose precision when widened to
        /// float.
        /// </summary>
        public static float? ParseHexToFloat(this string hexString)
        {
            float? res = null;
            int? val = null;
            if (!string.IsNullOrWhiteSpace(hexString))
            {
                val = ParseHexToInteger(hexString);
            }

            if (val != null)
            {
                res = val.Value;
            }

            return res;
        }

        /// <summary>
        /// Hashing, and what happens for a null encoding, are left to Sha256.GetSha256.
        /// </summary>
        public static string ToSha256(this string value, Encoding stringEncoding = null)
        {            
            return Sha256.GetSha256(value, stringEncoding);
        }

        /// <summary>
        /// Returns true only for a non-blank name without inner spaces that the service query does
        /// not report on the given machine; a null query result also counts as free. errorMessage
        /// is cleared on success and holds a resource message otherwise; a null or blank
        /// machineName is shown as the local machine name.
        /// </summary>
        public static bool IsValidAsNewServiceName(this string serviceName, ref string errorMessage, string machineName = null)
        {
            var result = false;

            if (string.IsNullOrWhiteSpace(serviceName) || serviceName.Trim().Contains(WhiteSpace))
            {
                errorMessage = Resources.ServiceNameCanntoBenullOrHaveSpaces;
            }
            else
            {
                var services = ServiceManagement.QueryService(serviceName, machineName, ServiceType.Own, ServiceState.All, 1024, 0);
                if (services != null && services.Count() > 0)
                {
                    errorMessage = string.Format(Resources.WindowsServiceNameInUse, string.IsNullOrWhiteSpace(machineName) ? Environment.MachineName : machineName, serviceName);
                }
                else
                {
                    result = true;
                    errorMessage = string.Empty;
                }
            }

            return result;
        }

        /// <summary>
        /// Inverse of IsValidAsNewServiceName: fails only when the query returns an empty sequence,
        /// so a null result from the query is accepted as existing.
        /// </summary>
        public static bool IsValidAsExistingServiceName(this string serviceName, ref string errorMessage, string machineName = null)
        {
            var result = false;

            if (string.IsNullOrWhiteSpace(serviceName) || serviceName.Trim().Contains(WhiteSpace))
            {
                errorMessage = Resources.ServiceNameCanntoBenullOrHaveSpaces;
            }
            else
            {
                // The name is trimmed here so the query uses it without surrounding spaces.
                serviceName = serviceName.Trim();
                var services = ServiceManagement.QueryService(serviceName, machineName, ServiceType.Own, ServiceState.All, 1024, 0);
                if (services != null && services.Count() == 0)
                {
                    errorMessage = string.Format(Resources.WindowsServiceNameNotInUse, string.IsNullOrWhiteSpace(machineName) ? Environment.MachineName : machineName, serviceName);
                }
                else
                {
                    result = true;
                    errorMessage = string.Empty;
                }
            }

            return result;
        }

        /// <summary>
        /// Null-tolerant equality: null matches null or a whitespace-only string, and null never
        /// matches non-blank text. Otherwise string.Compare (culture-sensitive, optionally ignoring
        /// case) decides; with normalize set, a failed match is retried after NormalizeText on both
        /// values, so "x²" equals "x2".
        /// </summary>
        public static bool Compare(this string meString, string otherString, bool ignoreCase = false, bool normalize = false)
        {
            bool retVal;
            if (meString == null && (otherString != null && string.IsNullOrWhiteSpace(otherString)))
            {
                retVal = true;
            }
            else if (otherString == null && (meString != null && string.IsNullOrWhiteSpace(meString)))
            {
                retVal = true;
            }
            else if (meString == null && otherString != null)
            {
                retVal = false;
            }
            else if (meString != null && otherString == null)
            {
                retVal = false;
            }
            else if (meString == null && otherString == null)
            {
                retVal = true;
            }
            else
            {
                retVal = string.Compare(meString, otherString, ignoreCase) == 0;
                if (retVal == false && normalize)
                {
                    // The single '|' makes both NormalizeText calls run; with '||' the second
                    // string would stay unnormalized whenever the first one changed.
                    if (NormalizeText(ref meString) | NormalizeText(ref otherString))
                    {
                        retVal = string.Compare(meString, otherString, ignoreCase) == 0;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Tests whether wholeString contains filterString. Both null counts as a match, and
        /// exactly one null does not. The first test is ordinal and case-sensitive. With
        /// normalizeDiacritics, a miss is retried on lower-cased, accent-stripped copies, so "Cafe"
        /// is found in "le CAFÉ".
        /// </summary>
        public static bool ContainsExtension(this string filterString, string wholeString, bool normalizeDiacritics = false)
        {
            if (filterString == null && wholeString == null)
            {
                return true;
            }
            else if (filterString == null && wholeString != null)
            {
                return false;
            }
            else if (filterString != null && wholeString == null)
            {
                return false;
            }
            else
            {
                var result = wholeString.Contains(filterString);
                if (result == false && normalizeDiacritics)
                {
                    filterString = filterString.RemoveDiacritics().ToLower();
                    wholeString = wholeString.RemoveDiacritics().ToLower();
                    result = wholeString.Contains(filterString);
                }

                return result;
            }
        }

        /// <summary>
        /// Convert OtherNumner characters into the form with its numeric value only
        /// </summary>
        /// <param name="text"></param>
        /// <returns>true if it has some characters changed</returns>
        public static bool NormalizeText(ref string text)
        {
            // Scans the original text by index and rewrites only the copy, so replacements never
            // shift the positions still to be read.
            bool retVal = false;

            if (!string.IsNullOrWhiteSpace(text))
            {
                StringBuilder sbNormalized = null;
                int length = text.Length;
                for (int i = 1; i <= length; i++)
                {
                    char chTmp = text[i - 1];
                    // Only OtherNumber characters with a whole numeric value qualify: superscript
                    // two (value 2) becomes "2", but a vulgar one-half (value 0.5) fails the
                    // remainder test and is left as is.
                    if (CharUnicodeInfo.GetUnicodeCategory(chTmp) == UnicodeCategory.OtherNumber && Math.Abs(CharUnicodeInfo.GetNumericValue(chTmp) % 1) < 0.000001)
                    {
                        if (sbNormalized == null)
                        {
                            sbNormalized = new StringBuilder(text);
                            retVal = true;
                        }

                        // FormKD can give several chars, such as "10" for a circled ten, so every
                        // occurrence is replaced by its text.
                        sbNormalized.Replace(Convert.ToString(chTmp), Convert.ToString(chTmp).Normalize(NormalizationForm.FormKD));
                    }
                }
                if (sbNormalized != null)
                {
                    text = sbNormalized.ToString();

                    // The builder is local, so clearing it only releases its contents after the
                    // string has been taken.
                    sbNormalized.Clear();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Builds a name from free text: an underscore is prefixed when the text starts with a
        /// digit, spaces and the fourteen punctuation characters become underscores, and CR/LF are
        /// dropped. For example, "1 a-b" becomes "_1_a_b". Blank input is returned unchanged.
        /// </summary>
        public static string NormalizeTextForRhapsody_old(string textToNormalize)
        {
            string result = textToNormalize;

            if (!string.IsNullOrWhiteSpace(result))
            {
                // The digit test runs on the original text, before any replacement.
                if (StartWithNumber(textToNormalize))
                {
                    result = Undercore + result;
                }

                result = result.Replace(WhiteSpace, Undercore);

                result = result.Replace(SpecialChar_0, Undercore);
                result = result.Replace(SpecialChar_1, Undercore);
                result = result.Replace(SpecialChar_2, Undercore);
                result = result.Replace(SpecialChar_3, Undercore);
                result = result.Replace(SpecialChar_4, Undercore);
                result = result.Replace(SpecialChar_5, Undercore);
                result = result.Replace(SpecialChar_6, Undercore);
                result = result.Replace(SpecialChar_7, Undercore);
                result = result.Replace(SpecialChar_8, Undercore);
                result = result.Replace(SpecialChar_9, Undercore);
                result = result.Replace(SpecialChar_10, Undercore);
                result = result.Replace(SpecialChar_11, Undercore);
                result = result.Replace(SpecialChar_12, Undercore);
                result = result.Replace(SpecialChar_13, Undercore);
                result = result.Replace("\r", "").Replace("\n", "");
            }

            return result;
        }

        /// <summary>
        /// Delegates to RhapsodyNameHelper with an empty metaClass and a 120-character limit.
        /// </summary>
        public static string NormalizeTextForRhapsody(string textToNormalize)
        {
            return RhapsodyNameHelper.ToSafeRhapsodyElementName(textToNormalize, metaClass: "", maxLength: 120);
        }
        /// <summary>
        /// Same as NormalizeTextForRhapsody but passes "Requirement" as the metaClass.
        /// </summary>
        public static string NormalizeTextForRhapsodyRequirements(string textToNormalize)
        {
            return RhapsodyNameHelper.ToSafeRhapsodyElementName(textToNormalize, metaClass: "Requirement", maxLength: 120);
        }
        /// <summary>
        /// Regex \d matches any Unicode decimal digit, not only 0-9; blank input gives false.
        /// </summary>
        public static bool StartWithNumber(string text)
        {
            var convertText = false;
            if (!string.IsNullOrWhiteSpace(text))
            {
                convertText = Regex.IsMatch(text, @"^\d");
            }

            return convertText;
        }

        /// <summary>
        /// The pattern removes a single underscore, and only when a digit follows it directly:
        /// "_1a" becomes "1a", while "__1a" and "_a1" are unchanged. This undoes the prefix added
        /// by NormalizeTextForRhapsody_old for names starting with a digit.
        /// </summary>
        public static string RemoveIfNecessaryUnderscoreAtTheBeginningOfTheNameIfItContainsANumber(string text, bool remove)
        {
            string result = text;
            if (remove && !string.IsNullOrWhiteSpace(text))
            {
                // remove all the underscore placed at the beginning of the name when a number is right after these underscores
                var regex = @"^_(?=\d)";
                result = Regex.Replace(text, regex, "");
            }
            return result;
        }

        /// <summary>
        /// Returns WordML for any non-blank input: text that already passes the WordML check is
        /// returned untouched, and anything else is loaded as plain text into the shared server and
        /// read back as WordML. Blank input gives null.
        /// </summary>
        public static string TransformPlainTextToWordXML(string plainText)
        {
            string convertedString = null;

            if (!string.IsNullOrWhiteSpace(plainText))
            {
                // This is a workaround to draw format
                if (RichTextManager.WordConverters.WordXMLToStringConverter.IsValidWordXML(plainText) == true)
                {
                    convertedString = plainText;
                }
                else
                {
                    // Clearing the document before and after keeps text from an earlier call out
                    // of the conversion and out of the next user of the shared server.
                    xmlOldValueDocumentServer.Document.Text = null;
                    xmlOldValueDocumentServer.Document.Text = plainText;
                    convertedString = xmlOldValueDocumentServer.Document.WordMLText;
                    xmlOldValueDocumentServer.Document.Text = null;
                }
            }

            return convertedString;
        }

        /// <summary>
        /// Returns true when the two values differ. Two blank values count as equal, and exactly
        /// one blank value counts as different. Each value is loaded as WordML when it validates
        /// and as plain text otherwise, so a WordML value and the same plain text can still compare
        /// equal. Later checks run only while no difference has been found, and the images and
        /// shapes are read from the loaded documents.
        /// </summary>
        public static bool CompareWordXML(string requirementWordXMLValue, string sourceWordXMLValue)
        {
            bool retVal = false;

            if (string.IsNullOrWhiteSpace(requirementWordXMLValue) && string.IsNullOrWhiteSpace(sourceWordXMLValue))
            {
                return false;
            }
            else if ((string.IsNullOrWhiteSpace(requirementWordXMLValue) && string.IsNullOrWhiteSpace(sourceWordXMLValue) == false) || (string.IsNullOrWhiteSpace(requirementWordXMLValue) == false && string.IsNullOrWhiteSpace(sourceWordXMLValue)))
            {
                return true;
            }

            DevExpress.XtraRichEdit.API.Native.Document targetDoc = xmlOldValueDocumentServer.Document;
            if (RichTextManager.WordConverters.WordXMLToStringConverter.IsValidWordXML(requirementWordXMLValue) == true)
            {
                targetDoc.WordMLText = requirementWordXMLValue;
            }
            else
            {
                targetDoc.Text = requirementWordXMLValue;
            }

            DevExpress.XtraRichEdit.API.Native.Document sourceDoc = xmlNewValueDocumentServer.Document;
            if (RichTextManager.WordConverters.WordXMLToStringConverter.IsValidWordXML(sourceWordXMLValue) == true)
            {
                sourceDoc.WordMLText = sourceWordXMLValue;
            }
            else
            {
                sourceDoc.Text = sourceWordXMLValue;
            }

            // Case- and culture-sensitive comparison of the visible text; any text change ends the
            // comparison here.
            if (String.Compare(targetDoc.Text, sourceDoc.Text) != 0)
            {
                retVal = true;
            }

            var xMLReqValue = requirementWordXMLValue;
            var xMLSourceValue = sourceWordXMLValue;

            if (retVal == false)
            {
                // Formatting tags are searched only inside the first <w:body> element. A value
                // without one, such as plain text, yields null, and the extractors then return
                // empty lists.
                xMLReqValue = ExtractBodyFromOOXML(requirementWordXMLValue);
                xMLSourceValue = ExtractBodyFromOOXML(sourceWordXMLValue);
            }

            if (retVal == false)
            {
                var reqColors = ExtractColorsFromOOXML(xMLReqValue);
                var sourceColors = ExtractColorsFromOOXML(xMLSourceValue);

                // Tag lists are compared in document order and case-insensitively: ["FF0000"] and
                // ["ff0000"] match, while lists of different lengths count as a difference at
                // once.
                if ((reqColors != null && reqColors.Count > 0) || (sourceColors != null && sourceColors.Count > 0))
                {
                    if ((reqColors?.Count) == (sourceColors?.Count))
                    {
                        for (int i = 0; i <= reqColors.Count - 1; i++)
                        {
                            if (String.Compare(reqColors[i], sourceColors[i], true/*Ignore Case = true*/) != 0)
                            {
                                retVal = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        retVal = true;
                    }
                }

                reqColors.Clear();
                sourceColors.Clear();
            }

            if (retVal == false)
            {
                var boldtagReq = ExtractBoldFromOOXML(xMLReqValue);
                var boldtagSrc = ExtractBoldFromOOXML(xMLSourceValue);

                if ((boldtagReq != null && boldtagReq.Count > 0) || (boldtagSrc != null && boldtagSrc.Count > 0))
                {
                    if ((boldtagReq?.Count) == (boldtagSrc?.Count))
                    {
                        for (int i = 0; i <= boldtagReq.Count - 1; i++)
                        {
                            if (String.Compare(boldtagReq[i], boldtagSrc[i], true/*Ignore Case = true*/) != 0)
                            {
                                retVal = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        retVal = true;
                    }
                }

                boldtagReq.Clear();
                boldtagSrc.Clear();
            }

            if (retVal == false)
            {
                var underlinesReq = ExtractUnderlinesFromOOXML(xMLReqValue);
                var underlinesSrc = ExtractUnderlinesFromOOXML(xMLSourceValue);

                if ((underlinesReq != null && underlinesReq.Count > 0) || (underlinesSrc != null && underlinesSrc.Count > 0))
                {
                    if ((underlinesReq?.Count) == (underlinesSrc?.Count))
                    {
                        for (int i = 0; i <= underlinesReq.Count - 1; i++)
                        {
                            if (String.Compare(underlinesReq[i], underlinesSrc[i], true/*Ignore Case = true*/) != 0)
                            {
                                retVal = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        retVal = true;
                    }
                }

                underlinesReq.Clear();
                underlinesSrc.Clear();
            }

            if (retVal == false)
            {
                // Images are paired by position; equal counts are required before
                // ImageExtensions.CompareImage is asked about each pair, and its first true result
                // stops the loop.
                if ((targetDoc?.Images?.Count) > 0 || (sourceDoc?.Images?.Count) > 0)
                {
                    if ((targetDoc?.Images?.Count) == (sourceDoc?.Images?.Count))
                    {
                        // The cast to SubDocument gives access to the image collection as an
                        // enumerable, so it can be indexed alongside the target loop.
                        var sourceImageList = ((DevExpress.XtraRichEdit.API.Native.SubDocument)sourceDoc).Images.ToList<DevExpress.XtraRichEdit.API.Native.DocumentImage>();
                        int sourceIndex = 0;
                        DevExpress.XtraRichEdit.API.Native.DocumentImage sourceImg;

                        // Routine to verify any change regarding text and images into the picture
                        foreach (DevExpress.XtraRichEdit.API.Native.DocumentImage targetImg in ((DevExpress.XtraRichEdit.API.Native.SubDocument)targetDoc).Images)
                        {
                            sourceImg = sourceImageList[sourceIndex];
                            retVal = ImageExtensions.CompareImage(targetImg, sourceImg);
                            if (retVal == true)
                            {
                                break;
                            }

                            sourceIndex++;
                        }
                    }
                    else
                    {
                        retVal = true;
                    }
                }
            }

            if (retVal == false)
            {
                // Shapes are the last check, so their result decides the outcome only when text,
                // formatting and images all matched.
                retVal = ImageExtensions.CompareShapesDocumentCollection(targetDoc?.Shapes, sourceDoc?.Shapes);
            }

            return retVal;
        }

        /// <summary>
        /// Collects the "on"/"off" values of &lt;w:b&gt; and &lt;w:b-cs&gt; elements in document
        /// order; bold elements without a w:val attribute add nothing.
        /// </summary>
        public static List<string> ExtractBoldFromOOXML(string xmlContent)
        {
            List<string> retVal = new List<string>();

            if (!string.IsNullOrWhiteSpace(xmlContent))
            {
                foreach (Match match in Regex.Matches(xmlContent, "(?<=<w:b\\s*w:val=\"*\"|<w:b-cs\\s*w:val=\"*\")(on|off)"))
                {
                    retVal.Add(match.Value);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Collects six-digit hex values from &lt;w:color w:val="..."&gt;, with an optional '#'.
        /// Non-hex values such as "auto" are skipped.
        /// </summary>
        private static List<string> ExtractColorsFromOOXML(string xmlContent)
        {
            List<string> hexCodes = new List<string>();

            if (!string.IsNullOrWhiteSpace(xmlContent))
            {
                // Regular expression pattern to match 6-digit hex codes within <w:color w:val="...">
                MatchCollection matches = Regex.Matches(xmlContent, "(?<=<w:color\\s*w:val=\"*\")(#?[A-Fa-f0-9]{6})");

                if (matches != null && matches.Count > 0)
                {
                    foreach (Match match in matches)
                    {
                        // Group 1 is the hex capture; the lookbehind is not a capturing group.
                        string hexCode = match.Groups[1].Value;
                        hexCodes.Add(hexCode);
                    }
                }
            }

            return hexCodes;
        }

        /// <summary>
        /// Only the underline values single, words and double are collected, and only in the exact
        /// form &lt;w:u w:val="..."&gt;; other underline styles add nothing to the list.
        /// </summary>
        private static List<string> ExtractUnderlinesFromOOXML(string xmlContent)
        {
            List<string> retVal = new List<string>();

            if (!string.IsNullOrWhiteSpace(xmlContent))
            {
                foreach (Match match in Regex.Matches(xmlContent, "(?<=<w:u w:val=\")(single|words|double)(?=\")"))
                {
                    retVal.Add(match.Value);
                }
            }

            return retVal;
        }

        private static string ExtractBodyFromOOXML(string xmlContent)
        {
            string result = null;

            if (!string.IsNullOrWhiteSpace(xmlContent))
            {
                // The lazy quantifier stops at the first closing tag, so only the first body is
                // returned.
                var mcBody = Regex.Match(xmlContent, "<w:body>[\\s\\S]*?</w:body>");
                if (mcBody != null && mcBody.Success && !string.IsNullOrWhiteSpace(mcBody.Value))
                {
                    result = mcBody.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Splits after each delimiter and keeps it on the left part, so "a.b.c" with {'.'} gives
        /// ["a.", "b.", "c"]. The pattern is built once and stored in the ref argument; later calls
        /// reuse it even when the delimiters change. Blank words or empty delimiter sets give null.
        /// </summary>
        public static string[] SplitAndKeepLeft(this string word, HashSet<char> delimiters, ref string splitAndKeepLeftRegExPattern)
        {
            string[] result = null;

            if (!string.IsNullOrWhiteSpace(word) && delimiters != null && delimiters.Count > 0)
            {
                if (string.IsNullOrWhiteSpace(splitAndKeepLeftRegExPattern))
                {
                    splitAndKeepLeftRegExPattern = $@"(?<=[{string.Join(string.Empty, delimiters)}])";
                }

                if (!string.IsNullOrWhiteSpace(splitAndKeepLeftRegExPattern))
                {
                    result = Regex.Split(word, splitAndKeepLeftRegExPattern);
                }
            }

            return result;
        }

        /// <summary>
        /// Mirror of SplitAndKeepLeft using a lookahead, so each delimiter starts the next part:
        /// "a.b.c" gives ["a", ".b", ".c"]. It caches its pattern in the ref argument the same way.
        /// </summary>
        public static string[] SplitAndKeepRight(this string word, HashSet<char> delimiters, ref string splitAndKeepRightRegExPattern)
        {
            string[] result = null;

            if (!string.IsNullOrWhiteSpace(word) && delimiters != null && delimiters.Count > 0)
            {
                if (string.IsNullOrWhiteSpace(splitAndKeepRightRegExPattern))
                {
                    splitAndKeepRightRegExPattern = $@"(?=[{string.Join(string.Empty, delimiters)}])";
                }

                if (!string.IsNullOrWhiteSpace(splitAndKeepRightRegExPattern))
                {
                    result = Regex.Split(word, splitAndKeepRightRegExPattern);
                }
            }

            return result;
        }

        /// <summary>
        /// Hands an existing file to Process.Start, which opens it with its associated application.
        /// Any exception is turned into a formatted message, and errorMessage is left untouched on
        /// success.
        /// </summary>
        public static bool OpenFilePath(this string path, ref string errorMessage)
        {
            var result = false;

            if (!string.IsNullOrWhiteSpace(path) && File.Exists(path))
            {
                try
                {
                    Process.Start(path);
                    result = true;
                }
                catch (Exception)
                {
                    errorMessage = string.Format(Resources.CANNOT_OPEN_LOG_FILE_FORMAT, path);
                    result = false;
                }
            }
            else
            {
                errorMessage = string.Format(Resources.ErrorMessageFilePathNotExist, path ?? string.Empty);
            }

            return result;
        }

        /// <summary>
        /// Tries to open the file with FileShare.None; success means no other handle is open, and
        /// any exception, permission errors included, is reported as in use along with its message.
        /// A missing file gives false with fileExists false. errorMessage is not cleared on
        /// success.
        /// </summary>
        public static bool CheckFileIsInUse(this string path, ref bool fileExists, ref string errorMessage)
        {
            bool result = true;

            if (!string.IsNullOrWhiteSpace(path) && File.Exists(path))
            {
                fileExists = true;
                try
                {
                    using (var stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                        stream.Close();
                        result = false;
                    }
                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                    result = true;
                }
            }
            else
            {
                fileExists = false;
                result = false;
                errorMessage = string.Format(Resources.ErrorMessageFilePathNotExist, path ?? string.Empty);
            }

            return result;
        }

        /// <summary>
        /// Decomposes to FormD, drops the non-spacing marks and recomposes, so "é" becomes "e".
        /// Null or whitespace-only input returns an empty string, not the original value.
        /// </summary>
        public static string RemoveDiacritics(this string text)
        {
            var result = string.Empty;

            if (!string.IsNullOrWhiteSpace(text))
            {
                // https://msdn.microsoft.com/en-us/library/system.string.normalize(v=vs.110).aspx              
                result = new string((from ch in text.Normalize(NormalizationForm.FormD) where CharUnicodeInfo.GetUnicodeCategory(ch) != UnicodeCategory.NonSpacingMark select ch).ToArray()).Normalize(NormalizationForm.FormC);
            }

            return result;
        }

        /// <summary>
        /// Compression and its output format are left to the SRL.Utils helper; Decompress is its
        /// counterpart.
        /// </summary>
        public static string Compress(this string value)
        {
            return SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.Compress_String2String(value);
        }

        public static string Decompress(this string value)
        {
            return SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.Decompress_String2String(value);
        }

        /// <summary>
        /// Null is treated as empty, and an empty or whitespace-only string passes, since length 0
        /// is a multiple of 4 and the pattern allows no characters. "QQ==" passes, "QQ=" fails the
        /// length test.
        /// </summary>
        public static bool IsBase64String(this string s)
        {
            s = s?.Trim() ?? string.Empty;

            return s.Length % 4 == 0 && Regex.IsMatch(s, @"^[a-zA-Z0-9\+/]*={0,3}$");
        }

        /// <summary>
        /// magicNumber becomes a regex anchored at the start, so the match is case-sensitive and
        /// "AB12" does not match "ab12..."; blank data gives false.
        /// </summary>
        public static bool HasMagicNumber(this string data_as_hex, string magicNumber)
        {
            var result = false;

            if (!string.IsNullOrWhiteSpace(data_as_hex))
            {
                result = Regex.IsMatch(data_as_hex, $"^{magicNumber}");
            }

            return result;
        }

        /// <summary>
        /// Returns a string with format value1,value2,..valuen, according SQL multivalued filter
        /// </summary>
        /// <param name="collection" > The string collection</param>
        /// <returns>a string with format value1,value2,..valuen, according SQL multivalued filter</returns>
        public static string BuildSQLMultivalueParam(this IEnumerable<string> collection)
        {
            if(collection == null || collection.Count() == 0)
            {
                return null;
            }

            // Each value is wrapped in single quotes with inner quotes doubled: ["a", "it's"]
            // gives "'a','it''s'", and a null element becomes "''".
            return string.Join(",", collection.Select(t => "'" + t?.Replace("'", "''") + "'"));
        }

        /// <summary>
        /// Returns the clean body text converted as a raw string 
        /// </summary>
        /// <param name="htmlSring" >The HTML string to be converted</param>
        /// <returns>The clean body text converted as a raw string</returns>
        public static string GetBodyAsStringFromHtml(string htmlSring)
        {
            var ret = htmlSring;
            if (!string.IsNullOrWhiteSpace(htmlSring))
            {
                // Singleline lets the body content span lines, and the lazy match takes the first
                // body only. Without a body tag the whole input is trimmed and returned;
                // whitespace-only input is returned unchanged.
                var rx = new Regex(@"<body.*?>(.*?)<\/body>", RegexOptions.Singleline);
                var match = rx.Match(htmlSring);
                if (match.Success)
                {
                    ret = match.Groups[1].Value;
                }
                ret = ret.Trim();               
            }
            return ret;
        }
    }
}
