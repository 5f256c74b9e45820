namespace Core
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// An object used to compare OpenXML from stored object against incoming OpenXML.
    /// </summary>
    public static class XMLComparer
    {
        /// <summary>
        /// The XML body tag.
        /// </summary>
        private const string XMLBody = "w:body";

        /// <summary>
        /// The XML paragraph tag.
        /// </summary>
        private const string XMLParagraph = "w:p";

        /// <summary>
        /// The XML bold tag.
        /// </summary>
        private const string XMLBold = "w:b";

        /// <summary>
        /// The XML underline tag.
        /// </summary>
        private const string XMLUnderline = "w:u";

        /// <summary>
        /// The XML cursive tag.
        /// </summary>
        private const string XMLCursive = "w:i";

        /// <summary>
        /// The XML text tag.
        /// </summary>
        private const string XMLText = "w:t";

        /// <summary>
        /// The XML size tag.
        /// </summary>
        private const string XMLSize = "w:sz";

        /// <summary>
        /// The XML value tag.
        /// </summary>
        private const string XMLValue = "w:val";

        /// <summary>
        /// The XML font tag.
        /// </summary>
        private const string XMLFonts = "w:rFonts";

        /// <summary>
        /// The XML for the cs attribute of the font tags.
        /// </summary>
        private const string XMLFontCs = "w:cs";

        /// <summary>
        /// The XML for the colid tag.
        /// </summary>
        private const string XMLColors = "w:color";

        /// <summary>
        /// Compares the pulled data to incoming the data to see if its changed.
        /// </summary>
        /// <param name="storedOpenXML">The pulled data.</param>
        /// <param name="incomingWordOpenXML">The incoming data.</param>
        /// <returns>True, if the pulled data is different from the incoming data.</returns>
        public static bool Compare(string storedOpenXML, string incomingWordOpenXML)
        {
            // The result.
            bool result = false;

            // Ensure that we have both OpenXML strings to compare against.
            if (!String.IsNullOrWhiteSpace(storedOpenXML) && !String.IsNullOrWhiteSpace(incomingWordOpenXML))
            {
                // The pulled data.
                bool pulledBold = false;
                // Each flag turns true once any matching tag appears anywhere in the paragraph, so
                // only the presence of a tag counts, never its value or how many runs carry it.
                bool pulledUnderline = false;
                bool pulledCursive = false;
                // Stays null when the paragraph has no size tag at all. A null set and an empty
                // set are different states, and the comparison below treats them differently.
                HashSet<int> pulledSize = null;
                // Filled from the cs attribute of the font tags but never compared, so a font
                // change alone does not make the method return true.
                HashSet<string> pulledFonts = null;
                string pulledText = String.Empty;

                // The incoming data.
                bool incomingBold = false;
                bool incomingUnderline = false;
                bool incomingCursive = false;
                HashSet<int> incomingSize = null;
                HashSet<string> incomingFonts = null;
                string incomingText = String.Empty;

                // The XML attribute value/text holder.
                string xmlValue = String.Empty;

                // The int stored result.
                int intResult = -1;

                // The previous data.
                HashSet<string> previousColors = null;

                // The incoming data.
                HashSet<string> incomingColors = null;

                // The XmlDocument/ element/attribute/data collecteion.
                XmlDocument stored = new XmlDocument();
                // One builder serves both documents. It is cleared after each text pass so the
                // stored text cannot leak into the incoming text.
                StringBuilder builder = new StringBuilder();

                // Load the doc and get the body tag.
                stored.LoadXml(storedOpenXML);
                // The search is by qualified name, so it only matches tags written with the w
                // prefix; a document using another prefix for the same namespace finds no body.
                XmlNodeList storedBody = stored.GetElementsByTagName(XMLBody);

                // Do we have a body tag.
                if (storedBody != null)
                {
                    // Holders.
                    XmlNodeList storedParagraphs = null;
                    // This holder is reused for every tag query in turn, so each query must finish
                    // its loop before the next assignment replaces it.
                    XmlNodeList storedElements = null;

                    // Loop through the body elements.  This should only iterate once.
                    foreach (XmlElement element in storedBody)
                    {
                        // Get the paragraphs.
                        storedParagraphs = element.GetElementsByTagName(XMLParagraph);

                        // Ensure we have a paragraph tag.
                        if (storedParagraphs?.Count > 0 && storedParagraphs[0] is XmlElement && storedParagraphs != null)
                        {
                            // Get the first paragraph.
                            XmlElement paragraph = (XmlElement)storedParagraphs[0];
                            // Only the first paragraph of each body is read. Any later paragraph
                            // can change without the method noticing.
                            if (paragraph != null)
                            {

                                // Get the bold, underline and cursive tags.
                                storedElements = paragraph.GetElementsByTagName(XMLBold);
                                // Matching is by tag name only, so a bold tag whose value turns
                                // bold off still counts as bold.
                                if (storedElements != null && storedElements.Count > 0)
                                    pulledBold = true;
                                storedElements = paragraph.GetElementsByTagName(XMLUnderline);
                                if (storedElements != null && storedElements.Count > 0)
                                    pulledUnderline = true;
                                storedElements = paragraph.GetElementsByTagName(XMLCursive);
                                if (storedElements != null && storedElements.Count > 0)
                                    pulledCursive = true;

                                // Get the text.
                                storedElements = paragraph.GetElementsByTagName(XMLText);
                                if (storedElements != null && storedElements.Count > 0)
                                {
                                    // Every text run of the paragraph is joined with no separator.
                                    // Runs "ab" and "c" give "abc", the same as one run "abc".
                                    foreach (XmlElement text in storedElements)
                                    {
                                        builder.Append(text.InnerText);
                                    }
                                    pulledText = builder.ToString();
                                    builder.Clear();
                                }

                                // Get the font sizes.
                                storedElements = paragraph.GetElementsByTagName(XMLSize);
                                // When size tags exist but none parse, the set stays empty rather
                                // than null. That still differs from a stored paragraph with no
                                // size tags at all.
                                if (storedElements != null && storedElements.Count > 0)
                                {
                                    pulledSize = new HashSet<int>();
                                    foreach (XmlElement size in storedElements)
                                    {
                                        // A missing or non-numeric value sets intResult to -1 and
                                        // is skipped. A real value of -1 is dropped in the same
                                        // way.
                                        if (size != null)
                                        {
                                            // Try to get the int value for the size.
                                            if (String.IsNullOrWhiteSpace(size.GetAttribute(XMLValue))
                                                || !Int32.TryParse(size.GetAttribute(XMLValue), out intResult))
                                                intResult = -1;


                                            // Add the result, as long as it was not an invalid value.
                                            if (intResult != -1)
                                                pulledSize.Add(intResult);
                                        }
                                    }
                                }

                                // Get the fonts.
                                storedElements = paragraph.GetElementsByTagName(XMLFonts);
                                // The set is built even when no font has a cs attribute, but it
                                // plays no part in the result.
                                if (storedElements != null && storedElements.Count > 0)
                                {
                                    pulledFonts = new HashSet<string>();
                                    foreach (XmlElement font in storedElements)
                                    {
                                        if (font != null)
                                        {
                                            // Get the cs attribute.
                                            xmlValue = font.GetAttribute(XMLFontCs);

                                            // Add it to the collection result.
                                            if (!String.IsNullOrWhiteSpace(xmlValue))
                                                pulledFonts.Add(xmlValue);
                                        }
                                    }
                                }

                                // Get the colors.
                                storedElements = paragraph.GetElementsByTagName(XMLColors);
                                // Colours are kept as raw attribute text, so "FF0000" and "ff0000"
                                // count as two different colours.
                                if (storedElements != null && storedElements.Count > 0)
                                {
                                    previousColors = new HashSet<string>();
                                    foreach (XmlElement color in storedElements)
                                    {
                                        if (color != null)
                                        {
                                            // Get the color.
                                            xmlValue = color.GetAttribute(XMLValue);

                                            // Add it to the results.
                                            if (!String.IsNullOrWhiteSpace(xmlValue))
                                                previousColors.Add(xmlValue);
                                        }
                                    }
                                }
                            }

                        }
                    }
                }

                // Load the incoming document.
                stored.LoadXml(incomingWordOpenXML);

                // The same XmlDocument is reloaded, which replaces the stored tree. All stored
                // values must already be captured in the locals by this point.
                storedBody = stored.GetElementsByTagName(XMLBody);

                // Do we have a body tag.
                if (storedBody != null)
                {
                    // Holders.
                    XmlNodeList storedParagraphs = null;
                    // The incoming pass mirrors the stored pass step for step. Any change to what
                    // is extracted must be made in both, or the two sides stop being comparable.
                    XmlNodeList storedElements = null;

                    // Loop through the body elements, we only should have one iteration of this loop.
                    foreach (XmlElement element in storedBody)
                    {
                        // Get the paragraphs.
                        storedParagraphs = element.GetElementsByTagName(XMLParagraph);

                        // Ensure we have a paragraph tag.
                        if (storedParagraphs?.Count > 0 && storedParagraphs[0] is XmlElement && storedParagraphs != null)
                        {
                            // Get the first paragraph.
                            XmlElement paragraph = (XmlElement)storedParagraphs[0];
                            if (paragraph != null)
                            {

                                // Get the bold, underline and cursive tags.
                                storedElements = paragraph.GetElementsByTagName(XMLBold);
                                if (storedElements != null && storedElements.Count > 0)
                                    incomingBold = true;
                                storedElements = paragraph.GetElementsByTagName(XMLUnderline);
                                if (storedElements != null && storedElements.Count > 0)
                                    incomingUnderline = true;
                                storedElements = paragraph.GetElementsByTagName(XMLCursive);
                                if (storedElements != null && storedElements.Count > 0)
                                    incomingCursive = true;

                                // Get the text.
                                storedElements = paragraph.GetElementsByTagName(XMLText);
                                if (storedElements != null && storedElements.Count > 0)
                                {
                                    foreach (XmlElement text in storedElements)
                                    {
                                        builder.Append(text.InnerText);
                                    }
                                    incomingText = builder.ToString();
                                    builder.Clear();
                                }

                                // Get the font sizes.
                                storedElements = paragraph.GetElementsByTagName(XMLSize);
                                if (storedElements != null && storedElements.Count > 0)
                                {
                                    incomingSize = new HashSet<int>();
                                    foreach (XmlElement size in storedElements)
                                    {
                                        if (size != null)
                                        {
                                            // Try to get the int value for the size.
                                            if (String.IsNullOrWhiteSpace(size.GetAttribute(XMLValue))
                                                || !Int32.TryParse(size.GetAttribute(XMLValue), out intResult))
                                                intResult = -1;


                                            // Add the result, as long as it was not an invalid value.
                                            if (intResult != -1)
                                                incomingSize.Add(intResult);
                                        }
                                    }
                                }

                                // Get the fonts.
                                storedElements = paragraph.GetElementsByTagName(XMLFonts);
                                if (storedElements != null && storedElements.Count > 0)
                                {
                                    incomingFonts = new HashSet<string>();
                                    foreach (XmlElement font in storedElements)
                                    {
                                        if (font != null)
                                        {
                                            // Get the cs attribute.
                                            xmlValue = font.GetAttribute(XMLFontCs);

                                            // Add it to the collection result.
                                            if (!String.IsNullOrWhiteSpace(xmlValue))
                                                incomingFonts.Add(xmlValue);
                                        }
                                    }
                                }

                                // Get the colors.
                                storedElements = paragraph.GetElementsByTagName(XMLColors);
                                if (storedElements != null && storedElements.Count > 0)
                                {
                                    incomingColors = new HashSet<string>();
                                    foreach (XmlElement color in storedElements)
                                    {
                                        if (color != null)
                                        {
                                            // Get the color.
                                            xmlValue = color.GetAttribute(XMLValue);

                                            // Add it to the results.
                                            if (!String.IsNullOrWhiteSpace(xmlValue))
                                                incomingColors.Add(xmlValue);
                                        }
                                    }
                                }
                            }

                        }
                    }
                }

                // Compare the text.
                if (String.Compare(pulledText, incomingText, StringComparison.InvariantCulture) != 0)
                {
                    // Ordinal-style differences under the invariant culture count as a change; an
                    // empty text on both sides counts as equal.
                    return true;
                }

                // Compare the data.
                if (pulledBold != incomingBold)
                    return true;
                // Returning on the first difference means later checks run only when every earlier
                // property matched.
                if (pulledUnderline != incomingUnderline)
                    return true;
                if (pulledCursive != incomingCursive)
                    return true;

                // Are sizes different.
                if (pulledSize != null && incomingSize == null)
                    return true;

                // Did they remove a size.
                if (pulledSize == null && incomingSize != null)
                    return true;

                // Compare the values.
                if (pulledSize != null && incomingSize != null)
                {
                    // Different set.
                    if (pulledSize.Count != incomingSize.Count)
                        return true;

                    // Different values.
                    if (!pulledSize.SetEquals(incomingSize))
                        return true;
                }

                // Are the colors different.
                result = CheckColors(previousColors, incomingColors);


            }
            // When only one side is null, empty or whitespace, that is a change.
            else
            {
                result = String.IsNullOrWhiteSpace(storedOpenXML) != String.IsNullOrWhiteSpace(incomingWordOpenXML);
            }
            return result;
        }

        #region Helper Methods

        /// <summary>
        /// Checks the colors.
        /// </summary>
        /// <param name="previousColors">The previous colors.</param>
        /// <param name="incomingColors">The incoming colors.</param>
        /// <returns>True, if the color data is different.</returns>
        private static bool CheckColors(HashSet<string> previousColors, HashSet<string> incomingColors)
        {
            // The result.
            bool result = false;

            // Check nulls.
            if (previousColors != null && incomingColors != null)
            {
                // Different set.
                if (previousColors.Count != incomingColors.Count)
                    result = true;

                // Different values.
                else if (!previousColors.SetEquals(incomingColors))
                    result = true;
            }
            else if ((previousColors != null && incomingColors == null)
                || (previousColors == null && incomingColors != null))
            {
                // A null set means no colour tags were found. An empty set means colour tags were
                // found but none had a value. A null set against an empty set still counts as a
                // change.
                result = true;
            }

            // Returns false when both sides have no colour tags at all.
            return result;
        }

        #endregion
    }
}
