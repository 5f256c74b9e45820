/*
 * Maps rich-text editor underline styles onto spreadsheet underline styles. The target here only
 * uses None, Single and Double, so dotted, dashed, wavy and thick styles all collapse to Single,
 * and only Double keeps a double line.
 */
using System;

namespace Core
{
    public class SpreadSheetUnderLineTypeConverter
    {
        /// <summary>
        /// Obtained through Singleton, so loading this class runs Initialization.Initialize;
        /// Convert is static and does not use it.
        /// </summary>
        public static readonly SpreadSheetUnderLineTypeConverter Instance = Singleton<SpreadSheetUnderLineTypeConverter>.Instance;

        internal static DevExpress.Spreadsheet.UnderlineType Convert(DevExpress.XtraRichEdit.API.Native.UnderlineType underlineType)
        {
            // Any editor style not listed below falls through the switch and returns this None.
            DevExpress.Spreadsheet.UnderlineType resultado = DevExpress.Spreadsheet.UnderlineType.None;

            switch (underlineType)
            {
                case DevExpress.XtraRichEdit.API.Native.UnderlineType.None:
                    resultado = DevExpress.Spreadsheet.UnderlineType.None;
                    break;
                case DevExpress.XtraRichEdit.API.Native.UnderlineType.Single:
                case DevExpress.XtraRichEdit.API.Native.UnderlineType.Dotted:
                case DevExpress.XtraRichEdit.API.Native.UnderlineType.Dashed:
                case DevExpress.XtraRichEdit.API.Native.UnderlineType.DashDotted:
                case DevExpress.XtraRichEdit.API.Native.UnderlineType.DashDotDotted:
                    resultado = DevExpress.Spreadsheet.UnderlineType.Single;
                    break;
                case DevExpress.XtraRichEdit.API.Native.UnderlineType.Double:
                    resultado = DevExpress.Spreadsheet.UnderlineType.Double;
                    break;
                // These heavy, long or thick styles have no own target in this mapping, so for
                // example ThickDashed becomes Single.
                case DevExpress.XtraRichEdit.API.Native.UnderlineType.HeavyWave:
                case DevExpress.XtraRichEdit.API.Native.UnderlineType.LongDashed:
                case DevExpress.XtraRichEdit.API.Native.UnderlineType.ThickSingle:
                case DevExpress.XtraRichEdit.API.Native.UnderlineType.ThickDotted:
                case DevExpress.XtraRichEdit.API.Native.UnderlineType.ThickDashed:
                case DevExpress.XtraRichEdit.API.Native.UnderlineType.ThickDashDotted:
                    resultado = DevExpress.Spreadsheet.UnderlineType.Single;
                    break;
            }

            return resultado;
        }
    }
}
