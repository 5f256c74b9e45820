/*
 * The test checks that ResizeImage produces the requested size and that CompareImages returns the
 * percentage of matching pixels, comparing images of equal or different sizes.
 */
using System.Drawing;
using Core.Extensions;
using Xunit;

namespace Core.Tests
{
    public class ImageExtensionsTests
    {
        [Fact]
        public void CompareImages_GivesTheShareOfEqualPixelsAfterResizing()
        {
            using (var white = new Bitmap(40, 40))
            using (var halfBlack = new Bitmap(40, 40))
            {
                using (Graphics graphics = Graphics.FromImage(white))
                {
                    graphics.Clear(Color.White);
                }
                using (Graphics graphics = Graphics.FromImage(halfBlack))
                {
                    graphics.Clear(Color.White);
                    graphics.FillRectangle(Brushes.Black, 0, 0, 20, 40);
                }

                Image resized = white.ResizeImage(10, 10);

                Assert.Equal(new Size(10, 10), resized.Size);
                // Two resized copies of the same white image match fully, which gives 100.
                Assert.Equal(100d, resized.CompareImages(white.ResizeImage(10, 10)));
                // Black fills 20 of the 40 columns, so half of the pixels match and the result is
                // 50.
                Assert.Equal(50d, white.CompareImages(halfBlack));
            }
        }
    }
}
