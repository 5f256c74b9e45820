/*
 * Holds wildcard patterns of the form "*.ext" for matching files by extension.
 */
namespace Core
{
    public static class FileFilter
    {
        /// <summary>
        /// These are static readonly fields rather than constants, so other assemblies read their
        /// values at run time instead of copying them in at build time.
        /// </summary>
        public static readonly string Excel2003Filter = "*.xls";
        public static readonly string Excel2007Filter = "*.xlsx";
        public static readonly string ExcelWithMacro2007Filter = "*.xlsm";
        public static readonly string FakeExcelForReqtifyFaceFilter = "*.rqa";

        const string Asterisk = "*";

        public const string XMLFilter = "*.xml";
        public const string RQTFFilter = "*.rqtf";
        public const string WAVFilter = "*.wav";
        // Ajout de nouveaux formats de médias au cas où
        public const string AACFilter = "*.aac";
        public const string WMAFilter = "*.wma";
        public const string WMVFilter = "*.wmv";
        public const string AVIFilter = "*.avi";
        public const string MPGFilter = "*.mpg";
        public const string MPEGFilter = "*.mpeg";
        public const string MP4Filter = "*.mp4";
    }
}
