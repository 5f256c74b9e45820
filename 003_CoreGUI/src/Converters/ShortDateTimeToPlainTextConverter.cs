namespace Core.GUI.Converters
{
    /// <summary>
    /// Shows a DateTime as plain text: the date alone in the short date pattern of the culture,
    /// e.g. "12/31/2024". The culture of the binding is used, else the current one. Any other
    /// value is passed on unchanged.
    /// </summary>
    public class ShortDateTimeToPlainTextConverter : DateTimeToPlainTextConverter
    {
        /// <summary> The single instance of this converter. </summary>
        public static new readonly ShortDateTimeToPlainTextConverter Instance = Singleton<ShortDateTimeToPlainTextConverter>.Instance;

        protected override string Format => "d";
    }
}
