/*
 * File-extension constants and file-signature strings for recognising document, media and model
 * files.
 */
namespace Core
{
    public static class FileExtensions
    {
        /// <summary>
        /// Every extension includes its leading dot and is lower case.
        /// </summary>
        public const string RequirementExtension = ".req";

        public const string Excel2003Extension = ".xls";
        public const string Excel2007Extension = ".xlsx";
        public const string ExcelWithMacro2007Extension = ".xlsm";
        public const string FakeExcelForReqtifyFaceExtension = ".rqa";

        public const string Word2003Extension = ".doc";
        public const string Word2007Extension = ".docx";

        public const string PowerPoint2003Extension = ".ppt";
        public const string PowerPoint2007Extension = ".pptx";

        public const string Visio2003Extension = ".vsd";
        public const string Visio2007Extension = ".vsdx";

        public const string PdfExtension = ".pdf";
        public const string XMLExtension = ".xml";
        public const string RQTFExtension = ".rqtf";

        public const string WAVExtension = ".wav";
        public const string AACExtension = ".aac";
        public const string WMAExtension = ".wma";
        public const string WMVExtension = ".wmv";
        public const string AVIExtension = ".avi";
        public const string MPGExtension = ".mpg";
        public const string MPEGExtension = ".mpeg";
        public const string MP4Extension = ".mp4";
        public const string MatlabExtension = ".mdl";
        public const string SimulinkExtension = ".slx";
        public const string CrmlExtension = ".crml";
    }

    /// <summary>
    /// Leading bytes of each format, written as hyphen-separated upper-case hex pairs, the same
    /// form that BitConverter.ToString produces.
    /// </summary>
    public struct MagicExtensions
    {
        public const string PDF = "25-50-44-46";
        public const string MSOFFICE2013 = "50-4B-03-04";
        /// <summary>
        /// ACCDB and MDB hold the same string, so a match on these bytes alone does not tell the
        /// two formats apart.
        /// </summary>
        public const string ACCDB = "00-01-00-00-53-74-61";
        public const string MDB = "00-01-00-00-53-74-61";
    }
}
