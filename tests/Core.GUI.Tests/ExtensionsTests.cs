/*
 * Tests the GUI extensions that turn streams, Base64 text, byte arrays and bitmaps into one
 * another, and ChunkBy's splitting of a sequence into fixed-size chunks.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Core.GUI.Extensions;
using Xunit;

namespace Core.GUI.Tests
{
    public class ExtensionsTests
    {
        [Fact]
        public void Base64AndStream_ConvertBytesAndBitmapsBothWays()
        {
            byte[] bytes = Enumerable.Range(1, 10).Select(i => (byte)i).ToArray();
            string base64 = new MemoryStream(bytes).ToBase64String();
            Assert.Equal(Convert.ToBase64String(bytes), base64);
            Assert.Equal(bytes, base64.ToByteArray());
            // Text that is not Base64 gives null instead of throwing.
            Assert.Null("not base64!".ToStream());

            using (var image = new Bitmap(3, 2))
            using (var png = new MemoryStream())
            {
                image.Save(png, ImageFormat.Png);
                // Save leaves png positioned at its end, so this size check passes only if
                // ToBase64String still takes every byte of the stream.
                using (Bitmap decoded = png.ToBase64String().ToBitmap())
                {
                    Assert.Equal(new Size(3, 2), decoded.Size);
                }
            }
        }

        [Fact]
        public void ChunkBy_SplitsInOrderWithAShorterLastChunk()
        {
            var chunks = Enumerable.Range(1, 5).ChunkBy(2).Select(c => c.ToArray()).ToArray();

            // Five items in chunks of two leave a last chunk holding the single remainder.
            Assert.Equal(new[] { new[] { 1, 2 }, new[] { 3, 4 }, new[] { 5 } }, chunks);
        }
    }
}
