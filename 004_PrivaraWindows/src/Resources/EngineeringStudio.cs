/*
 * Wraps a XAML resource dictionary so that its keyed colors and images can be read as typed
 * properties, through a static instance or a new one. Each of the three Color properties returns
 * the stored Color, or default(Color) when the key is absent or holds another type. The brush
 * properties build on those getters: a non-zero color becomes a fresh SolidColorBrush, and the
 * zero color becomes null. The icon and logo getters unwrap the Source of an Image element and
 * return null otherwise.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Privara.Windows.Resources
{
    ///<summary>
    /// EngineeringStudio Colors
    /// </summary>
    public partial class EngineeringStudio : ResourceDictionary
    {
        #region Public Properties

        /// <summary>
        /// Initialised statically, so the XAML entries load when this type is first touched, and
        /// the object is shared from then on.
        /// </summary>
        public static readonly EngineeringStudio Instance = new EngineeringStudio();

        public Color EngineeringStudio_Color
        {
            get
            {
                var color = new Color();

                // No exception is thrown for a bad entry: a missing key or a value that is not a
                // Color skips the assignment.
                if (this["EngineeringStudio_Color"] is Color col)
                {
                    color = col;
                }

                return color;
            }
        }

        public SolidColorBrush EngineeringStudio_Color_Brush
        {
            get
            {
                SolidColorBrush colorBrush = null;
                var color = EngineeringStudio_Color;

                // The comparison cannot tell a missing color from one stored as #00000000, so both
                // produce a null brush that callers must handle.
                if (color != default(Color) )
                {
                    // Brushes are not cached, so every access allocates a new one.
                    colorBrush = new SolidColorBrush(color);
                }

                return colorBrush;
            }
        }

        public Color EngineeringStudio_LowColor
        {
            get
            {
                var color = new Color();

                if (this["EngineeringStudio_LowColor"] is Color col)
                {
                    color = col;
                }

                return color;
            }
        }

        public SolidColorBrush EngineeringStudio_LowColor_Brush
        {
            get
            {
                SolidColorBrush colorBrush = null;
                var color = EngineeringStudio_LowColor;

                if (color != default(Color) )
                {
                    colorBrush = new SolidColorBrush(color);
                }

                return colorBrush;
            }
        }

        public Color EngineeringStudio_HighColor
        {
            get
            {
                var color = new Color();

                if (this["EngineeringStudio_HighColor"] is Color col)
                {
                    color = col;
                }

                return color;
            }
        }

        public SolidColorBrush EngineeringStudio_HighColor_Brush
        {
            get
            {
                SolidColorBrush colorBrush = null;
                var color = EngineeringStudio_HighColor;

                if (color != default(Color) )
                {
                    colorBrush = new SolidColorBrush(color);
                }

                return colorBrush;
            }
        }

        public ImageSource EngineeringStudio_Icon
        {
            get
            {
                ImageSource imageSource = null;

                // Only an Image element qualifies here. Its Source is returned, which may itself
                // be null if the Image has none.
                if (this["EngineeringStudio_Icon"] is Image image)
                {
                    imageSource = image.Source;
                }

                return imageSource;
            }
        }

        public ImageSource EngineeringStudio_Logo
        {
            get
            {
                ImageSource imageSource = null;

                if (this["EngineeringStudio_Logo"] is Image image)
                {
                    imageSource = image.Source;
                }

                return imageSource;
            }
        }

        #endregion Public Properties

        #region Constructors

        public EngineeringStudio()
        {
            // Fills the dictionary from its XAML definition, and every lookup in this class reads
            // those entries.
            InitializeComponent();
        }

        #endregion Constructors
    }
}
