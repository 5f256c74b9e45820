/*
 * Compares document images and chart shapes to decide whether they differ. CompareImage first
 * checks that two images sit at the same range. It then scales both images with ResizeImage and
 * scores them with CompareImages, which copies them to bitmaps for CompareBitmaps.
 * CompareShapesDocumentCollection pairs two shape collections by position and compares their
 * types, plus the main format settings of charts.
 */
using System.Linq;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.Spreadsheet.Charts;
using System.Drawing;
using SRL.Utils;
using System;

namespace Core.Extensions
{
    internal static class ImageExtensions
    {
        /// <summary>
        /// Returns true when the images differ, either by position or by pixel content. Returns
        /// false when they match or when either image is null.
        /// </summary>
        public static bool CompareImage(this DocumentImage img, DocumentImage auxImage)
        {
            bool compareImageResult = false;
            if (img != null && auxImage != null)
            {
                // The pixel check runs only when both images cover the same start and end
                // positions.
                if (img.Range.Start.ToInt() == auxImage.Range.Start.ToInt() && img.Range.End.ToInt() == auxImage.Range.End.ToInt())//If start and end range is the same
                {
                    Image imgImag = img.Image.NativeImage;
                    Image auxImgImg = auxImage.Image.NativeImage;
                    // Both images are scaled to 100x100 first, so the score is the percentage of
                    // matching pixels on a shared grid, whatever the original sizes.
                    double comparison = ResizeImage(imgImag, 100, 100).CompareImages(ResizeImage(auxImgImg, 100, 100));
                    // A match below 85% counts as different. For example, 8400 of 10000 equal
                    // pixels gives 84 and so true.
                    if (comparison < 85.00)
                    {
                        compareImageResult = true;
                    }
                }
                else
                {
                    // Images at different ranges are treated as different without comparing
                    // pixels.
                    compareImageResult = true;
                }
            }
            return compareImageResult;
        }


        public static double CompareImages(this Image image1, Image image2)
        {
            // Check if both images exist
            if (image1 == null || image2 == null)
            {
                // A missing image scores 0, which CompareImage reads as a difference.
                return 0;
            }


            // Copies are made as Bitmaps so that GetPixel can be used.
            Bitmap bitmap1 = new Bitmap(image1);
            Bitmap bitmap2 = new Bitmap(image2);

            return bitmap1.CompareBitmaps(bitmap2);
        }

        public static double CompareBitmaps(this Bitmap bitmap1, Bitmap bitmap2)
        {
            // Only the overlapping area is compared. For example, 100x80 against 90x100 checks
            // 90x80 = 7200 pixels.
            int sameWidth = Math.Min(bitmap1.Width, bitmap2.Width);
            int sameHeight = Math.Min(bitmap1.Height, bitmap2.Height);

            int samePixels = 0;

            for (int y = 0; y < sameHeight; y++)
            {
                for (int x = 0; x < sameWidth; x++)
                {
                    Color pixel1 = bitmap1.GetPixel(x, y);
                    Color pixel2 = bitmap2.GetPixel(x, y);

                    // Pixels must match exactly, alpha included; there is no colour tolerance.
                    if (pixel1 == pixel2)
                        samePixels++;
                }
            }

            int totalPixels = sameWidth * sameHeight;
            // For example, 6840 equal pixels of 7200 gives 95.0. A zero-sized overlap gives 0/0,
            // which is NaN in double arithmetic.
            return ((double)samePixels / totalPixels) * 100;
        }


        /// <summary>
        /// Stretches the image to exactly width x height on a new bitmap, so the aspect ratio is
        /// not kept.
        /// </summary>
        public static Image ResizeImage(this Image image, int width, int height)
        {
            Bitmap resizedImage = new Bitmap(width, height);

            using (Graphics graphics = Graphics.FromImage(resizedImage))
            {
                graphics.DrawImage(image, 0, 0, width, height);
            }

            return resizedImage;
        }

        /// <summary>
        /// It compares two collection of Shapes between these shapes
        /// </summary>
        /// <param name="requirementXMLShapecollection"> Shape from the requirement (XML)</param>
        /// <param name="sourceXMLShapecollection">Shapes from the actual requirement(doc)</param>
        /// <returns>True if it's necessary to insert the requirement image</returns>
        public static bool CompareShapesDocumentCollection(this ShapeCollection requirementXMLShapecollection, ShapeCollection sourceXMLShapecollection)
        {
            // Starts at "no insert needed" and becomes true at the first difference found.
            bool result = false;

            // A null collection or a different shape count means they differ, without looking at
            // the contents.
            if (requirementXMLShapecollection != null && sourceXMLShapecollection != null && requirementXMLShapecollection.Count == sourceXMLShapecollection.Count)//If the shape number is equal is needed to compare the shapes content
            {
                int index = 0;
                System.Collections.Generic.List<Shape> sourceXMLShapecollectionList = sourceXMLShapecollection.ToList();
                foreach (Shape requirementXMLShape in requirementXMLShapecollection)
                {
                    // Shapes are paired by position, so the same shapes in a different order count
                    // as different.
                    Shape sourceXMLShape = sourceXMLShapecollectionList[index];

                    if (requirementXMLShape.Type == sourceXMLShape.Type)//If both shapes have the same type
                    {
                        // Only charts are checked further; other shapes of the same type count as
                        // equal.
                        if (requirementXMLShape.Type == ShapeType.Chart)//if the shape type is a chart
                        {
                            ChartObject requirementXMLShapeAsChart = (ChartObject)requirementXMLShape.ChartFormat.Chart;

                            ChartObject sourceXMLShapeAsChart = (ChartObject)sourceXMLShape.ChartFormat.Chart;

                            if (requirementXMLShapeAsChart != null && sourceXMLShapeAsChart != null)
                            {
                                // Charts differ if the chart type, style, font name (by exact,
                                // culture-aware compare) or colour palette differs.
                                if (requirementXMLShapeAsChart.ChartType != sourceXMLShapeAsChart.ChartType ||
                                        requirementXMLShapeAsChart.Style != sourceXMLShapeAsChart.Style ||
                                        string.Compare(requirementXMLShapeAsChart.Font.Name, sourceXMLShapeAsChart.Font.Name) != 0 ||
                                        requirementXMLShapeAsChart.ColorPalette != sourceXMLShapeAsChart.ColorPalette)
                                {
                                    result = true;
                                    break;
                                }
                            }
                            else
                            {
                                // If either shape gives no chart object, the pair counts as
                                // different.
                                result = true;
                                break;
                            }
                        }
                        // The index advances only on the same-type path, because every other path
                        // leaves the loop.
                        index++;
                    }
                    else
                    {
                        result = true;
                        break;
                    }
                }
            }
            else
            {
                result = true;
            }
            
            return result;
        }
    }
}
