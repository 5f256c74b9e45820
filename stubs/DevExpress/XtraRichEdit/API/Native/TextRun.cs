// Stand-in for the DevExpress document model: the text runs and their character formatting that
// the stand-in SubDocument keeps, written from the callers in this tree (002_Core).
using System.Drawing;

namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>
    /// Character formatting of a run; a null member means "not set", which reads as the default.
    /// </summary>
    internal sealed class RunFormat
    {
        public const string DefaultFontName = "Calibri";
        public const float DefaultFontSize = 11f;

        public string FontName;
        public float? FontSize;
        public Color? ForeColor;
        public bool? Bold;
        public bool? Italic;
        public UnderlineType? Underline;
        public StrikeoutType? Strikeout;

        public RunFormat Clone()
        {
            return (RunFormat)MemberwiseClone();
        }

        /// <summary>The formatting with every unset member filled with its default.</summary>
        public RunFormat Effective()
        {
            return new RunFormat
            {
                FontName = string.IsNullOrEmpty(FontName) ? DefaultFontName : FontName,
                FontSize = FontSize ?? DefaultFontSize,
                ForeColor = ForeColor ?? Color.FromArgb(255, 0, 0, 0),
                Bold = Bold ?? false,
                Italic = Italic ?? false,
                Underline = Underline ?? UnderlineType.None,
                Strikeout = Strikeout ?? StrikeoutType.None
            };
        }

        /// <summary>Copies the members that are set in <paramref name="assigned"/>.</summary>
        public void Apply(RunFormat assigned)
        {
            FontName = assigned.FontName ?? FontName;
            FontSize = assigned.FontSize ?? FontSize;
            ForeColor = assigned.ForeColor ?? ForeColor;
            Bold = assigned.Bold ?? Bold;
            Italic = assigned.Italic ?? Italic;
            Underline = assigned.Underline ?? Underline;
            Strikeout = assigned.Strikeout ?? Strikeout;
        }

        public bool SameAs(RunFormat other)
        {
            return FontName == other.FontName
                && FontSize == other.FontSize
                && ForeColor?.ToArgb() == other.ForeColor?.ToArgb()
                && Bold == other.Bold
                && Italic == other.Italic
                && Underline == other.Underline
                && Strikeout == other.Strikeout;
        }

        /// <summary>Clears each member that differs from <paramref name="other"/>.</summary>
        public void KeepCommon(RunFormat other)
        {
            if (FontName != other.FontName) FontName = null;
            if (FontSize != other.FontSize) FontSize = null;
            if (ForeColor?.ToArgb() != other.ForeColor?.ToArgb()) ForeColor = null;
            if (Bold != other.Bold) Bold = null;
            if (Italic != other.Italic) Italic = null;
            if (Underline != other.Underline) Underline = null;
            if (Strikeout != other.Strikeout) Strikeout = null;
        }
    }

    internal sealed class TextRun
    {
        public TextRun(string text, RunFormat format)
        {
            Text = text;
            Format = format;
        }

        public string Text;
        public RunFormat Format;
    }
}
