/*
 * Turns base64 text into decoded bytes, a stream, a WPF BitmapImage or a System.Drawing Bitmap.
 * ToStream decodes the text into a rewound MemoryStream, and the other three methods pass that
 * stream to the matching StreamExtensions method. Each method catches its own exceptions, logs
 * them through CoreLog and returns null. Callers therefore get null, not an exception, for null,
 * blank, non-base64 or undecodable input.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime;
using System.Security.Cryptography;
using System.Windows.Media.Imaging;
using Core.Logging;
using Core.NewtonsoftSerialization;

namespace Core.GUI.Extensions
{
    public static class Base64StringExtensions
    {
        public static BitmapImage ToBitmapImage(this string base64String)
        {
            BitmapImage bitmap = null;

            try
            {
                using (Stream ms = base64String?.ToStream())
                {
                    // StreamExtensions.ToBitmapImage loads with BitmapCacheOption.OnLoad, so the
                    // pixels are read during EndInit, before the using block disposes the stream.
                    bitmap = ms == null ? null : StreamExtensions.ToBitmapImage(ms);
                }
            }
            catch (Exception exception)
            {
                CoreLog.GetInstance().WriteException(exception);
                bitmap = null;
            }

            return bitmap;
        }

        public static Bitmap ToBitmap(this string base64String)
        {
            Bitmap bitmap = null;

            try
            {
                using (Stream ms = base64String?.ToStream())
                {
                    bitmap = ms == null ? null : StreamExtensions.ToBitmap(ms);
                }
            }
            catch (Exception exception)
            {
                CoreLog.GetInstance().WriteException(exception);
                bitmap = null;
            }

            return bitmap;
        }

        public static Stream ToStream(this string base64String)
        {
            Stream result = null;

            try
            {
                // Reset the large object heap fragmentation management
                GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
                // Sets the large object heap to compact once, then forces a full blocking
                // collection at once, on every call, so that compaction runs here, ahead of the
                // new buffers.
                GC.Collect();

                // Blank text, or text the IsBase64String check rejects, leaves result null without
                // throwing.
                if (!string.IsNullOrWhiteSpace(base64String) && base64String.Length > 0 && JsonSerializerSettingsWithListCompatibility.IsBase64String(base64String))
                {
                    // Note, that you can not close or dispose an output stream because it is impossible to open it again - Therefore no Using({})
                    result = new MemoryStream();
                    using (MemoryStream outputStream = new MemoryStream())
                    {
                        StreamWriter sw = new StreamWriter(outputStream);
                        sw.Write(base64String);
                        // Flush pushes the buffered characters into outputStream; without it the
                        // decoder would find no bytes to read.
                        sw.Flush();
                        CryptoStream cs = new CryptoStream(outputStream, new FromBase64Transform(), CryptoStreamMode.Read);
                        // The CryptoStream reads lazily, so rewinding here, after writing, is
                        // still in time; without the rewind it would start at the end and yield
                        // nothing.
                        outputStream.Seek(0, SeekOrigin.Begin);
                        // Each 4 base64 characters decode to 3 bytes, or fewer with '=' padding: 8
                        // characters ending in one '=' give 5 bytes.
                        cs.CopyTo(result);
                        result.Seek(0, SeekOrigin.Begin);
                    }
                }
            }
            catch (Exception exception)
            {
                CoreLog.GetInstance().WriteException(exception);
                result = null;
            }

            return result;
        }

        public static byte[] ToByteArray(this string base64String)
        {
            byte[] byteArray = null;

            try
            {
                if (!string.IsNullOrWhiteSpace(base64String))
                {
                    using (Stream ms = base64String?.ToStream())
                    {
                        byteArray = ms == null ? null : StreamExtensions.ToByteArray(ms);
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

    }
}
