/*
 * Converts a stream into base64 text, a byte array, a frozen WPF BitmapImage or a System.Drawing
 * Bitmap, and does the last step of the Base64StringExtensions conversions. Each method logs any
 * exception through CoreLog and returns null instead of throwing. The base64 and byte methods
 * rewind the stream first and return null for a null or empty stream.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime;
using System.Windows.Media.Imaging;
using Core.Logging;
using SRL.Utils;

namespace Core.GUI.Extensions
{ 
    /// <summary>
    /// Summary description for StreamExtensions
    /// </summary>
    public static class StreamExtensions
    {
        /// <summary>
        /// A Stream storing binary content will be converted to base64-string (UTF-8).
        /// Though the format of image generic.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static string ToBase64String(this Stream stream)
        {
            string result = null;

            try
            {
                // Reset the large object heap fragmentation management
                GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
                // Same compact-once setting and forced full collection as
                // Base64StringExtensions.ToStream.
                GC.Collect();

                if (stream != null && stream.Length > 0)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    // ToBase64Transform turns every 3 bytes into 4 ASCII characters and pads the
                    // last group with '=': 5 bytes give 8 characters.
                    result = new StreamReader(new System.Security.Cryptography.CryptoStream(stream, new System.Security.Cryptography.ToBase64Transform(), System.Security.Cryptography.CryptoStreamMode.Read)).ReadToEnd();
                }
            }
            catch (Exception exception)
            {
                CoreLog.GetInstance().WriteException(exception);
                result = null;
            }

            return result;
        }

        public static byte[] ToByteArray(this Stream stream)
        {
            byte[] byteArray = null;

            try
            {
                // Length and Seek throw NotSupportedException on a non-seekable stream; the
                // exception is logged and null is returned.
                if (stream != null && stream.Length > 0)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    if (TypeExtensions.CanCastObjectToType(stream, typeof(MemoryStream), false))
                    {
                        // MemoryStream.ToArray copies the whole content regardless of Position.
                        byteArray = (stream as MemoryStream)?.ToArray();
                    }
                    else
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // Any other stream is copied from its rewound start into a temporary
                            // buffer.
                            stream.CopyTo(ms);
                            byteArray = ms.ToArray();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                CoreLog.GetInstance().WriteException(exception);
                byteArray = null;
            }

            return byteArray;
        }

        public static BitmapImage ToBitmapImage(this Stream stream)
        {
            BitmapImage result;

            try
            {
                result = new BitmapImage();
                result.BeginInit();
                result.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                // OnLoad reads all image data during EndInit, so the stream may be closed
                // afterwards; a null stream makes EndInit throw, which gives null.
                result.CacheOption = BitmapCacheOption.OnLoad;
                result.StreamSource = stream;
                result.EndInit();
                // Freezing makes the image read-only and usable from threads other than the one
                // that created it.
                if (result.CanFreeze)
                    result.Freeze();
            }
            catch (Exception exception)
            {
                CoreLog.GetInstance().WriteException(exception);
                result = null;
            }

            return result;
        }

        public static Bitmap ToBitmap(this Stream stream)
        {
            Bitmap result = null;

            try
            {
                if (stream != null)
                {
                    // A stream that holds no readable image makes the constructor throw
                    // ArgumentException, which is logged and yields null.
                    result = new Bitmap(stream);
                }
            }
            catch (Exception exception)
            {
                CoreLog.GetInstance().WriteException(exception);
                result = null;
            }

            return result;
        }
    }

}
