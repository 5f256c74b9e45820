/*
 * Exposes named entries of a XAML-defined resource dictionary as typed properties: colors, brushes
 * built from those colors, and image sources taken from Image elements. Each getter looks up its
 * key through the dictionary indexer on every call, so nothing is cached. A shared static Instance
 * lets code outside the visual tree read the same entries.
 */
namespace Privara.Windows.Resources
{
    using System.Windows;
    using System.Windows.Media;

    public partial class TraceabiltyStudio : ResourceDictionary
    {
        /// <value>The VnV traceabilty studio color.</value>        
        public Color TraceabilityStudio_Color
        {
            get
            {
                // The pattern match covers both a missing key and an entry of another type; in
                // either case the getter falls through to the default color.
                if (this["TraceabilityStudio_Color"] is Color color)
                {
                    return color;
                }

                // new Color() has all four channels at zero and serves as the not-found marker for
                // the brush getters.
                return new Color();
            }
        }

        /// <value>The VnV traceabilty color brush.</value>
        public SolidColorBrush TraceabilityStudio_Color_Brush
        {
            get
            {
                Color color = this.TraceabilityStudio_Color;

                // Any color equal to the default counts as missing, including a resource that is
                // deliberately fully transparent black, so the getter returns null rather than a
                // brush.
                if (color != new Color())
                {
                    // A fresh, unfrozen brush is created on each read, so two reads never return
                    // the same object.
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The VnV traceabilty low color.</value>
        public Color TraceabilityStudio_LowColor
        {
            get
            {
                if (this["TraceabilityStudio_LowColor"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The VnV traceabilty low color brush.</value>
        public SolidColorBrush TraceabilityStudio_LowColor_Brush
        {
            get
            {
                Color color = this.TraceabilityStudio_LowColor;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The VnV traceabilty high color.</value>
        public Color TraceabilityStudio_HighColor
        {
            get
            {
                if (this["TraceabilityStudio_HighColor"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The VnV traceabilty high color brush.</value>
        public SolidColorBrush TraceabilityStudio_HighColor_Brush
        {
            get
            {
                Color color = this.TraceabilityStudio_HighColor;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The VnV traceabilty highest color.</value>
        public Color TraceabilityStudio_HighestColor
        {
            get
            {
                if (this["TraceabilityStudio_HighestColor"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The VnV traceabilty highest color brush.</value>
        public SolidColorBrush TraceabilityStudio_HighestColor_Brush
        {
            get
            {
                Color color = this.TraceabilityStudio_HighestColor;

                if (color != new Color())
                {
                   return  new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The VnV traceabilty icon.</value>
        public ImageSource TraceabilityStudio_Icon
        {
            get
            {
                // The entry must be a System.Windows.Controls.Image element, and its Source is
                // returned; a missing key or any other entry type yields null.
                if (this["TraceabilityStudio_Icon"] is System.Windows.Controls.Image image)
                {
                    return image.Source;
                }

                return null;
            }
        }

        /// <value>The VnV traceabilty logo.</value>
        public ImageSource TraceabilityStudio_Logo
        {
            get
            {
                if (this["TraceabilityStudio_Logo"] is System.Windows.Controls.Image image)
                {
                    return image.Source;
                }

                return null;
            }
        }

        /// <summary>
        /// The instance
        /// </summary>
        public static readonly TraceabiltyStudio Instance = new TraceabiltyStudio();

        /// <summary>
        /// Initializes a new instance of the <see cref="TraceabiltyStudio" /> class.
        /// </summary>
        public TraceabiltyStudio()
        {
            // InitializeComponent loads the entries from the paired XAML. Every getter above
            // depends on it having run, since otherwise the lookups find no keys.
            this.InitializeComponent();
        }
    }
}
