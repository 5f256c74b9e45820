/*
 * Value converter that re-encodes a bound bitmap into the pixel format given as the converter
 * parameter, and on the way back unwraps such a bitmap to its source. Convert returns null for
 * null input and for image sources that are not bitmaps. A missing or non-PixelFormat parameter
 * passes the bitmap through unchanged.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SRL.Utils;

namespace Core.GUI.Converters
{
    public class ImageSourceToFormatConvertedBitmapConverter : System.Windows.Data.IValueConverter
    {
        static public readonly ImageSourceToFormatConvertedBitmapConverter Instance = Singleton<ImageSourceToFormatConvertedBitmapConverter>.Instance;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ImageSource _value = null;

            if (value != null)
            {
                if (value is BitmapSource)
                {
                    if (parameter != null && parameter is PixelFormat)
                    {
                        try
                        {
                            // Uses no palette and an alpha threshold of 0; if the conversion
                            // throws, the original bitmap is returned instead.
                            _value = new FormatConvertedBitmap(value as BitmapSource, (PixelFormat)parameter, null, 0);
                        }
                        catch (Exception)
                        {
                            _value = value as BitmapSource;
                        }
                    }
                    else
                    {
                        _value = value as ImageSource;
                    }
                }
            }

            return _value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ImageSource _value = null;

            if (value != null)
            {
                if (value is FormatConvertedBitmap)
                {
                    // Gives back the bitmap that was converted, so a round trip yields the
                    // original source; other image sources pass through and anything else becomes
                    // null.
                    _value = (value as FormatConvertedBitmap).Source;
                }
                else if (value is ImageSource)
                {
                    _value = value as ImageSource;
                }
            }

            return _value;
        }
    }    
}
