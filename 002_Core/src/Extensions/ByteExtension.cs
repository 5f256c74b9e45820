/*
 * Guesses an OLE program identifier and a 32-pixel icon for a file held in memory. The first 16
 * bytes are turned into hyphenated hex text and checked against ZipMagicNumber and PdfMagicNumber.
 * A PdfMagicNumber match is answered directly. A ZipMagicNumber match is handed to
 * GetMicrosoftOfficeFileType, which tries the DevExpress spreadsheet, diagram and rich-text
 * loaders in turn.
 */
using System;
using System.Drawing;
using System.IO;
using DevExpress.Spreadsheet;
using DevExpress.XtraRichEdit;
using ReuseDesign.Icons;

namespace Core.Extensions
{
	public static class ByteExtension
	{
		private const string ZipMagicNumber = "50-4B-03-04";
		private const string PdfMagicNumber = "25-50-44-46";

		public static Tuple<string, Image> GetOleObjectType(this byte[] file)
		{
			Tuple<string, Image> _result = null;

			// Null, empty, unrecognised or unreadable input all give null rather than an
			// exception.
			if (file == null || file.Length == 0)
				return null;
			try
			{
				using (MemoryStream stream = new MemoryStream(file))
				{
					using (BinaryReader reader = new BinaryReader(stream))
					{
						var header = reader.ReadBytes(16);
						if (header == null || header.Length == 0)
							return null;

						var headerString = BitConverter.ToString(header);
						if (String.IsNullOrWhiteSpace(headerString))
							return null;

						if (headerString.HasMagicNumber(ZipMagicNumber))
							_result = GetMicrosoftOfficeFileType(file);
						else if (headerString.HasMagicNumber(PdfMagicNumber))
							_result = new Tuple<string, Image>("AcroExch.Document.DC", RdImage.GetImage("Files/PDFFile", 32));
					}
				}
			}
			catch (Exception)
			{
				_result = null;
			}

			return _result;
		}

		/// <summary>
		/// The first loader that accepts the bytes decides the type, so reordering the attempts
		/// changes which format wins for content that more than one loader can open. Each failure
		/// is swallowed so the next loader is tried.
		/// </summary>
		private static Tuple<string, Image> GetMicrosoftOfficeFileType(byte[] file)
		{
			if (file == null || file.Length == 0)
				return null;

			try
			{
				using (Workbook workbook = new Workbook())
				{
					if (workbook.LoadDocument(file))
						return new Tuple<string, Image>("Excel.Sheet.12", RdImage.GetImage("Office/Excel365", 32));
				}
			}
			catch (Exception) { }

			try
			{
				using (MemoryStream stream = new MemoryStream(file))
				{
					DevExpress.Xpf.Diagram.DiagramControl diagramControl = new DevExpress.Xpf.Diagram.DiagramControl();
					diagramControl.LoadDocument(stream);
					return new Tuple<string, Image>("Visio.Drawing.15", RdImage.GetImage("Office/Visio", 32));
				}
			}
			catch (Exception) { }

			try
			{
				using (RichEditDocumentServer richEditDocumentServer = new RichEditDocumentServer())
				{
					if (richEditDocumentServer.LoadDocument(file))
						return new Tuple<string, Image>("Word.Document.12", RdImage.GetImage("Office/Word365", 32));
				}
			}
			catch (Exception) { }

			// Reached when no loader succeeded, so any other content that got this far is also
			// reported as PowerPoint.
			return new Tuple<string, Image>("PowerPoint.Slide.12", RdImage.GetImage("Office/PowerPoint", 32));
		}
	}
}
