/*
 * The tests check HtmlConversionHelper. HTML converts to plain text with paragraphs as CRLF lines,
 * and plain text converts back with escaping so that the round trip gives the same text. The tests
 * also check that normalisation drops comments and empty elements, that DevExpress-style HTML
 * becomes a bare HTML5 document, and that style sheet rules are moved onto elements.
 */
using Core.RichTextProcessor;
using Xunit;

namespace Core.Tests
{
    public class HtmlConversionTests
    {
        [Fact]
        public void HtmlToPlainTextAndPlainTextToHtml_ConvertThroughTheDocumentServer()
        {
            Assert.Equal("Hello bold\r\ntwo", HtmlConversionHelper.HtmlToPlainText("<p>Hello <b>bold</b></p><p>two</p>"));

            string html = HtmlConversionHelper.PlainTextToHtml("a < b\r\nc");
            // The "<" must be escaped so that it is not read as a tag.
            Assert.Contains("a &lt; b", html);
            Assert.Equal("a < b\r\nc", HtmlConversionHelper.HtmlToPlainText(html));
        }

        [Fact]
        public void NormalizeHtml_DropsCommentsAndEmptyNodesButKeepsLinksAndImages()
        {
            string html = HtmlConversionHelper.NormalizeHtml("<div><!-- c --><p>Text<span></span></p><img src=\"a.png\"><a href=\"x\"></a></div>");

            // The comment and the empty span are removed, but the empty link and the image are
            // kept.
            Assert.Equal("<div><p>Text</p><img src=\"a.png\"><a href=\"x\"></a></div>", html);
        }

        [Fact]
        public void TransformFromDevExpressApiHtmlToHtml5_StripsStylesAndUsesSemanticTags()
        {
            string html = HtmlConversionHelper.TransformFromDevExpressApiHtmlToHtml5("<p style=\"margin:0\" class=\"c\"><b>B</b> and <i>I</i></p>");

            // Style and class attributes are stripped, b becomes strong and i becomes em, and the
            // body is wrapped in a fixed HTML5 shell.
            Assert.Equal("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"></head><body><p><strong>B</strong> and <em>I</em></p></body></html>", html);
        }

        [Fact]
        public void InlineCssInHtml_MovesStyleRulesOntoTheElements()
        {
            string html = HtmlConversionHelper.InlineCssInHtml("<html><head><style>p { color: red; }</style></head><body><p>x</p></body></html>");

            Assert.Contains("<p style=\"color: red\">x</p>", html);
            Assert.DoesNotContain("<style>", html);
        }
    }
}
