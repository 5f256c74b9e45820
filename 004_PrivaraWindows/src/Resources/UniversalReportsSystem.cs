/*
 * Turns the keyed entries of a XAML resource dictionary into typed properties, with one static
 * instance available for shared use. Three Color getters read the base, low and high colors by key
 * and fall back to default(Color), with alpha, red, green and blue all zero, when an entry is
 * absent or of the wrong type. Three brush getters call those Color getters and return a new
 * SolidColorBrush for any other color, or null for the zero color. Two image getters return the
 * Source of Image entries.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Privara.Windows.Resources
{
    ///<summary>
    /// UniversalReportsSystem Colors
    /// </summary>
    public partial class UniversalReportsSystem : ResourceDictionary
    {
        #region Public Properties

        /// <summary>
        /// Created by the static initializer on first use of the type. Instances built through the
        /// public constructor are separate objects.
        /// </summary>
        public static readonly UniversalReportsSystem Instance = new UniversalReportsSystem();

        public Color UniversalReportsSystem_Color
        {
            get
            {
                var color = new Color();

                if (this["UniversalReportsSystem_Color"] is Color col)
                {
                    color = col;
                }

                return color;
            }
        }

        public SolidColorBrush UniversalReportsSystem_Color_Brush
        {
            get
            {
                SolidColorBrush colorBrush = null;
                var color = UniversalReportsSystem_Color;

                if (color != default(Color) )
                {
                    colorBrush = new SolidColorBrush(color);
                }

                return colorBrush;
            }
        }

        public Color UniversalReportsSystem_LowColor
        {
            get
            {
                var color = new Color();

                // The same fallback applies to the low and high colors: the result is #00000000
                // unless the entry really is a Color.
                if (this["UniversalReportsSystem_LowColor"] is Color col)
                {
                    color = col;
                }

                return color;
            }
        }

        public SolidColorBrush UniversalReportsSystem_LowColor_Brush
        {
            get
            {
                SolidColorBrush colorBrush = null;
                var color = UniversalReportsSystem_LowColor;

                // For example, a missing low color gives the zero color, which fails this test, so
                // the property returns null instead of a transparent brush.
                if (color != default(Color) )
                {
                    // A new SolidColorBrush is allocated on each read.
                    colorBrush = new SolidColorBrush(color);
                }

                return colorBrush;
            }
        }

        public Color UniversalReportsSystem_HighColor
        {
            get
            {
                var color = new Color();

                if (this["UniversalReportsSystem_HighColor"] is Color col)
                {
                    color = col;
                }

                return color;
            }
        }

        public SolidColorBrush UniversalReportsSystem_HighColor_Brush
        {
            get
            {
                SolidColorBrush colorBrush = null;
                var color = UniversalReportsSystem_HighColor;

                if (color != default(Color) )
                {
                    colorBrush = new SolidColorBrush(color);
                }

                return colorBrush;
            }
        }

        public ImageSource UniversalReportsSystem_Icon
        {
            get
            {
                ImageSource imageSource = null;

                // Null is returned unless the entry is an Image control, so an entry stored
                // directly as an image source is not picked up.
                if (this["UniversalReportsSystem_Icon"] is Image image)
                {
                    imageSource = image.Source;
                }

                return imageSource;
            }
        }

        public ImageSource UniversalReportsSystem_Logo
        {
            get
            {
                ImageSource imageSource = null;

                if (this["UniversalReportsSystem_Logo"] is Image image)
                {
                    imageSource = image.Source;
                }

                return imageSource;
            }
        }

        #endregion Public Properties

        #region Constructors

        public UniversalReportsSystem()
        {
            // Loads the XAML-declared entries that every keyed lookup in this class reads.
            InitializeComponent();
        }

        #endregion Constructors
    }
}
