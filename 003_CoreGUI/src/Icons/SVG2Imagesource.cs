using DevExpress.Utils.Svg;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Core.GUI.Icons
{
    /// <summary>
    /// A custom converter uses DevExpress component to convert an SVG file into an image source.
    /// </summary>
    public class SVG2Imagesource : IValueConverter, IDisposable
    {
        /// <summary>
        /// An SVG2Imagesource object can be used as a static resource. Even using the static member, users still can create 
        /// instances of SVG2Imagesource.
        /// </summary>
        public static readonly SVG2Imagesource Instance = new SVG2Imagesource();

        //Base Uri
        private Uri _baseUri;
        private UriTypeConverter _uriTypeConverter;

        private const string BaseUriPath = "pack://application:,,,/";

        /// <summary>
        /// The default constructor constructs the SVG2Imagesource with the default base Uri.
        /// </summary>
        private SVG2Imagesource() : this(new Uri(BaseUriPath) { })
        {

        }

        /// <summary>
        /// This constructor allows users construct the SVG2Imagesource with the given Uri path. The available Uri path can be accseeed with 
        /// file path and network path and so forth.
        /// </summary>
        /// <param name="baseUri">The given default Uri</param>
        public SVG2Imagesource(Uri baseUri)
        {
            // A null base leaves relative URIs as they are.
            _baseUri = baseUri;
            _uriTypeConverter = new UriTypeConverter();
        }

        /// <summary>
        /// This method converts an input value (SVG path or Uri) to an ImageSource.
        /// </summary>
        /// <param name="value"> a Uri or file path to SVG.</param>
        /// <param name="targetType">the target type</param>
        /// <param name="parameter">the input parameter</param>
        /// <param name="culture">the default localization </param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is always rendered as SVG. Any load or parse failure gives null rather
            // than an exception.
            return GetImageSourceFromUriOrString(value, _baseUri);
        }

        /// <summary>
        /// This method does not realy implemented.
        /// </summary>
        /// <param name="value">the input value</param>
        /// <param name="targetType">the target type</param>
        /// <param name="parameter">the input parameter</param>
        /// <param name="culture">the default localization</param>
        /// <returns>return the same value without doing anything because of not implemented the method.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        /// <summary>This method converts an URI into an ImageSource.</summary>
        /// <param name="uri">An input Uri.</param>
        /// <returns>Return the converted ImageSource or null.</returns>
        public ImageSource GetImageSourceFromUri(Uri uri)
        {
            return this.GetImageSourceFromUriOrString(uri, _baseUri);
        }

        /// <summary>This method converts an string into an ImageSource.</summary>
        /// <param name="uriString">An input Uri represent by string.</param>
        /// <returns>Return the converted ImageSource or null.</returns>
        public ImageSource GetImageSourceFromString(string uriString)
        {
            return this.GetImageSourceFromUriOrString(uriString, _baseUri);
        }

        private ImageSource GetImageSourceFromUriOrString(object value, Uri baseUri)
        {
            ImageSource resultImageSource = null;
            //Get Uri
            if (value != null)
            {
                //If initial source is an URI (wether it already was in inpt, or it was convertet by std UriConverter
                Uri initialSourceUri;
                try
                {
                    initialSourceUri = value is Uri uri ? uri : (_uriTypeConverter.CanConvertFrom(value.GetType())) ? _uriTypeConverter.ConvertFrom(value) as Uri : null;
                }
                catch
                {
                    initialSourceUri = null;
                }
                // Values of types the UriTypeConverter cannot convert from give null.
                if (initialSourceUri != null)
                {
                    Uri sourceUri = !initialSourceUri.IsAbsoluteUri && baseUri != null ? new Uri(baseUri, initialSourceUri) : initialSourceUri;
                    try
                    {
                        SvgImage svgImage = null;
                        svgImage = SvgImageHelper.CreateImage(sourceUri);
                        // Scale 1.0 renders the SVG at its own size.
                        resultImageSource = (svgImage != null) ? WpfSvgRenderer.CreateImageSource(svgImage, 1.0) : null;
                    }
                    catch
                    {
                        // Every exception is swallowed without logging, so a bad path shows up
                        // only as a missing image.
                        resultImageSource = null;
                    }
                }
            }
            return resultImageSource;
        }
        
        /// <summary>This method disposes the converter.</summary>
        public void Dispose()
        {
            // The shared Instance is left intact so bindings that use it keep working after any
            // Dispose call. Other instances drop their base and converter and must not be used
            // afterwards.
            if (this != Instance)
            {
                this._baseUri = null;
                this._uriTypeConverter = null;
            }
        }
        
    }
}
