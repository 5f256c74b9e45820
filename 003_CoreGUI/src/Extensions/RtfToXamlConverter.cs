using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Documents;

namespace Core.GUI.Extensions
{
    /// <summary>
    /// Turns RTF into WPF flow-document XAML through a TextRange, the same way
    /// FlowDocumentExtensions loads RTF for its image-compatible documents.
    /// </summary>
    public static class RtfToXamlConverter
    {
        /// <summary>
        /// The XAML of a Section holding the RTF's content; null for blank text or text the RTF
        /// reader cannot read.
        /// </summary>
        public static string RtfToXaml(string rtfText)
        {
            if (string.IsNullOrWhiteSpace(rtfText))
                return null;

            var document = new FlowDocument();
            var textRange = new TextRange(document.ContentStart, document.ContentEnd);
            try
            {
                using (var rtfStream = new MemoryStream(Encoding.Default.GetBytes(rtfText)))
                {
                    textRange.Load(rtfStream, DataFormats.Rtf);
                }
            }
            catch (ArgumentException)
            {
                return null;
            }

            using (var xamlStream = new MemoryStream())
            {
                textRange.Save(xamlStream, DataFormats.Xaml);
                return Encoding.UTF8.GetString(xamlStream.ToArray());
            }
        }
    }
}
