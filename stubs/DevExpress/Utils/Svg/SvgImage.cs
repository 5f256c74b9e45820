// Stand-in for DevExpress.Utils.Svg SvgImage and SvgImageHelper, written from the callers in this
// tree (003_CoreGUI SVG2Imagesource): an SVG document read from a pack, file or web URI, with the
// size its root element gives (width/height, else the viewBox).
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml.Linq;

namespace DevExpress.Utils.Svg
{
    public class SvgImage
    {
        internal SvgImage(XDocument document)
        {
            Document = document;
            string[] viewBox = ((string)document.Root.Attribute("viewBox") ?? string.Empty).Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            Width = Length((string)document.Root.Attribute("width"), viewBox.Length == 4 ? viewBox[2] : null);
            Height = Length((string)document.Root.Attribute("height"), viewBox.Length == 4 ? viewBox[3] : null);
        }

        public XDocument Document { get; private set; }

        public double Width { get; private set; }

        public double Height { get; private set; }

        private static double Length(string value, string fallback)
        {
            foreach (string text in new[] { value, fallback })
            {
                Match number = Regex.Match(text ?? string.Empty, @"^\s*([0-9.]+)");
                if (number.Success && double.TryParse(number.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double length))
                {
                    return length;
                }
            }
            return 16;
        }
    }

    public static class SvgImageHelper
    {
        public static SvgImage CreateImage(Uri uri)
        {
            using (Stream stream = Open(uri))
            {
                return new SvgImage(XDocument.Load(stream));
            }
        }

        private static Stream Open(Uri uri)
        {
            if (uri.Scheme == "pack")
            {
                return Application.GetResourceStream(uri).Stream;
            }
            if (uri.IsFile)
            {
                return File.OpenRead(uri.LocalPath);
            }
            return WebRequest.Create(uri).GetResponse().GetResponseStream();
        }
    }
}
