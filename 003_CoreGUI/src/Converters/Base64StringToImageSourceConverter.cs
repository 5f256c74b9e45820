/*
 * Turns raw bytes or a Base64 string into a BitmapImage, and turns a BitmapImage back into a
 * Base64 string. Convert fully decodes the image while its MemoryStream is open, then disposes the
 * stream. ConvertBack reads the bytes again from the image's StreamSource, taking a fast path when
 * it is a MemoryStream.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Core.GUI.Converters
{
   public class Base64StringToImageSourceConverter : IValueConverter
   {
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         if (value == null)
            return null;

         byte[] bytes = null;

         if (value is byte[] byteArray)
         {
            bytes = byteArray;
         }
         else if (value is string s && !string.IsNullOrWhiteSpace(s))
         {
            // FromBase64String throws FormatException on malformed input, and nothing here catches
            // it.
            bytes = System.Convert.FromBase64String(s);
         }

         // Reached with null for whitespace-only strings and for any type other than byte[] or
         // string.
         if (bytes == null)
            return null;

         using (var memory = new MemoryStream(bytes))
         {
            var image = new BitmapImage();

            image.BeginInit();
            image.StreamSource = memory;
            // OnLoad makes EndInit read all the pixels at once; without it the image would later
            // try to read from the stream the using block has closed.
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.EndInit();

            return image;
         }
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         if (value == null)
            return null;

         // StreamSource is the stream from Convert and is already disposed by then; a
         // MemoryStream still gives its bytes through ToArray after it is disposed.
         if (value is BitmapImage bmp)
         {
            var stream = bmp.StreamSource;
            if (stream == null)
               return null;

            if (stream is MemoryStream source)
               return System.Convert.ToBase64String(source.ToArray());

            // Rewinds other seekable streams so CopyTo starts at the first byte rather than
            // wherever earlier reads stopped.
            if (stream.CanSeek)
               stream.Position = 0;

            using (var memory = new MemoryStream())
            {
               stream.CopyTo(memory);

               return System.Convert.ToBase64String(memory.ToArray());
            }
         }

         return null;
      }
   }
}
