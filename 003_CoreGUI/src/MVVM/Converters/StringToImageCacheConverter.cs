using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Linq;

namespace Core.GUI.MVVM.Converters
{
    /// <summary>
    /// Turns a pack resource path into a cached image. Only converts when the target type is
    /// ImageSource.
    /// </summary>
    public class StringToImageCacheConverter : IValueConverter
    {
        #region Constants
        private const string PackApplication = "pack://application:,,,/";
        private const string Component = "component";
        private const char DotComma = ';';
        #endregion
        #region Implementation of IValueConverter

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value produced by the binding source.</param><param name="targetType">The type of the binding target property.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ImageSource ret = null;
            if (value is string && targetType == typeof(ImageSource))
            {
                // Strips the pack prefix and the word component, then splits on ';' and uses the
                // first and last pieces as the image cache keys.
                var arrData = value.ToString().Replace(PackApplication, string.Empty).Replace(Component, string.Empty).Split(DotComma);
                // Passed by ref, so ImageCache may replace this placeholder with a cached image.
                var img = new BitmapImage();
                ImageCache.GetInstance().GetImage(arrData.First(), arrData.Last(), ref img);
                ret = img;
            }
            return ret;
        }

        /// <summary>
        /// Converting back is not supported.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param><param name="targetType">The type to convert to.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
        public static readonly StringToImageCacheConverter Instance = Singleton<StringToImageCacheConverter>.Instance;
    }
}
