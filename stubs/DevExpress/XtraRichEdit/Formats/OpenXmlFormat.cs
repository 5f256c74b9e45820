// Stand-in for the OpenXML (.docx) import and export of the DevExpress document server, written
// from the callers in this tree (003_CoreGUI). Export writes a minimal package (content types,
// package relationship, word/document.xml) whose main part is the WordML of the document moved
// into the WordprocessingML namespace; import reads the runs of word/document.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit.Formats
{
    internal static class OpenXmlFormat
    {
        private static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        private const string ContentTypes =
            "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>"
            + "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
            + "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
            + "<Default Extension=\"xml\" ContentType=\"application/xml\"/>"
            + "<Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/>"
            + "</Types>";

        private const string PackageRelationships =
            "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>"
            + "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
            + "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/>"
            + "</Relationships>";

        /// <summary>Reads a .docx package; throws InvalidDataException for anything else.</summary>
        public static List<List<TextRun>> Read(byte[] package)
        {
            string mainPart = Package.IsZip(package) ? Package.ReadEntry(package, "word/document.xml") : null;
            if (mainPart == null || !WordMLFormat.TryRead(mainPart, out List<List<TextRun>> paragraphs))
            {
                throw new InvalidDataException("The content is not an OpenXML document.");
            }
            return paragraphs;
        }

        public static byte[] Write(List<List<TextRun>> paragraphs)
        {
            XDocument wordML = XDocument.Parse(WordMLFormat.Write(paragraphs));
            foreach (XElement element in wordML.Root.DescendantsAndSelf())
            {
                element.Name = W + element.Name.LocalName;
                foreach (XAttribute attribute in element.Attributes().Where(a => a.Name.Namespace == WordMLFormat.W).ToList())
                {
                    // WordML 2003 names and values are hyphenated ("h-ansi", "dot-dash"), WordprocessingML ones camel case.
                    string value = element.Name.LocalName == "u" ? CamelCase(attribute.Value) : attribute.Value;
                    attribute.Remove();
                    element.SetAttributeValue(W + CamelCase(attribute.Name.LocalName), value);
                }
            }
            wordML.Root.Name = W + "document";
            wordML.Root.Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
            wordML.Root.SetAttributeValue(XNamespace.Xmlns + "w", W.NamespaceName);

            var buffer = new MemoryStream();
            using (var archive = new ZipArchive(buffer, ZipArchiveMode.Create, true))
            {
                // The package in this stub holds only these three parts, and its main part keeps
                // only run text and character formatting. The DevExpress OpenXML exporter also
                // writes further parts, such as styles and settings.
                AddEntry(archive, "[Content_Types].xml", ContentTypes);
                AddEntry(archive, "_rels/.rels", PackageRelationships);
                AddEntry(archive, "word/document.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + wordML.Root.ToString(SaveOptions.DisableFormatting));
            }
            return buffer.ToArray();
        }

        private static string CamelCase(string name)
        {
            return Regex.Replace(name, "-(.)", m => m.Groups[1].Value.ToUpperInvariant());
        }

        private static void AddEntry(ZipArchive archive, string name, string content)
        {
            using (var writer = new StreamWriter(archive.CreateEntry(name).Open(), new UTF8Encoding(false)))
            {
                writer.Write(content);
            }
        }
    }
}
