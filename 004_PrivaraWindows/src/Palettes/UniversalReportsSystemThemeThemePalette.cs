/*
 * Builds the DevExpress palette named "UniversalReportsSystemTheme" from the colors exposed by the
 * shared UniversalReportsSystem.Instance resource dictionary rather than from literals. The
 * palette therefore follows that dictionary's values as they stand when the constructor runs.
 */
namespace Privara.Windows.Palettes
{
    using Privara.Windows.Resources;
    using DevExpress.Xpf.Core;

    public class UniversalReportsSystemThemeThemePalette : ThemePalette
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UniversalReportsSystemThemeThemePalette"/> class.
        /// </summary>
        public UniversalReportsSystemThemeThemePalette() : base("UniversalReportsSystemTheme")
        {
            // Three source colors cover the nine keys: the base color goes to the button, editor
            // and window backgrounds; the high color goes to the delimiter, hover, focus and
            // header hover; and the low color goes to both selection backgrounds.
            this.SetColor("Backstage.Button.Background", UniversalReportsSystem.Instance.UniversalReportsSystem_Color);
            this.SetColor("Backstage.Delimiter", UniversalReportsSystem.Instance.UniversalReportsSystem_HighColor);
            this.SetColor("Backstage.Editor.Background", UniversalReportsSystem.Instance.UniversalReportsSystem_Color);
            this.SetColor("Backstage.HoverBackground", UniversalReportsSystem.Instance.UniversalReportsSystem_HighColor);
            this.SetColor("Backstage.SelectionBackground", UniversalReportsSystem.Instance.UniversalReportsSystem_LowColor);
            this.SetColor("Backstage.Window.Background", UniversalReportsSystem.Instance.UniversalReportsSystem_Color);
            this.SetColor("Focused", UniversalReportsSystem.Instance.UniversalReportsSystem_HighColor);
            this.SetColor("Window.HeaderButton.HoverBackground", UniversalReportsSystem.Instance.UniversalReportsSystem_HighColor);
            this.SetColor("Window.HeaderButton.SelectionBackground", UniversalReportsSystem.Instance.UniversalReportsSystem_LowColor);
        }
    }
}
