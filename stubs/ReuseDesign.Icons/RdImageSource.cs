// Stands in for ReuseDesign.Icons.RdImageSource, RdIconSize, IconColor and IconExtension of the
// ReuseDesign icon library. Written from this tree's callers (Core.GUI converters, icon loaders
// and controls), which ask for keys such as "Folder/Folder" or "Office/Excel365", with or without
// a size and colour. The icon artwork is not available: every key answers a blank (fully
// transparent) image of the asked size (16 pixels when none is asked), and its URI is that of
// the blank image this assembly holds.
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ReuseDesign.Icons
{
    public enum IconColor
    {
        None,
        Color
    }

    public enum IconExtension
    {
        Png,
        Svg
    }

    public struct RdIconSize
    {
        public RdIconSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }
    }

    public static class RdImageSource
    {
        private const int DefaultSize = 16;

        public static ImageSource GetImageSource(string path)
        {
            return GetImageSource(path, DefaultSize);
        }

        public static ImageSource GetImageSource(string path, int size)
        {
            return GetImageSource(path, new RdIconSize(size, size), IconColor.None);
        }

        public static ImageSource GetImageSource(string path, RdIconSize size, IconColor iconColor)
        {
            var blank = BitmapSource.Create(size.Width, size.Height, 96, 96, PixelFormats.Bgra32, null, new byte[size.Width * size.Height * 4], size.Width * 4);
            blank.Freeze();
            return blank;
        }

        public static string GetImageSourceUri(string path, IconColor iconColor, IconExtension extension)
        {
            return "pack://application:,,,/ReuseDesign.Icons;component/Blank.png";
        }
    }
}
