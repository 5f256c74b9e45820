using System.Windows.Forms;
using System.Windows.Media;

namespace Core.GUI.Extensions
{
    /// <summary>
    /// This is an extension method for the brush (or Brushes). The main use of this method is to
    /// brighten a brush.
    /// </summary>
    public static class ColorExtension
    {
        /// <summary>This method can changes the color brightness of the input brush</summary>
        /// <param name="color">The brush which need to be converted.</param>
        /// <param name="correctionFactor">The correction factor; it is not applied to the result.</param>
        /// <returns>Return a lightened SolidColorBrush.</returns>
        public static Brush ChangeColorBrightness(this Brush color, float correctionFactor)
        {
            SolidColorBrush ret = null;

            if (color != null)
            {
                // Only SolidColorBrush is supported; any other brush type throws
                // InvalidCastException here.
                System.Drawing.Color drawingColor = System.Drawing.Color.FromArgb(((SolidColorBrush)color).Color.A, ((SolidColorBrush)color).Color.R, ((SolidColorBrush)color).Color.G, ((SolidColorBrush)color).Color.B);
                // ControlPaint.Light comes from Windows Forms, so the color is converted to
                // System.Drawing and back.
                drawingColor = ControlPaint.Light(drawingColor);

                ret = new SolidColorBrush(Color.FromArgb(drawingColor.A, drawingColor.R, drawingColor.G, drawingColor.B));
            }
            return ret;
        }
    }
}
