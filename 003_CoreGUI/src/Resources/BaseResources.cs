/*
 * Turns icon paths or inline icon sources into WPF ImageSource objects. GetIcon and GetSVG hand
 * the first non-blank source to StringOrBytesToImageSource. The _Calculated variants try
 * RdImageSource first and fall back to a second loader for optionalIconSource. A static
 * constructor runs once before any member is used.
 */
using Core.GUI.Icons;
using Core.Logging;
using ReuseDesign.Icons;
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Core.GUI.Resources
{
    /// <summary>
    /// Base resources.
    /// </summary>
    public static class BaseResources
    {
        static BaseResources()
        {
            _ = System.IO.Packaging.PackUriHelper.Create(new System.Uri("reliable://0"));
            _ = new System.Windows.FrameworkElement();
        }

        /// <summary>
        /// Blank means null, empty or whitespace. With path null and optionalIconSource "x", this
        /// calls GetImage("x", size, iconColor, "x"); if both are blank it returns null without
        /// loading anything.
        /// </summary>
        public static ImageSource GetIcon(string path, int size, IconColor iconColor, string optionalIconSource = null)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                if (!string.IsNullOrWhiteSpace(optionalIconSource))
                    path = optionalIconSource;
                else
                    return null;
            }

            return StringOrBytesToImageSource.GetImage(path, size, iconColor, optionalIconSource);
        }

        /// <summary>
        /// Size 24 requests RdIconSize(24, 24). When that returns null or path is blank, IconSizer
        /// loads optionalIconSource at the same size but without iconColor; if there is no
        /// optionalIconSource either, the result is null.
        /// </summary>
        public static ImageSource GetIcon_Calculated(string path, int size, IconColor iconColor, string optionalIconSource = null)
        {
            ImageSource result;
            if (!string.IsNullOrWhiteSpace(path))
            {
                result = RdImageSource.GetImageSource(path, new RdIconSize(size, size), iconColor);
                if (result == null)
                {
                    if (!string.IsNullOrWhiteSpace(optionalIconSource))
                        return IconSizer.GetIcon(optionalIconSource, size);
                    else
                        return null;
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(optionalIconSource))
                    return IconSizer.GetIcon(optionalIconSource, size);
                else
                    result = null;
            }

            return result;
        }

        /// <summary>
        /// Same fallback as GetIcon, but a null size leaves the dimensions to the loader.
        /// </summary>
        public static ImageSource GetSVG(string path, IconColor iconColor = IconColor.None, string optionalIconSource = null)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                if (!string.IsNullOrWhiteSpace(optionalIconSource))
                    path = optionalIconSource;
                else
                    return null;
            }

            return StringOrBytesToImageSource.GetImage(path, null, iconColor, optionalIconSource);
        }

        /// <summary>
        /// The RdImageSource call asks for 32 by 32 whatever the input. The fallback parses
        /// optionalIconSource as SVG text through the shared SVG2Imagesource instance, without
        /// iconColor.
        /// </summary>
        public static ImageSource GetSVG_Calculated(string path, IconColor iconColor = IconColor.None, string optionalIconSource = null)
        {
            ImageSource result;
            if (!string.IsNullOrWhiteSpace(path))
            {
                result = RdImageSource.GetImageSource(path, new RdIconSize(32, 32), iconColor);
                if (result == null)
                {
                    if (!string.IsNullOrWhiteSpace(optionalIconSource))
                        return SVG2Imagesource.Instance.GetImageSourceFromString(optionalIconSource);
                    else
                        return null;
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(optionalIconSource))
                    return SVG2Imagesource.Instance.GetImageSourceFromString(optionalIconSource);
                else
                    result = null;
            }

            return result;
        }

        /// <summary>
        /// Sets the name first, then reads the current exe icon and stores it back.
        /// </summary>
        public static void SetDefaultAppInfo(string appName)
        {
            Core.Utils.AppNameUtils.SetCurrentAppName(appName);
            AppIconUtils.SetCurrentExeIcon(AppIconUtils.GetCurrentExeIcon());
        }

        /// <summary>
        /// Writes a one-frame PNG into a new MemoryStream that the caller must dispose. Null input,
        /// or any exception (which is logged), returns null instead.
        /// </summary>
        private static Stream ToStream(this BitmapSource bitmapSource)
        {
            Stream strem = null;
            try
            {
                if (bitmapSource != null)
                {
                    var encoder = new PngBitmapEncoder();
                    if (encoder != null)
                    {
                        encoder.Frames.Add(BitmapFrame.Create(bitmapSource));
                        strem = new MemoryStream();
                        encoder.Save(strem);
                        // Move the stream position back to the start
                        strem.Seek(0, SeekOrigin.Begin);
                    }
                }
            }
            catch (System.Exception ex)
            {
                CoreLog.GetInstance().WriteException(ex);
                strem = null;
            }

            return strem;
        }
    }
}
