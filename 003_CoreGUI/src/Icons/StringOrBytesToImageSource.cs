using Core.GUI.Resources;
using ReuseDesign.Icons;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Text;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Core.GUI.Icons;
using Core.Logging;
using global::Core.GUI.Extensions;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using SRL.Utils; 

namespace Core.GUI.Icons
{
    /// <summary>
    /// This converter can convert an input value with type string or a byte array into an image source.
    /// Currently, it supports convert a path string to an image source of the given path. And it supports 
    /// convert a byte array to an image source of the given byte array.
    /// </summary>
    public class StringOrBytesToImageSource : MarkupExtension, IValueConverter
    {
        private const string SvgExtension = ".svg";
        public static readonly StringOrBytesToImageSource Instance = Singleton<StringOrBytesToImageSource>.Instance;
        /// <summary>
        /// Cache keyed by the input string, then by size. A call without a size is stored under
        /// int.MinValue. Entries are only ever added, never removed, so each image stays cached for
        /// the life of the process.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<int?, ImageSource>> ImageCacheByString = new Dictionary<string, Dictionary<int?, ImageSource>>();

        public string ImageString { get; set; }

        public byte[] ImageBytes { get; set; }

        /// <summary>
        /// Fallback used by Convert when no string parameter is given. Derived converters can
        /// override it to show a different placeholder.
        /// </summary>
        protected virtual string GetDefaultImageUri()
        {
            return RdImageSource.GetImageSourceUri(@"Engineering/Artifact", default(IconColor), default(IconExtension));
        }

        /// <summary>This method converts an input value with type string or a byte array into an image source.</summary>
        /// <param name="value">An object that indicates an object with type string or byte array.</param>
        /// <param name="targetType">An object with System.Type type that indicate the target type.</param>
        /// <param name="parameter">An optional object that can pass to the converter.</param>
        /// <param name="culture">An object that used for localization.</param>
        /// <returns>The image source or ignore the conversion according to the target type.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object targetValue = null;
            // A null value gives null without using the fallback. The fallback only replaces a
            // blank string.
            if (value != null)
            {
                // A non-blank string parameter overrides the default, so each binding can pick its
                // own placeholder.
                string defaultImageUri = parameter is string current && !string.IsNullOrWhiteSpace(current) ? current : GetDefaultImageUri();
                targetValue = GetImageFromStringOrByteArray(value, defaultImageUri);
            }
            return targetValue;
        }

        /// <summary>This method does not really implemented.</summary>
        /// <param name="value">The value would pass to this method.</param>
        /// <param name="targetType">An object with Type type.</param>
        /// <param name="parameter">An optional object that can pass to the converter.</param>
        /// <param name="culture">An object that used for localization.</param>
        /// <returns>Return the same value without do anything because of not implemented this method.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {

            ImageSource targetValue = null;

            // ImageString takes precedence over ImageBytes. No default image is used here, so if
            // neither is set the markup gets null.
            if (!string.IsNullOrWhiteSpace(this.ImageString))
            {
                targetValue = GetImageFromStringOrByteArray(this.ImageString);
            }
            else if (this.ImageBytes?.Length > 0)
            {
                targetValue = GetImageFromStringOrByteArray(this.ImageBytes);
            }
            return targetValue;
        }

        /// <summary>
        /// Accepts a string or a byte array; any other type yields null. Failures are logged and
        /// give null instead of propagating.
        /// </summary>
        public static ImageSource GetImageFromStringOrByteArray(object value, string defaultUri = null)
        {
            ImageSource result = null;
            if (value == null && !string.IsNullOrWhiteSpace(defaultUri))
            {
                value = defaultUri;
            }

            if (value != null)
            {
                try
                {
                    string valueAsString = value as string;
                    if (valueAsString != null)
                    {
                        if (string.IsNullOrWhiteSpace(valueAsString) && !string.IsNullOrWhiteSpace(defaultUri))
                        {
                            valueAsString = defaultUri;
                        }
                        if (!string.IsNullOrWhiteSpace(valueAsString))
                        {
                            result = GetImage(valueAsString);
                        }
                    }
                    else
                    {
                        byte[] valueAsBA = value as byte[];
                        if (valueAsBA?.Length > 0)
                        {
                            // The bytes are read as UTF-16 text first. If that text is a pack URI
                            // it is loaded as one. Otherwise the raw bytes are re-encoded as
                            // Base64 so GetImage can decode them as image data.
                            string valueAsString_ByteDecoded = Encoding.Unicode.GetString(valueAsBA);
                            if (valueAsString_ByteDecoded != null && !string.IsNullOrWhiteSpace(valueAsString_ByteDecoded) && valueAsString_ByteDecoded.StartsWith(PackUriHelper.UriSchemePack))
                            {
                                result = GetImage(valueAsString_ByteDecoded);
                            }
                            else
                                result = GetImage(System.Convert.ToBase64String(valueAsBA));
                        }
                    }
                }
                catch (Exception exception)
                {
                    result = null;
                    global::Core.Logging.CoreLog.GetInstance().WriteException(exception);
                }
            }

            return result;
        }

        /// <summary>
        /// Resolves a pack URI, a one-slash resource path such as "Engineering/Artifact", or Base64
        /// image data, tried in that order, and caches the result.
        /// </summary>
        internal static ImageSource GetImage(string valueAsString, int? size = null, IconColor iconColor = default(IconColor), string optionalIconSource = null)
        {
            ImageSource result = null;

            if (!string.IsNullOrWhiteSpace(valueAsString))
            {
                // Only when the caller supplied a size is the sized icon lookup below tried.
                bool sizeWasGiven = true;
                if (!size.HasValue)
                {
                    sizeWasGiven = false;
                    size = int.MinValue;
                }
                // The cache is read under the same lock that writes it, because a Dictionary read
                // beside a write can fail or loop.
                lock (ImageCacheByString)
                {
                    //If cache not ok
                    if ((!ImageCacheByString.TryGetValue(valueAsString, out var sizeCache)) || (!sizeCache.TryGetValue(size, out result)))
                    {
                        //Try to validte cache a second time (for threadsafe writing)
                        if ((!ImageCacheByString.TryGetValue(valueAsString, out sizeCache)) || (!sizeCache.TryGetValue(size, out result)))
                        {
                            //Pack uri schema string image
                            if (valueAsString.StartsWith(PackUriHelper.UriSchemePack))
                            {
                                Uri.TryCreate(valueAsString, UriKind.RelativeOrAbsolute, out var sourceUri);
                                if (sourceUri.AbsoluteUri.EndsWith(SvgExtension))
                                {
                                    try
                                    {
                                        result = WpfSvgRenderer.CreateImageSource(sourceUri);
                                    }
                                    catch (Exception exception)
                                    {
                                        global::Core.Logging.CoreLog.GetInstance().WriteException(exception);
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        BitmapImage newResult = new BitmapImage();
                                        newResult.BeginInit();
                                        // OnLoad decodes the whole image in EndInit. The resource
                                        // is not held open, and load errors surface here rather
                                        // than at first render.
                                        newResult.CacheOption = BitmapCacheOption.OnLoad;
                                        newResult.UriSource = sourceUri;
                                        newResult.EndInit();
                                        result = newResult;
                                    }
                                    catch (NotSupportedException notSupportedException)
                                    {
                                        try
                                        {
                                            // A decoder that does not support the format throws
                                            // NotSupportedException, so the URI is then tried as
                                            // SVG.
                                            result = WpfSvgRenderer.CreateImageSource(sourceUri);
                                        }
                                        catch (Exception svgException)
                                        {
                                            result = null;
                                            global::Core.Logging.CoreLog.GetInstance().WriteException(svgException);
                                            // Failed loads are cached as null so the same URI is
                                            // not retried. Later lookups find the entry and return
                                            // null.
                                            AppendImageToCache(ref sizeCache, valueAsString, ref size, result);
                                        }
                                    }
                                    catch (FileNotFoundException fileNotFoundException)
                                    {
                                        result = null;
                                        global::Core.Logging.CoreLog.GetInstance().WriteException(fileNotFoundException);
                                        AppendImageToCache(ref sizeCache, valueAsString, ref size, result);
                                    }
                                    catch (IOException iOException)
                                    {
                                        result = null;
                                        global::Core.Logging.CoreLog.GetInstance().WriteException(iOException);
                                        AppendImageToCache(ref sizeCache, valueAsString, ref size, result);
                                    }
                                }
                            }
                            //Uri path of Resource dictionary
                            else if (valueAsString.Contains("/") && valueAsString.Split(new char[] { '/' })?.Length == 2)
                            {
                                // Only tried when the caller supplied a size. Otherwise, or when
                                // that lookup fails, SVG is preferred and a 24-pixel icon is the
                                // last resort.
                                if ((size.HasValue) && (sizeWasGiven))
                                {
                                    result = BaseResources.GetIcon_Calculated(valueAsString, size.Value, iconColor, optionalIconSource);
                                }
                                if (result == null)
                                {
                                    result = BaseResources.GetSVG_Calculated(valueAsString, iconColor, optionalIconSource);
                                    if (result == null)
                                    {
                                        result = BaseResources.GetIcon_Calculated(valueAsString, 24, iconColor, optionalIconSource);
                                    }
                                }
                            }
                            //Checkl for base64 encoded string
                            if (result == null && !valueAsString.StartsWith(PackUriHelper.UriSchemePack))
                            {
                                result = valueAsString.ToBitmapImage();
                            }
                            //Image decoded successfully. Add to cachce if not exists
                            if (result != null)
                            {
                                // Frozen images can be shared across threads, which the static
                                // cache needs.
                                if (result.CanFreeze)
                                    result.Freeze();
                                AppendImageToCache(ref sizeCache, valueAsString, ref size, result);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Creates and registers the size map the first time a key is seen. Must be called while
        /// holding the cache lock.
        /// </summary>
        private static void AppendImageToCache(ref Dictionary<int?, ImageSource> sizeCache, string key, ref int? size, ImageSource value)
        {
            if (sizeCache == null)
            {
                sizeCache = new Dictionary<int?, ImageSource>();
                ImageCacheByString.Add(key, sizeCache);
            }
            if (!size.HasValue)
            {
                size = int.MinValue;
            }
            sizeCache.Add(size.Value, value);
        }

    }
}
