/*
 * Turns HTML, Open XML bytes or WordML into RTF by loading them into a DevExpress rich-edit
 * Document and reading its RtfText, optionally removing the font table, theme data and color
 * scheme groups with regular expressions. The overloads without a Document argument reuse one
 * lazily created static document, so each call replaces what the previous one loaded. Two builders
 * turn RTF or HTML into a WPF FlowDocument with fixed font and padding, optional truncation and
 * forced font size. Documents with visible text get a tooltip, a cursor-reset click handler and
 * hyperlink handlers that open web and mail links.
 */
using Document = DevExpress.XtraRichEdit.API.Native.Document;
using Core.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace Core.GUI.Extensions
{
  public static class FlowDocumentExtensions
  {
    /// <summary>
    /// Created once and never reset, so content loaded by one call stays here until the next call
    /// overwrites it.
    /// </summary>
    private static Document _richDocument = null;
    /// <summary>
    /// Creates a RichEditDocumentServer on first access and keeps only its Document.
    /// </summary>
    private static Document RichDocument
    {
      get
      {
        if (_richDocument is null)
        {
          DevExpress.XtraRichEdit.RichEditDocumentServer server = new DevExpress.XtraRichEdit.RichEditDocumentServer();
          _richDocument = server.Document;
        }

        return _richDocument;
      }
    }

    /// <summary>
    /// Reads the extended string as HTML, not RTF, and returns the shared document's RTF; load
    /// errors are not caught here and reach the caller.
    /// </summary>
    public static string GetRtfTextFromHtml(this string result, bool cleanUp = false)
    {
      RichDocument.HtmlText = result;

      string resultformated = RichDocument.RtfText;
      if (cleanUp)
      {
        if (!string.IsNullOrWhiteSpace(resultformated))
          resultformated = Regex.Replace(resultformated, @"\{\\fonttbl\{\\f0 Calibri;}\{\\f1 Times New Roman;}}", string.Empty);

        if (!string.IsNullOrWhiteSpace(resultformated))
          resultformated = Regex.Replace(resultformated, @"\{\\\*\\themedata (.|\s)*?}", string.Empty);

        if (!string.IsNullOrWhiteSpace(resultformated))
          resultformated = Regex.Replace(resultformated, @"\{\\\*\\colorschememapping (.|\s)*?}", string.Empty);
      }

      return resultformated;
    }

    /// <summary>
    /// Same steps as the HTML string overload, but on a caller-owned document whose current content
    /// is replaced by the HTML.
    /// </summary>
    public static string GetRtfTextFromHtml(this Document richDocument, string result, bool cleanUp = false)
    {
      richDocument.HtmlText = result;

      string resultformated = richDocument.RtfText;

      if (cleanUp)
      {
        if (!string.IsNullOrWhiteSpace(resultformated))
          resultformated = Regex.Replace(resultformated, @"\{\\fonttbl\{\\f0 Calibri;}\{\\f1 Times New Roman;}}", string.Empty);

        if (!string.IsNullOrWhiteSpace(resultformated))
          resultformated = Regex.Replace(resultformated, @"\{\\\*\\themedata (.|\s)*?}", string.Empty);

        if (!string.IsNullOrWhiteSpace(resultformated))
          resultformated = Regex.Replace(resultformated, @"\{\\\*\\colorschememapping (.|\s)*?}", string.Empty);
      }

      return resultformated;
    }

    /// <summary>
    /// Loads the bytes as an Open XML package into the shared document; load errors are not caught.
    /// </summary>
    public static string GetRtfTextFromOpenXml(this byte[] result, bool cleanUp = false)
    {
      RichDocument.OpenXmlBytes = result;

      string resultformated = RichDocument.RtfText;
      if (cleanUp)
      {
        if (!string.IsNullOrWhiteSpace(resultformated))
          resultformated = Regex.Replace(resultformated, @"\{\\fonttbl\{\\f0 Calibri;}\{\\f1 Times New Roman;}}", string.Empty);

        if (!string.IsNullOrWhiteSpace(resultformated))
          resultformated = Regex.Replace(resultformated, @"\{\\\*\\themedata (.|\s)*?}", string.Empty);

        if (!string.IsNullOrWhiteSpace(resultformated))
          resultformated = Regex.Replace(resultformated, @"\{\\\*\\colorschememapping (.|\s)*?}", string.Empty);
      }

      return resultformated;
    }

    /// <summary>
    /// This is the only overload that guards against a null document and catches load errors. In
    /// both cases it returns null, and load failures are logged. Cleanup is then skipped because
    /// the text is blank.
    /// </summary>
    public static string GetRtfTextFromOpenXml(this Document richDocument, byte[] result, bool cleanUp = false)
    {
      string resultformated = null;

      if (richDocument is not null)
      {
        try
        {
          richDocument.OpenXmlBytes = result;

          resultformated = richDocument.RtfText;
        }
        catch (Exception ex)
        {
          CoreLog.GetInstance().WriteEntry("Error processing Rtf content in " + nameof(GetRtfTextFromOpenXml) + " " + result);
          CoreLog.GetInstance().WriteException(ex);
        }
      }

      if (cleanUp)
      {
        if (!string.IsNullOrWhiteSpace(resultformated))
          resultformated = Regex.Replace(resultformated, @"\{\\fonttbl\{\\f0 Calibri;}\{\\f1 Times New Roman;}}", string.Empty);

        if (!string.IsNullOrWhiteSpace(resultformated))
          resultformated = Regex.Replace(resultformated, @"\{\\\*\\themedata (.|\s)*?}", string.Empty);

        if (!string.IsNullOrWhiteSpace(resultformated))
          resultformated = Regex.Replace(resultformated, @"\{\\\*\\colorschememapping (.|\s)*?}", string.Empty);
      }

      return resultformated;
    }

    /// <summary>
    /// Any load error is swallowed and yields an empty string, which passes the cleanup unchanged.
    /// </summary>
    public static string GetRtfTextFromWordML(this string result, bool cleanUp = false)
    {
      string resultformated = string.Empty;
      try
      {
        RichDocument.WordMLText = result;
        resultformated = RichDocument.RtfText;
      }
      catch (Exception)
      {
      }

      if (cleanUp)
      {
        if (!string.IsNullOrWhiteSpace(resultformated))
          resultformated = Regex.Replace(resultformated, @"\{\\fonttbl\{\\f0 Calibri;}\{\\f1 Times New Roman;}}", string.Empty);

        if (!string.IsNullOrWhiteSpace(resultformated))
          resultformated = Regex.Replace(resultformated, @"\{\\\*\\themedata (.|\s)*?}", string.Empty);

        if (!string.IsNullOrWhiteSpace(resultformated))
          resultformated = Regex.Replace(resultformated, @"\{\\\*\\colorschememapping (.|\s)*?}", string.Empty);
      }

      return resultformated;
    }

    /// <summary>
    /// Has no catch, so a load error still reaches the caller after the finally block runs; on
    /// success the cleanup in finally is applied before the return.
    /// </summary>
    public static string GetRtfTextFromWordML(this Document richDocument, string result, bool cleanUp = false)
    {
      string resultformated = string.Empty;

      try
      {
        richDocument.WordMLText = result;
        resultformated = richDocument.RtfText;
      }
      finally
      {
        if (cleanUp)
        {
          if (!string.IsNullOrWhiteSpace(resultformated))
            resultformated = Regex.Replace(resultformated, @"\{\\fonttbl\{\\f0 Calibri;}\{\\f1 Times New Roman;}}", string.Empty);

          if (!string.IsNullOrWhiteSpace(resultformated))
            resultformated = Regex.Replace(resultformated, @"\{\\\*\\themedata (.|\s)*?}", string.Empty);

          if (!string.IsNullOrWhiteSpace(resultformated))
            resultformated = Regex.Replace(resultformated, @"\{\\\*\\colorschememapping (.|\s)*?}", string.Empty);
        }
      }

      return resultformated;
    }

    /// <summary>
    /// Returns a FlowDocument as object, or null when the text is blank or any step throws. When
    /// isRTF is false, the text is treated as HTML and first converted to RTF through the shared
    /// document. The RTF is copied out of a temporary document through a XamlPackage, a format that
    /// carries embedded images.
    /// </summary>
    public static object CreateFlowDocumentFromRtfTextCompatibleWithImages(string htmlText, int? maxNumberOfParagraphsToShow, double? forcedFontSize, bool isRTF, bool optimize = false)
    {
      FlowDocument targetFlowDocument = null;

      if (!string.IsNullOrWhiteSpace(htmlText))
      {
        MemoryStream sourceByteStream = null;
        MemoryStream targetByteStream = null;

        try
        {
          //Creamos la FlowDocument temporal  
          var document = new FlowDocument();
          TextRange textRange = new(document.ContentStart, document.ContentEnd);
          sourceByteStream = new System.IO.MemoryStream(Encoding.Default.GetBytes(isRTF ? htmlText : htmlText.GetRtfTextFromHtml()));
          if (isRTF)
          {
            textRange.Load(sourceByteStream, DataFormats.Rtf);
          }
          else
          {
            textRange.Load(sourceByteStream, DataFormats.Rtf);
          }

          //Escribimos la información de la FlowDocument de entrada en un stream de tipo XamlPackage
          targetByteStream = new MemoryStream();
          // Saving as XamlPackage and loading into a new document gives a FlowDocument that shares
          // no elements with the temporary one.
          textRange.Save(targetByteStream, DataFormats.XamlPackage);
          // Rewind so the following Load reads the package from its start rather than from where
          // Save left off.
          targetByteStream.Position = 0;

          // Creamos la FlowDocument de destino
          targetFlowDocument = new FlowDocument();
          TextRange targetContent = new(targetFlowDocument.ContentStart, targetFlowDocument.ContentEnd);
          targetContent.Load(targetByteStream, DataFormats.XamlPackage);

          document = null;

          // Configuramos la FlowDocument resultante 
          if (targetFlowDocument is not null)
          {
            FlowDocument flowDocument = targetFlowDocument;

            // Fixed defaults: Segoe UI at size 12, no column gap, an infinite column width so text
            // stays in a single column, and 3-unit padding on every side.
            flowDocument.FontFamily = new FontFamily("Segoe UI");
            flowDocument.FontSize = 12;
            flowDocument.ColumnGap = 0;
            flowDocument.ColumnWidth = double.PositiveInfinity;
            flowDocument.PagePadding = new System.Windows.Thickness(3, 3, 3, 3);

            if (optimize)
            {
              // Only top-level paragraphs lose their margins; paragraphs nested in sections keep
              // theirs.
              foreach (Paragraph paragraph in flowDocument.Blocks.OfType<Paragraph>())
              {
                paragraph.Margin = new Thickness(0);
              }
            }

            if (maxNumberOfParagraphsToShow.HasValue)
            {
              // Truncation happens before the text is read, so the tooltip shows only the kept
              // paragraphs.
              TruncateDocumentToMaxNumberOfParagraphs(flowDocument, maxNumberOfParagraphsToShow.Value);
            }
            string s = new TextRange(flowDocument.ContentStart, flowDocument.ContentEnd).Text;

            if (!string.IsNullOrWhiteSpace(s))
            {
              // Handlers and tooltip are attached only when some non-whitespace text remains; the
              // tooltip is that text trimmed.
              flowDocument.PreviewMouseLeftButtonDown += FlowDocument_PreviewMouseLeftButtonDown;
              flowDocument.ToolTip = s.Trim();
              SubscribeToAllHyperlinks(flowDocument);
            }
            else
            {
              if (maxNumberOfParagraphsToShow.HasValue)
              {
                TruncateDocumentToMaxNumberOfParagraphs(flowDocument, maxNumberOfParagraphsToShow.Value);
              }
              // With no visible text, any section or paragraph font size above 20 is reduced to
              // 10.
              FixUselessHeights(flowDocument);
            }

            if (forcedFontSize.HasValue)
            {
              // Applied last, so the forced size overrides earlier sizes on sections and their
              // direct paragraphs.
              ForceFontSize(flowDocument, forcedFontSize.Value);
            }
          }
        }
        catch
        { }
        finally
        {
          if (sourceByteStream is not null)
            sourceByteStream.Close();

          if (targetByteStream is not null)
            targetByteStream.Close();
        }
      }

      return targetFlowDocument;
    }

    /// <summary>
    /// Converts RTF to a XAML string with RtfToXamlConverter and parses it. A parsed Block becomes
    /// the only block of a new FlowDocument, and an Inline is first wrapped in a Paragraph. Other
    /// parsed types are returned unstyled. A parse failure returns null, but if a later step
    /// throws, the partly configured object is still returned.
    /// </summary>
    public static object CreateFlowDocumentFromRtfText(this string htmlText, int? maxNumberOfParagraphsToShow, double? forcedFontSize)
    {
      object docXaml = null;
      var xaml = RtfToXamlConverter.RtfToXaml(htmlText);
      if (!string.IsNullOrWhiteSpace(xaml))
      {
        try
        {
          docXaml = XamlReader.Parse(xaml);
          if (typeof(Block).IsAssignableFrom(docXaml.GetType()))
          {
            docXaml = new FlowDocument((Block)docXaml);
          }
          if (typeof(Inline).IsAssignableFrom(docXaml.GetType()))
          {
            docXaml = new FlowDocument(new Paragraph((Inline)docXaml));
          }

          if (docXaml is FlowDocument flowDocument)
          {
            flowDocument.FontFamily = new FontFamily("Segoe UI");
            flowDocument.FontSize = 12;
            flowDocument.PagePadding = new Thickness(3, 3, 3, 3);

            if (maxNumberOfParagraphsToShow.HasValue)
            {
              TruncateDocumentToMaxNumberOfParagraphs(flowDocument, maxNumberOfParagraphsToShow.Value);
            }
            string s = new TextRange(flowDocument.ContentStart, flowDocument.ContentEnd).Text;
            if (!string.IsNullOrWhiteSpace(s))
            {
              flowDocument.PreviewMouseLeftButtonDown += FlowDocument_PreviewMouseLeftButtonDown;
              flowDocument.ToolTip = s.Trim();

              SubscribeToAllHyperlinks(flowDocument);
            }
            else
            {
              if (maxNumberOfParagraphsToShow.HasValue)
              {
                TruncateDocumentToMaxNumberOfParagraphs(flowDocument, maxNumberOfParagraphsToShow.Value);
              }
              FixUselessHeights(flowDocument);
            }

            if (forcedFontSize.HasValue)
            {
              ForceFontSize(flowDocument, forcedFontSize.Value);
            }
          }
        }
        catch
        {
        }
      }

      return docXaml;
    }

    /// <summary>
    /// Sets the size on each top-level Section and on the Paragraphs directly inside it; top-level
    /// Paragraphs and deeper nested blocks are unchanged.
    /// </summary>
    private static void ForceFontSize(FlowDocument flowDocument, double value)
    {
      if (flowDocument?.Blocks?.Count > 0)
      {
        foreach (Section section in flowDocument.Blocks.Where(b => b is Section))
        {
          var paragraphs = section.Blocks.Where(p => p is Paragraph);
          foreach (Paragraph paragraph in paragraphs)
          {
            paragraph.FontSize = value;
          }
          section.FontSize = value;
        }
      }
    }

    /// <summary>
    /// Looks only at the first top-level block. If it is a Section, blocks are removed from the end
    /// of that section until it holds at most the limit, leaving other top-level blocks alone. If
    /// it is a Paragraph, whole top-level blocks are removed from the end. For example, a limit of
    /// 2 with a first section of 5 paragraphs removes that section's last 3.
    /// </summary>
    private static void TruncateDocumentToMaxNumberOfParagraphs(FlowDocument flowDocument, int maxNumberOfParagraphsToShow)
    {
      if (flowDocument is not null)
      {
        if (flowDocument.Blocks?.Count > 0)
        {
          var section = flowDocument.Blocks.FirstBlock;
          if (section is Section docSection)
          {
            while (docSection.Blocks.Count > maxNumberOfParagraphsToShow)
            {
              docSection.Blocks.Remove(docSection.Blocks.LastBlock);
            }
          }
          else
          {
            if (section is Paragraph)
            {
              while (flowDocument.Blocks.Count > maxNumberOfParagraphsToShow)
              {
                flowDocument.Blocks.Remove(flowDocument.Blocks.LastBlock);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Uses the same Section and direct-Paragraph scope as ForceFontSize: a size of 24 becomes 10,
    /// while 18 or exactly 20 stays.
    /// </summary>
    private static void FixUselessHeights(FlowDocument flowDocument)
    {
      if (flowDocument?.Blocks?.Count > 0)
      {
        foreach (Section section in flowDocument.Blocks.Where(b => b is Section))
        {
          var paragraphs = section.Blocks.Where(p => p is Paragraph);
          foreach (Paragraph paragraph in paragraphs)
          {
            if (paragraph.FontSize > 20)
            {
              paragraph.FontSize = 10;
            }
          }

          if (section.FontSize > 20)
          {
            section.FontSize = 10;
          }
        }
      }
    }

    /// <summary>
    /// Clears any application-wide cursor override when the left button goes down on the document.
    /// </summary>
    private static void FlowDocument_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      Mouse.OverrideCursor = null;
    }

    /// <summary>
    /// Walks the whole logical tree, so links inside nested sections, lists and tables are found,
    /// not just top-level ones.
    /// </summary>
    private static void SubscribeToAllHyperlinks(FlowDocument flowDocument)
    {
      foreach (Hyperlink hyperlink in GetLogicalDescendants(flowDocument).OfType<Hyperlink>())
      {
        hyperlink.RequestNavigate += LinkRequestNavigate;
      }
    }

    /// <summary>
    /// Yields depth first in pre-order, with each child before its own descendants; children that
    /// are not DependencyObjects, such as plain strings, are skipped.
    /// </summary>
    private static IEnumerable<DependencyObject> GetLogicalDescendants(DependencyObject root)
    {
      foreach (DependencyObject child in LogicalTreeHelper.GetChildren(root).OfType<DependencyObject>())
      {
        yield return child;
        foreach (DependencyObject descendants in GetLogicalDescendants(child))
          yield return descendants;
      }
    }

    private static void LinkRequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
    {
      // Only absolute http, https and mailto URIs are started, and errors while starting them are
      // swallowed; relative links and other schemes do nothing.
      if (e.Uri is not null && e.Uri.IsAbsoluteUri && IsWebOrMailUri(e.Uri))
      {
        try
        {
          var ps = new ProcessStartInfo(e.Uri.AbsoluteUri);
          Process.Start(ps);
        }
        catch (Exception)
        {
        }
      }
      // Marked handled in every case, including rejected links, so no hosting frame navigates.
      e.Handled = true;
    }

    private static bool IsWebOrMailUri(Uri uri)
    {
      // Uri.Scheme is always lower case, so a link written as HTTP still matches these constants.
      return uri.Scheme == Uri.UriSchemeHttp
          || uri.Scheme == Uri.UriSchemeHttps
          || uri.Scheme == Uri.UriSchemeMailto;
    }
  }
}
