// Stand-in for DevExpress.Spreadsheet.Charts.ChartObject and ChartType, written from the callers
// in this tree (002_Core): the chart of a Shape, compared by type, style, font and palette.
namespace DevExpress.Spreadsheet.Charts
{
    public enum ChartType
    {
        ColumnClustered,
        BarClustered,
        Line,
        Pie,
        Area
    }

    public class ChartFont
    {
        public string Name { get; set; }
    }

    public class ChartObject
    {
        public ChartType ChartType { get; set; }

        public int Style { get; set; }

        public ChartFont Font { get; set; } = new ChartFont();

        public int ColorPalette { get; set; }
    }
}
