/*
 * Loads an icon from an application pack URI and picks the frame that matches a requested size. It
 * can be called through the static GetIcon helper, or used in XAML as a markup extension with
 * Source and Size set. Both paths end in ExtractIconImageSource, which reads the current Source
 * and Size properties.
 */
using System;
using System.Linq;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Core.GUI.Icons
{
    public class IconSizer : MarkupExtension
    {
        private static readonly IconSizer Instance = new IconSizer();
        private string _source;

        /// <summary>
        /// Reuses one shared instance under a lock, so concurrent callers can't interleave setting
        /// Source and Size. Any failure, such as a missing resource, returns null instead of
        /// throwing.
        /// </summary>
        public static ImageSource? GetIcon(string path, int size)
        {
            ImageSource returnValue = null;
            try
            {
                lock (Instance)
                {
                    Instance.Source = path;
                    Instance.Size = size;
                    returnValue = Instance.ExtractIconImageSource();
                }
            }
            catch
            {
                returnValue = null;
            }
            return returnValue;
        }

        public string Source
        {
            get
            {
                return _source;
            }
            set
            {
                _source = "pack://application:,,," + value;
            }
        }
        public int Size { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return ExtractIconImageSource();
        }

        public ImageSource ExtractIconImageSource()
        {
            ImageSource returnValue = null;

            var src = BitmapDecoder.Create(new Uri(Source), BitmapCreateOptions.DelayCreation, BitmapCacheOption.Default);
            // Matches width and height within a small tolerance, so with frames 16, 32 and 48, a
            // Size of 32 picks the 32 frame.
            returnValue = src.Frames.FirstOrDefault(f => Math.Abs(f.Width - Size) < 0.001 && Math.Abs(f.Height - Size) < 0.001);
            if (returnValue == null)
            {
                // With no exact match, such as Size 24 against frames 16, 32 and 48, the narrowest
                // frame (16) is returned; a decoder with no frames gives null.
                returnValue = src.Frames.OrderBy(f => f.Width).FirstOrDefault();
            }

            return returnValue;
        }
        public IconSizer(string source, int size)
        {
            Source = source;
            Size = size;
        }
        public IconSizer()
        {
        }
    }
}
