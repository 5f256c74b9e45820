// Stand-in for DevExpress.XtraRichEdit.API.Native.CharacterProperties, UnderlineType and
// StrikeoutType, written from the callers in this tree (002_Core).
using System.Drawing;

namespace DevExpress.XtraRichEdit.API.Native
{
    public enum UnderlineType
    {
        None,
        Single,
        Dotted,
        Dashed,
        DashDotted,
        DashDotDotted,
        Double,
        HeavyWave,
        LongDashed,
        ThickSingle,
        ThickDotted,
        ThickDashed,
        ThickDashDotted
    }

    public enum StrikeoutType
    {
        None,
        Single,
        Double
    }

    /// <summary>
    /// The character formatting of a range, handed out by <see cref="SubDocument.BeginUpdateCharacters"/>.
    /// A property reads null when the characters of the range differ in it; the values assigned
    /// are applied to the range by <see cref="SubDocument.EndUpdateCharacters"/>.
    /// </summary>
    public class CharacterProperties
    {
        private readonly RunFormat values;

        internal CharacterProperties(DocumentRange range, RunFormat values)
        {
            Range = range;
            this.values = values;
            Assigned = new RunFormat();
        }

        internal DocumentRange Range { get; }

        /// <summary>The values set since the update began; null where nothing was set.</summary>
        internal RunFormat Assigned { get; }

        public string FontName
        {
            get { return values.FontName; }
            set { values.FontName = Assigned.FontName = value; }
        }

        public float? FontSize
        {
            get { return values.FontSize; }
            set { values.FontSize = Assigned.FontSize = value; }
        }

        public Color? ForeColor
        {
            get { return values.ForeColor; }
            set { values.ForeColor = Assigned.ForeColor = value; }
        }

        public bool? Bold
        {
            get { return values.Bold; }
            set { values.Bold = Assigned.Bold = value; }
        }

        public bool? Italic
        {
            get { return values.Italic; }
            set { values.Italic = Assigned.Italic = value; }
        }

        public UnderlineType? Underline
        {
            get { return values.Underline; }
            set { values.Underline = Assigned.Underline = value; }
        }

        public StrikeoutType? Strikeout
        {
            get { return values.Strikeout; }
            set { values.Strikeout = Assigned.Strikeout = value; }
        }
    }
}
