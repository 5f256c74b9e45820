/*
 * Picks an icon for a file path in WPF bindings, based on the path's extension and an optional
 * ImageSourceModifier. Convert checks the binding inputs, and the public static
 * GetImageSourceFromPath does the mapping, so it can be called from code with a size other than
 * 16. The folder icon is the fallback for a null, blank or non-string value. It is also used for a
 * path that File.Exists rejects, which includes directories and missing files, and for a file with
 * no extension. The conversion is one-way.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media;
using Core.GUI.Icons;
using ReuseDesign.Icons;

namespace Core.GUI.Converters
{
    public class PathToIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The folder icon is loaded before the value is inspected, so every early exit returns
            // it.
            var imageSource = RdImageSource.GetImageSource("Folder/Folder");
            if (value != null)
            {
                var path = value as String;
                if (path != null && !String.IsNullOrWhiteSpace(path))
                {
                    ImageSourceModifier modifier;
                    // An ImageSourceModifier can be passed as the binding parameter. Anything else
                    // means Normal.
                    if (parameter != null && parameter is ImageSourceModifier)
                    {
                        modifier = (ImageSourceModifier)parameter;
                    }
                    else
                    {
                        modifier = ImageSourceModifier.Normal;
                    }
                    // Convert never passes a size, so binding results always use the default size
                    // of 16.
                    imageSource = GetImageSourceFromPath(path, modifier);
                }
            }

            return imageSource;
        }

        /// <summary>
        /// Matches extensions without regard to case; for example "Report.XLSX" with Neutral and
        /// size 16 gives Office/Excel365 with an RdIconSize of 16 by 16. Path.GetExtension keeps
        /// only the last suffix, so "a.tar.gz" is treated as ".gz" and falls through to
        /// Files/OtherFile.
        /// </summary>
        public static ImageSource GetImageSourceFromPath(String path, ImageSourceModifier imageSourceModifier, int size = 16)
        {
            ImageSource imageSource = RdImageSource.GetImageSource("Folder/Folder");
            if (File.Exists(path))
            {
                var extension = Path.GetExtension(path);
                if (!String.IsNullOrWhiteSpace(extension))
                {
                    if (String.Compare(extension, ".xls", true) == 0 || String.Compare(extension, ".xlsx", true) == 0 || String.Compare(extension, ".xlsm", true) == 0)
                    {
                        // Excel is the only case where Disabled matters. Only the Neutral case
                        // passes the size, so the Disabled and default Excel icons, like the
                        // folder fallback, ignore the size argument.
                        switch (imageSourceModifier)
                        {
                            case ImageSourceModifier.Neutral:
                                {
                                    imageSource = RdImageSource.GetImageSource("Office/Excel365", new RdIconSize(size, size), IconColor.Color);
                                    break;
                                }
                            case ImageSourceModifier.Disabled:
                                {
                                    imageSource = RdImageSource.GetImageSource("Office/Excel365GreyDisable");
                                    break;
                                }
                            default:
                                {
                                    imageSource = RdImageSource.GetImageSource("Office/Excel365");
                                    break;
                                }
                        }
                    }
                    else if (String.Compare(extension, ".xml", true) == 0)
                    {
                        // For XML and Reqtify files, Neutral requests the colored variant at size
                        // by size, and every other modifier uses the plain size overload.
                        if (imageSourceModifier == ImageSourceModifier.Neutral)
                        {
                            imageSource = RdImageSource.GetImageSource("Files/XMLFile", new RdIconSize(size, size), IconColor.Color);
                        }
                        else
                        {
                            imageSource = RdImageSource.GetImageSource("Files/XMLFile", size);
                        }
                    }
                    else if (String.Compare(extension, ".rqtf", true) == 0)
                    {
                        if (imageSourceModifier == ImageSourceModifier.Neutral)
                        {
                            imageSource = RdImageSource.GetImageSource("Connections/Reqtify", new RdIconSize(size, size), IconColor.Color);
                        }
                        else
                        {
                            imageSource = RdImageSource.GetImageSource("Connections/Reqtify", size);
                        }
                    }
                    else if (String.Compare(extension, ".wav", true) == 0 || String.Compare(extension, ".aac", true) == 0 || String.Compare(extension, ".wma", true) == 0 ||
                            String.Compare(extension, ".wmv", true) == 0 || String.Compare(extension, ".avi", true) == 0 || String.Compare(extension, ".mpg", true) == 0 ||
                            String.Compare(extension, ".mpeg", true) == 0 || String.Compare(extension, ".mp4", true) == 0)
                    {
                        // Audio and video extensions share one icon, and the modifier is ignored
                        // from this branch down.
                        imageSource = RdImageSource.GetImageSource("Engineering/ImageMovie", size);
                    }
                    else if (String.Compare(extension, ".doc", true) == 0 || String.Compare(extension, ".docx", true) == 0)
                    {
                        imageSource = RdImageSource.GetImageSource("Office/Word365", size);
                    }
                    else if (String.Compare(extension, ".ppt", true) == 0 || String.Compare(extension, ".pptx", true) == 0)
                    {
                        imageSource = RdImageSource.GetImageSource("Office/PowerPoint", size);
                    }
                    else if (String.Compare(extension, ".vsd", true) == 0 || String.Compare(extension, ".vsdx", true) == 0)
                    {
                        imageSource = RdImageSource.GetImageSource("Office/Visio", size);
                    }
                    else if (String.Compare(extension, ".pdf", true) == 0)
                    {
                        imageSource = RdImageSource.GetImageSource("Files/PDFFile", size);
                    }
                    else if (String.Compare(extension, ".mdl", true) == 0 || String.Compare(extension, ".slx", true) == 0)
                    {
                        imageSource = RdImageSource.GetImageSource("Connections/Simulink", size);
                    }
                    else if (String.Compare(extension, ".req", true) == 0)
                    {
                        imageSource = RdImageSource.GetImageSource("Engineering/WorkproductRequirement", size);
                    }
                    else if (String.Compare(extension, ".crml", true) == 0)
                    {
                        imageSource = RdImageSource.GetImageSource("Connections/CRML", size);
                    }
                    else
                    {
                        // Any other extension gets the generic file icon at the requested size.
                        imageSource = RdImageSource.GetImageSource("Files/OtherFile", size);
                    }
                }
            }
            return imageSource;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
