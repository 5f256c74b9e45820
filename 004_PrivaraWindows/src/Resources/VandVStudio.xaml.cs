namespace Privara.Windows.Resources
{
    using System.Windows;
    using System.Windows.Media;

    public partial class VandVStudio : ResourceDictionary
    {
        /// <value>The vn v studio lowest color.</value>
        public Color VnVStudio_LowestColor
        {
            // The indexer lookup uses the same key as the property name, so renaming either one
            // alone leaves the property returning the default colour.
            get
            {
                // The pattern match covers both a missing key and an entry of another type, such
                // as a SolidColorBrush stored under this key.
                if (this["VnVStudio_LowestColor"] is Color color)
                {
                    return color;
                }

                // The default Color is transparent black with all four channels at zero, and the
                // brush properties treat it as "no colour".
                return new Color();
            }
        }

        /// <value>The vn v studio lowest color brush.</value>
        public SolidColorBrush VnVStudio_LowestColor_Brush
        {
            get
            {
                Color color = this.VnVStudio_LowestColor;

                // A resource that really is #00000000 cannot be told apart from a missing one
                // here, so it yields a null brush instead of a transparent brush.
                if (color != new Color())
                {
                    // A new brush is built on every read, so callers get separate, unfrozen
                    // instances and should cache one if they bind to it often.
                    return new SolidColorBrush(color);
                }

                // Bindings to this brush receive null and fall back to the target's default, so a
                // missing resource is never reported as an error.
                return null;
            }
        }

        /// <value>The vn v studio low color.</value>
        public Color VnVStudio_LowColor
        {
            get
            {
                // As with the lowest colour, a missing or non-Color entry falls back to the
                // all-zero default.
                if (this["VnVStudio_LowColor"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio low color brush.</value>
        public SolidColorBrush VnVStudio_LowColor_Brush
        {
            get
            {
                Color color = this.VnVStudio_LowColor;

                // A colour with all channels at zero is treated as absent, so no brush is
                // produced.
                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio color.</value>
        public Color VnVStudio_Color
        {
            get
            {
                // The key must match the entry in the XAML dictionary exactly, including case.
                if (this["VnVStudio_Color"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio color brush.</value>
        public SolidColorBrush VnVStudio_Color_Brush
        {
            get
            {
                Color color = this.VnVStudio_Color;

                // Each read builds a fresh SolidColorBrush from the colour read above.
                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio high color.</value>
        public Color VnVStudio_HighColor
        {
            get
            {
                if (this["VnVStudio_HighColor"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio high color brush.</value>
        public SolidColorBrush VnVStudio_HighColor_Brush
        {
            get
            {
                Color color = this.VnVStudio_HighColor;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio highest color.</value>
        public Color VnVStudio_HighestColor
        {
            get
            {
                if (this["VnVStudio_HighestColor"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio highest color brush.</value>
        public SolidColorBrush VnVStudio_HighestColor_Brush
        {
            get
            {
                Color color = this.VnVStudio_HighestColor;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio: result kind empty color.</value>
        public Color VnVStudio_ResultKind_Empty_Color
        {
            get
            {
                // Every result-kind colour follows the same rule: a missing key gives the zero
                // colour, and its brush then gives null.
                if (this["VnVStudio_ResultKind_Empty_Color"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio: result kind empty color brush.</value>
        public SolidColorBrush VnVStudio_ResultKind_Empty_Color_Brush
        {
            get
            {
                Color color = this.VnVStudio_ResultKind_Empty_Color;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio: result kind yes color.</value>
        public Color VnVStudio_ResultKind_Yes_Color
        {
            get
            {
                if (this["VnVStudio_ResultKind_Yes_Color"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio: result kind yes color brush.</value>
        public SolidColorBrush VnVStudio_ResultKind_Yes_Color_Brush
        {
            get
            {
                Color color = this.VnVStudio_ResultKind_Yes_Color;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio: result kind suggested yes color.</value>
        public Color VnVStudio_ResultKind_SuggestedYes_Color
        {
            get
            {
                if (this["VnVStudio_ResultKind_SuggestedYes_Color"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio: result kind suggested yes color brush.</value>
        public SolidColorBrush VnVStudio_ResultKind_SuggestedYes_Color_Brush
        {
            get
            {
                Color color = this.VnVStudio_ResultKind_SuggestedYes_Color;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio: result kind no color.</value>
        public Color VnVStudio_ResultKind_No_Color
        {
            get
            {
                if (this["VnVStudio_ResultKind_No_Color"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio: result kind no color brush.</value>
        public SolidColorBrush VnVStudio_ResultKind_No_Color_Brush
        {
            get
            {
                Color color = this.VnVStudio_ResultKind_No_Color;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio: result kind suggested no color.</value>
        public Color VnVStudio_ResultKind_SuggestedNo_Color
        {
            get
            {
                if (this["VnVStudio_ResultKind_SuggestedNo_Color"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio: result kind suggested no color brush.</value>
        public SolidColorBrush VnVStudio_ResultKind_SuggestedNo_Color_Brush
        {
            get
            {
                Color color = this.VnVStudio_ResultKind_SuggestedNo_Color;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio: result kind not applicable color.</value>
        public Color VnVStudio_ResultKind_NotApplicable_Color
        {
            get
            {
                if (this["VnVStudio_ResultKind_NotApplicable_Color"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio: result kind not applicable color brush.</value>
        public SolidColorBrush VnVStudio_ResultKind_NotApplicable_Color_Brush
        {
            get
            {
                Color color = this.VnVStudio_ResultKind_NotApplicable_Color;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio: result kind on going color.</value>
        public Color VnVStudio_ResultKind_OnGoing_Color
        {
            get
            {
                if (this["VnVStudio_ResultKind_OnGoing_Color"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio: result kind on going color brush.</value>
        public SolidColorBrush VnVStudio_ResultKind_OnGoing_Color_Brush
        {
            get
            {
                Color color = this.VnVStudio_ResultKind_OnGoing_Color;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio result control kind not defined color.</value>
        public Color VnVStudio_ResultControlKind_NotDefined_Color
        {
            get
            {
                // Every result-control-kind colour falls back to the zero colour in the same way
                // when its key is absent.
                if (this["VnVStudio_ResultControlKind_NotDefined_Color"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio result control kind not defined color brush.</value>
        public SolidColorBrush VnVStudio_ResultControlKind_NotDefined_Color_Brush
        {
            get
            {
                Color color = this.VnVStudio_ResultControlKind_NotDefined_Color;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio result control kind not calculated color.</value>
        public Color VnVStudio_ResultControlKind_NotCalculated_Color
        {
            get
            {
                if (this["VnVStudio_ResultControlKind_NotCalculated_Color"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio result control kind not calculated color brush.</value>
        public SolidColorBrush VnVStudio_ResultControlKind_NotCalculated_Color_Brush
        {
            get
            {
                Color color = this.VnVStudio_ResultControlKind_NotCalculated_Color;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio result control kind on going color.</value>
        public Color VnVStudio_ResultControlKind_OnGoing_Color
        {
            get
            {
                if (this["VnVStudio_ResultControlKind_OnGoing_Color"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio result control kind on going color brush.</value>
        public SolidColorBrush VnVStudio_ResultControlKind_OnGoing_Color_Brush
        {
            get
            {
                Color color = this.VnVStudio_ResultControlKind_OnGoing_Color;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio result control kind pass color.</value>
        public Color VnVStudio_ResultControlKind_Pass_Color
        {
            get
            {
                if (this["VnVStudio_ResultControlKind_Pass_Color"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio result control kind pass color brush.</value>
        public SolidColorBrush VnVStudio_ResultControlKind_Pass_Color_Brush
        {
            get
            {
                Color color = this.VnVStudio_ResultControlKind_Pass_Color;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio result control kind reject color.</value>
        public Color VnVStudio_ResultControlKind_Reject_Color
        {
            get
            {
                if (this["VnVStudio_ResultControlKind_Reject_Color"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio result control kind reject color brush.</value>
        public SolidColorBrush VnVStudio_ResultControlKind_Reject_Color_Brush
        {
            get
            {
                Color color = this.VnVStudio_ResultControlKind_Reject_Color;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio result control kind not applicable color.</value>
        public Color VnVStudio_ResultControlKind_NotApplicable_Color
        {
            get
            {
                if (this["VnVStudio_ResultControlKind_NotApplicable_Color"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio result control kind not applicable color brush.</value>
        public SolidColorBrush VnVStudio_ResultControlKind_NotApplicable_Color_Brush
        {
            get
            {
                Color color = this.VnVStudio_ResultControlKind_NotApplicable_Color;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio check list results high color.</value>
        public Color VnVStudio_CheckListResults_High_Color
        {
            get
            {
                // Every checklist-result colour falls back to the zero colour when its key is
                // absent.
                if (this["VnVStudio_CheckListResults_High_Color"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio check list results high color brush.</value>
        public SolidColorBrush VnVStudio_CheckListResults_High_Color_Brush
        {
            get
            {
                Color color = this.VnVStudio_CheckListResults_High_Color;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio check list results medium color.</value>
        public Color VnVStudio_CheckListResults_Medium_Color
        {
            get
            {
                if (this["VnVStudio_CheckListResults_Medium_Color"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio check list results medium color brush.</value>
        public SolidColorBrush VnVStudio_CheckListResults_Medium_Color_Brush
        {
            get
            {
                Color color = this.VnVStudio_CheckListResults_Medium_Color;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio check list results low color.</value>
        public Color VnVStudio_CheckListResults_Low_Color
        {
            get
            {
                if (this["VnVStudio_CheckListResults_Low_Color"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio check list results low color brush.</value>
        public SolidColorBrush VnVStudio_CheckListResults_Low_Color_Brush
        {
            get
            {
                Color color = this.VnVStudio_CheckListResults_Low_Color;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio check list results all checklist items are not  applicable color.</value>
        public Color VnVStudio_CheckListResults_AllChecklistItemsAreNotApplicable_Color
        {
            get
            {
                // This key is long and easy to mistype, and a mismatch fails silently to the zero
                // colour.
                if (this["VnVStudio_CheckListResults_AllChecklistItemsAreNotApplicable_Color"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio check list results all checklist items are not  applicable color brush.</value>
        public SolidColorBrush VnVStudio_CheckListResults_AllChecklistItemsAreNotApplicable_Color_Brush
        {
            get
            {
                Color color = this.VnVStudio_CheckListResults_AllChecklistItemsAreNotApplicable_Color;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio check list results none color.</value>
        public Color VnVStudio_CheckListResults_None_Color
        {
            get
            {
                if (this["VnVStudio_CheckListResults_None_Color"] is Color color)
                {
                    return color;
                }

                return new Color();
            }
        }

        /// <value>The vn v studio check list results none color brush.</value>
        public SolidColorBrush VnVStudio_CheckListResults_None_Color_Brush
        {
            get
            {
                Color color = this.VnVStudio_CheckListResults_None_Color;

                if (color != new Color())
                {
                    return new SolidColorBrush(color);
                }

                return null;
            }
        }

        /// <value>The vn v studio icon.</value>
        public ImageSource VnVStudio_Icon
        {
            get
            {
                // Icons are stored as Image elements, not bare ImageSource entries, so the Source
                // is unwrapped here. An entry of any other type yields null.
                if (this["VnVStudio_Icon"] is System.Windows.Controls.Image image)
                {
                    return image.Source;
                }

                return null;
            }
        }

        /// <value>The vn v studio icon white.</value>
        public ImageSource VnVStudio_Icon_White
        {
            get
            {
                // The white variant is looked up under its own key and gets no fallback to the
                // normal icon.
                if (this["VnVStudio_Icon_White"] is System.Windows.Controls.Image image)
                {
                    return image.Source;
                }

                return null;
            }
        }

        /// <value>The vn v studio logo.</value>
        public ImageSource VnVStudio_Logo
        {
            get
            {
                // The logo is unwrapped from an Image element in the same way as the icons.
                if (this["VnVStudio_Logo"] is System.Windows.Controls.Image image)
                {
                    return image.Source;
                }

                return null;
            }
        }

        /// <summary>
        /// The instance
        /// </summary>
        public static readonly VandVStudio Instance = new VandVStudio();

        /// <summary>
        /// Initializes a new instance of the <see cref="VandVStudio" /> class.
        /// </summary>
        public VandVStudio()
        {
            // InitializeComponent loads the XAML entries. Until it runs, every getter above
            // returns the default colour or null.
            this.InitializeComponent();
        }
    }
}
