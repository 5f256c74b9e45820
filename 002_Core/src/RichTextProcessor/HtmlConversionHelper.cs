/*
 * Converts rich text between formats. HTML can be passed through a DevExpress
 * RichEditDocumentServer, reduced to a bare HTML5 page, normalized with HtmlAgilityPack, have its
 * CSS inlined with PreMailer, or be turned into plain text and back. The DevExpress-based methods
 * share one static server reference, which is filled from
 * Singleton<RichEditDocumentServer>.Instance on first use; each call overwrites whatever document
 * content the previous call left. NormalizeHtml masks links and images with placeholder tokens,
 * normalizes the rest through InternalNormalizeHtml, then puts the original markup back.
 */
using HtmlAgilityPack;

using PreMailer.Net;

using AngleSharp;

using System;

using System.Collections.Generic;

using System.ComponentModel.DataAnnotations.Schema;


using System.Linq;

using System.Text;





using DevExpress.XtraRichEdit;

using DevExpress.XtraRichEdit.API.Native;



namespace Core.RichTextProcessor

{
    public class HtmlConversionHelper

    {

        /// <summary>
        /// Shared by TransformFromHtmlToDevExpressApiHtml, HtmlToPlainText and PlainTextToHtml;
        /// null until one of them first runs and again after DisposeDevExpressDocumentServer.
        /// </summary>
        private static RichEditDocumentServer devExpressDocumentServer = null;



        /// <summary>
        /// Assigning HtmlText makes the document parse the input, and reading HtmlText back returns
        /// the markup DevExpress emits for that content. Blank input returns an empty string, but a
        /// null Document returns null, unlike the plain-text methods, which fall back to an empty
        /// string.
        /// </summary>
        public static string TransformFromHtmlToDevExpressApiHtml(string htmlText)

        {

            if(string.IsNullOrWhiteSpace(htmlText))

            {

                return string.Empty;

            }



            string transformedResult = null;

            if (devExpressDocumentServer == null)

            {

                devExpressDocumentServer = Singleton<RichEditDocumentServer>.Instance;

            }



            Document doc = devExpressDocumentServer.Document;

            if (doc != null)

            {

                doc.HtmlText = htmlText;

                transformedResult = doc.HtmlText;

            }



            return transformedResult;

        }



        public static void DisposeDevExpressDocumentServer()

        {

            if(devExpressDocumentServer != null)

            {

                // Only drops the reference, so the next DevExpress-based call fetches
                // Singleton<RichEditDocumentServer>.Instance again.
                devExpressDocumentServer = null;

            }

        }



        /// <summary>

        /// Converts a Devexpress API based HTML code to a more optimal HTML5 code



        /// </summary>

        /// <param name="htmlText"></param>

        /// <returns></returns>

        public static string TransformFromDevExpressApiHtmlToHtml5(string htmlText)

        {

            if(string.IsNullOrWhiteSpace(htmlText))

            {

                return string.Empty;

            }



            string resultText = null;



            var doc = new HtmlDocument();

            doc.LoadHtml(htmlText);



            // Remove all style attributes

            var styleNodes = doc.DocumentNode.Descendants().Where(n => n.Attributes["style"] != null).ToList();

            // Styles are stripped before the b/i rebuild, so the InnerHtml copied into the new
            // strong and em elements already lacks them; ToList runs first so removing attributes
            // does not disturb the enumeration.
            foreach (var node in styleNodes)

            {

                node.Attributes["style"].Remove();

            }



            // Replace <b> with <strong> and <i> with <em>

            var boldNodes = doc.DocumentNode.SelectNodes("//b");

            foreach (var node in boldNodes ?? Enumerable.Empty<HtmlNode>())

            {

                // CreateNode reparses the inner markup into a new element, for example
                // "<b>x<br></b>" becomes "<strong>x<br></strong>", and ReplaceChild puts it at the
                // old node's position.
                var newNode = HtmlNode.CreateNode("<strong>" + node.InnerHtml + "</strong>");

                node.ParentNode.ReplaceChild(newNode, node);

            }



            var italicNodes = doc.DocumentNode.SelectNodes("//i");

            foreach (var node in italicNodes ?? Enumerable.Empty<HtmlNode>())

            {

                var newNode = HtmlNode.CreateNode("<em>" + node.InnerHtml + "</em>");

                node.ParentNode.ReplaceChild(newNode, node);

            }



            // Remove class attributes

            var classNodes = doc.DocumentNode.Descendants().Where(n => n.Attributes["class"] != null).ToList();

            // Runs after the rebuild so that the reparsed children inside the new strong and em
            // elements lose their class attributes too.
            foreach (var node in classNodes)

            {

                node.Attributes["class"].Remove();

            }



            // Add HTML5 <DOCTYPE/> and clean formatting

            resultText = string.Concat("", "<!DOCTYPE html>\n" +

                                          "<html>" +

                                          "<head>" +

                                          "<meta charset=\"utf-8\">" +

                                          "</head>" +

                                          "<body>", (doc.DocumentNode.SelectSingleNode("//body") ?? doc.DocumentNode).InnerHtml, "</body>" +

                                          "</html>");



            // The page keeps only the body's inner HTML, or the whole document when there is no
            // body element; any source head content is dropped in favour of a fixed head declaring
            // UTF-8.
            return resultText;

        }



        /// <summary>

        /// Normalizes given input raw HTML by stripping out nested tags, empty nodes and comments.

        /// </summary>

        /// <param name="htmlText"></param>

        /// <returns></returns>

        public static string NormalizeHtml(string htmlText, bool parseAttachments = true)

        {

            // With attachment parsing off, links and images go through normalization like any
            // other markup.
            if (!parseAttachments)

            {

                return InternalNormalizeHtml(htmlText);

            }



            var doc = new HtmlDocument();

            doc.LoadHtml(htmlText);



            var tagsToFind = new[] { "a", "img" };

            List<HtmlNode> foundNodes = new List<HtmlNode>();



            // Collects the outermost a and img elements; nested ones travel inside their
            // ancestor's OuterHtml.
            TraverseHtmlNode(doc.DocumentNode, tagsToFind, foundNodes);

            if(foundNodes.Count <= 0)

            {

                return InternalNormalizeHtml(htmlText);

            }



            // Mask attachments so that we can fully process HTML text

            int index = 0;

            string replacedOleEntryToken;

            string tmpHtml = htmlText;

            foreach (var node in foundNodes)

            {

                // Each found element's OuterHtml is replaced in the raw text by "$$$RAT_0_RAT$$$",
                // "$$$RAT_1_RAT$$$" and so on in discovery order, so normalization cannot drop or
                // rewrite it. An empty <a name="x"></a> would otherwise be removed as an empty
                // node. Replace swaps every identical occurrence, so a later duplicate finds
                // nothing left to mask.
                replacedOleEntryToken = $"$$$RAT_{index++}_RAT$$$";

                tmpHtml = tmpHtml.Replace(node.OuterHtml, replacedOleEntryToken);

            }

            // True when the masked text still contains a "data:image/...;base64," prefix outside
            // the masked elements.
            var containsBase64Img = System.Text.RegularExpressions.Regex.Matches(tmpHtml, @"data:image/.*;base64,")?.Count > 0;



            // Normalize HTML



            tmpHtml = InternalNormalizeHtml(tmpHtml, containsBase64Img);



            // Bring back attachments

            index = 0;

            foreach (var node in foundNodes)

            {

                // Rebuilds the same tokens in the same order, so each token gets back exactly the
                // markup it replaced.
                replacedOleEntryToken = $"$$$RAT_{index++}_RAT$$$";

                tmpHtml = tmpHtml.Replace(replacedOleEntryToken, node.OuterHtml);

            }



            return tmpHtml;

        }



        #region Normalization functions



        /// <summary>
        /// Depth-first walk comparing element names case-insensitively with tagsToFind. A match is
        /// added and its subtree is skipped, so &lt;a&gt;&lt;img&gt;&lt;/a&gt; yields only the a. A
        /// null node adds nothing.
        /// </summary>
        internal static void TraverseHtmlNode(HtmlNode node, string[] tagsToFind, List<HtmlNode> foundNodes)

        {

            if (node == null)

            {

                return;

            }



            bool found;

            foreach (var child in node.ChildNodes)

            {

                if (child.NodeType == HtmlNodeType.Element)

                {

                    found = false;

                    foreach (var entry in tagsToFind)

                    {

                        if (string.Compare(entry, child.Name, true) == 0)

                        {

                            found = true;

                            break;

                        }

                    }



                    if (found)

                    {

                        foundNodes.Add(child);

                        continue;

                    }

                }



                // Non-matching elements and non-element nodes are recursed into; text and comment
                // nodes have no children, so recursion stops there.
                TraverseHtmlNode(child, tagsToFind, foundNodes);

            }

        }



        /// <summary>
        /// OptionFixNestedTags has the parser repair improperly nested tags, and
        /// OptionWriteEmptyNodes writes empty elements as closed. Comments are removed before empty
        /// nodes, and the result is saved through a UTF-8 StringWriterWithEncoding into
        /// outputBuilder.
        /// </summary>
        private static string InternalNormalizeHtml(string rawHtml, bool processImagesInBase64 = false)

        {

            if(string.IsNullOrWhiteSpace(rawHtml))

            {

                return string.Empty;

            }



            var doc = new HtmlDocument();

            doc.OptionFixNestedTags = true;

            doc.OptionWriteEmptyNodes = true;



            doc.LoadHtml(rawHtml);



            // Remove comments

            RemoveComments(doc.DocumentNode);



            // Remove empty nodes

            var tagsToPreserve = new[] { "img", "br", "hr", "input", "meta", "link" };

            RemoveEmptyNodes(doc.DocumentNode, tagsToPreserve);



            StringBuilder outputBuilder = new StringBuilder();

            using (StringWriterWithEncoding stringWriter = new StringWriterWithEncoding(outputBuilder, Encoding.UTF8))

            {

                // Output normalized result

                doc.Save(stringWriter);



                return outputBuilder.ToString();

            }

        }



        /// <summary>

        /// Removes comments that has shape: <!-- comment -->

        /// </summary>

        /// <param name="node"></param>

        private static void RemoveComments(HtmlNode node)

        {

            // Materialized with ToList so removing nodes does not change the Descendants sequence
            // being enumerated.
            var comments = node.Descendants()

                 .Where(n => n.NodeType == HtmlNodeType.Comment)

                 .ToList();



            comments.ForEach(n => n.Remove());

        }



        /// <summary>

        /// Removes nodes that doesn't contain any nested nodes,

        /// nor any text

        /// </summary>

        /// <param name="node"></param>

        private static void RemoveEmptyNodes(HtmlNode node, string[] tagsToPreserve)

        {

            // Single pass that also matches whitespace-only text nodes, whose "#text" name is not
            // preserved. A parent emptied by this pass survives: in "<p><span></span></p>" the
            // span goes but the p stays, because it still had a child when the list was built.
            var emptyNodes = node.Descendants()

                 .Where(n => !tagsToPreserve.Contains(n.Name.ToLower()) &&

                        n.HasChildNodes == false &&

                        string.IsNullOrWhiteSpace(n.InnerText))

                 .ToList();



            emptyNodes.ForEach(n => n.Remove());

        }



        /// <summary>

        /// Moves CSS properties and styles inline into plain HTML.



        /// </summary>

        /// <param name="htmlText"></param>

        /// <returns></returns>

        public static string InlineCssInHtml(string htmlText, bool removeStyleElements = true, bool preserveMediaQueries = true)

        {

            if(string.IsNullOrWhiteSpace(htmlText))

            {

                return string.Empty;

            }



            // Elements matching the "#ignore" selector are left untouched, while ids, classes and
            // comments are kept; only the resulting Html is returned.
            return PreMailer.Net.PreMailer.MoveCssInline(htmlText, removeStyleElements, /* ignoreElements: */ "#ignore",           /* cssText */ null, /* stripIdAndClassAttributes */ false, /* removeComments */ false, /* cssToInlineFormatter */ null, preserveMediaQueries).Html;

        }



        /// <summary>

        /// Discovers and returns a plain text contents from an input HTML

        /// text by excluding lost formats and tags.

        /// </summary>

        /// <param name="html"></param>

        /// <returns></returns>

        public static string HtmlToPlainText(string html)

        {

            if(string.IsNullOrWhiteSpace(html))

            {

                return string.Empty;

            }



            string computedResult = null;

            if (devExpressDocumentServer == null)

            {

                devExpressDocumentServer = Singleton<RichEditDocumentServer>.Instance;

            }



            if (devExpressDocumentServer != null)

            {

                // Loading HTML and reading Text yields the document's text without markup; a null
                // server or null Text gives an empty string.
                devExpressDocumentServer.HtmlText = html;

                computedResult = devExpressDocumentServer.Text;

            }



            return computedResult ?? string.Empty;

        }



        /// <summary>

        /// Converts plain text into HTML format.

        /// </summary>

        /// <param name="plainText"></param>

        /// <returns></returns>

        public static string PlainTextToHtml(string plainText)

        {

            if(string.IsNullOrWhiteSpace(plainText))

            {

                return string.Empty;

            }



            string computedResult = null;

            if (devExpressDocumentServer == null)

            {

                devExpressDocumentServer = Singleton<RichEditDocumentServer>.Instance;

            }



            if (devExpressDocumentServer != null)

            {

                // The reverse of HtmlToPlainText: plain text goes in as document text and the HTML
                // that DevExpress generates for it comes out.
                devExpressDocumentServer.Text = plainText;

                computedResult = devExpressDocumentServer.HtmlText;

            }



            return computedResult ?? string.Empty;

        }



        #endregion

    }

}
