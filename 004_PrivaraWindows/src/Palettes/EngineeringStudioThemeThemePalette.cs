/*
 * Defines a DevExpress theme palette registered under the name "EngineeringStudioTheme" that
 * overrides nine named theme colors with fixed literals. All work happens in the constructor, so
 * the colors are set once an instance exists and the palette reads nothing from outside.
 */
namespace Privara.Windows.Palettes
{
    using System.Windows.Media;
    using DevExpress.Xpf.Core;

    public class EngineeringStudioThemeThemePalette : ThemePalette
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EngineeringStudioThemeThemePalette"/> class.
        /// </summary>
        public EngineeringStudioThemeThemePalette() : base("EngineeringStudioTheme")
        {
            // ColorConverter.ConvertFromString parses the #AARRGGBB string and returns object,
            // hence the cast to Color; a malformed string would throw here, during construction.
            this.SetColor("Backstage.Button.Background", (Color)ColorConverter.ConvertFromString("#FFAD8F3B"));
            this.SetColor("Backstage.Delimiter", (Color)ColorConverter.ConvertFromString("#FFE0C26E"));
            this.SetColor("Backstage.Editor.Background", (Color)ColorConverter.ConvertFromString("#FFAD8F3B"));
            this.SetColor("Backstage.HoverBackground", (Color)ColorConverter.ConvertFromString("#FFE0C26E"));
            this.SetColor("Backstage.SelectionBackground", (Color)ColorConverter.ConvertFromString("#FFAD8F3B"));
            this.SetColor("Backstage.Window.Background", (Color)ColorConverter.ConvertFromString("#FFC6A854"));
            this.SetColor("Focused", (Color)ColorConverter.ConvertFromString("#FFE0C26E"));
            this.SetColor("Window.HeaderButton.HoverBackground", (Color)ColorConverter.ConvertFromString("#FFE0C26E"));
            this.SetColor("Window.HeaderButton.SelectionBackground", (Color)ColorConverter.ConvertFromString("#FFAD8F3B"));
        }
    }
}
