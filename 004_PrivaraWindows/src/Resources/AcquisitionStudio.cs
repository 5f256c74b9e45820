/*
 * Exposes a XAML resource dictionary of colors and images as typed properties, and keeps one
 * shared instance that is created when the type is first used. Each Color property looks up its
 * entry by key and returns default(Color), with all four channels at zero, when the entry is
 * missing or is not a Color. Each brush property reads the matching Color property and wraps it in
 * a new SolidColorBrush, or returns null for that zero color. The icon and logo properties expect
 * Image elements and return only their Source.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Privara.Windows.Resources
{
    ///<summary>
    /// Acquisition Studio Colors
    /// </summary>
    public partial class AcquisitionStudio : ResourceDictionary
    {
        #region Public Properties

        /// <summary>
        /// Built by a static initializer, so the entries are loaded once, on first access to the
        /// type, and reused by every caller that goes through this field.
        /// </summary>
        public static readonly AcquisitionStudio Instance = new AcquisitionStudio();

        public Color AcquisitionStudio_Color
        {
            get
            {
                var color = new Color();

                // The pattern match fails both for a missing key and for an entry of another type,
                // so either case leaves the zero color.
                if (this["AcquisitionStudio_Color"] is Color col)
                {
                    color = col;
                }

                return color;
            }
        }

        public SolidColorBrush AcquisitionStudio_Color_Brush
        {
            get
            {
                SolidColorBrush colorBrush = null;
                var color = AcquisitionStudio_Color;

                // A resource defined as fully transparent black (#00000000) equals default(Color),
                // so it also yields null here, the same as a missing entry.
                if (color != default(Color) )
                {
                    // A new brush is created on every read, so two reads return different objects.
                    colorBrush = new SolidColorBrush(color);
                }

                return colorBrush;
            }
        }

        public Color AcquisitionStudio_LowColor
        {
            get
            {
                var color = new Color();

                if (this["AcquisitionStudio_LowColor"] is Color col)
                {
                    color = col;
                }

                return color;
            }
        }

        public SolidColorBrush AcquisitionStudio_LowColor_Brush
        {
            get
            {
                SolidColorBrush colorBrush = null;
                var color = AcquisitionStudio_LowColor;

                if (color != default(Color) )
                {
                    colorBrush = new SolidColorBrush(color);
                }

                return colorBrush;
            }
        }

        public Color AcquisitionStudio_HighColor
        {
            get
            {
                var color = new Color();

                if (this["AcquisitionStudio_HighColor"] is Color col)
                {
                    color = col;
                }

                return color;
            }
        }

        public SolidColorBrush AcquisitionStudio_HighColor_Brush
        {
            get
            {
                SolidColorBrush colorBrush = null;
                var color = AcquisitionStudio_HighColor;

                if (color != default(Color) )
                {
                    colorBrush = new SolidColorBrush(color);
                }

                return colorBrush;
            }
        }

        public ImageSource AcquisitionStudio_Icon
        {
            get
            {
                ImageSource imageSource = null;

                // The entry must be an Image control, not a bare ImageSource such as a
                // BitmapImage, or the property returns null.
                if (this["AcquisitionStudio_Icon"] is Image image)
                {
                    imageSource = image.Source;
                }

                return imageSource;
            }
        }

        public ImageSource AcquisitionStudio_Logo
        {
            get
            {
                ImageSource imageSource = null;

                if (this["AcquisitionStudio_Logo"] is Image image)
                {
                    imageSource = image.Source;
                }

                return imageSource;
            }
        }

        #endregion Public Properties

        #region Constructors

        public AcquisitionStudio()
        {
            // Loads the entries declared in the XAML part of this class, and the keyed lookups
            // above depend on them.
            InitializeComponent();
        }

        #endregion Constructors
    }
}
