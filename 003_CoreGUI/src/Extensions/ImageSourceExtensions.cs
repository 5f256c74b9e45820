/*
 * Draws an image, stretched into a margin-inset rectangle, onto a new 96 DPI bitmap of the given
 * pixel size; a null source or a negative size returns null.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Core.GUI.Extensions
{
  public static class ImageSourceExtensions
  {
    public static ImageSource Resize(this ImageSource source, int width, int height, int margin = 0)
    {
      ImageSource bitmapSource = null;
      if (source != null && width >= 0 && height >= 0)
      {
        // The drawing area shrinks by the margin on every side: 100 by 50 with margin 5 gives a 90
        // by 40 rectangle at 5,5. The aspect ratio is not kept.
        Rect rect = new Rect(margin, margin, width - margin * 2, height - margin * 2);

        // Here the image is actually drawn
        DrawingGroup group = new DrawingGroup();
        RenderOptions.SetBitmapScalingMode(group, BitmapScalingMode.HighQuality);
        group.Children.Add(new ImageDrawing(source, rect));

        DrawingVisual drawingVisual = new DrawingVisual();
        using (DrawingContext drawingContext = drawingVisual.RenderOpen())
          drawingContext.DrawDrawing(group);

        RenderTargetBitmap resizedImage = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Default);
        resizedImage.Render(drawingVisual);
        bitmapSource = BitmapFrame.Create(resizedImage);
      }
      return bitmapSource;
    }
  }
}
