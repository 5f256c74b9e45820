/*
 * The tests check that GetOleObjectType names the ProgID for data it recognises. For Office
 * documents, the test builds a minimal zip package in memory with a single part and passes the
 * package bytes to GetOleObjectType. The Theory maps each part path to the ProgID the method must
 * report. Bytes the method does not recognise give a null result.
 */
using System.IO;
using System.IO.Compression;
using Core.Extensions;
using Xunit;

namespace Core.Tests
{
    public class ByteExtensionTests
    {
        [Theory]
        [InlineData("xl/workbook.xml", "<workbook/>", "Excel.Sheet.12")]
        [InlineData("visio/document.xml", "<VisioDocument/>", "Visio.Drawing.15")]
        [InlineData("word/document.xml", "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body><w:p><w:r><w:t>x</w:t></w:r></w:p></w:body></w:document>", "Word.Document.12")]
        [InlineData("ppt/presentation.xml", "<presentation/>", "PowerPoint.Slide.12")]
        public void GetOleObjectType_NamesTheOfficePackage(string entryName, string entryContent, string progId)
        {
            var zip = new MemoryStream();
            // leaveOpen is true so that the MemoryStream can still be read after the archive is
            // disposed. Disposing the archive writes the zip's central directory.
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            using (var writer = new StreamWriter(archive.CreateEntry(entryName).Open()))
            {
                writer.Write(entryContent);
            }

            var type = zip.ToArray().GetOleObjectType();

            Assert.Equal(progId, type.Item1);
            // Item2 is only required to be present; the test does not check its contents.
            Assert.NotNull(type.Item2);
        }

        [Fact]
        public void GetOleObjectType_NamesPdfAndRejectsOtherData()
        {
            // These six leading bytes must be reported with the PDF reader's ProgID.
            Assert.Equal("AcroExch.Document.DC", new byte[] { 0x25, 0x50, 0x44, 0x46, 0x2D, 0x31 }.GetOleObjectType().Item1);
            // For unknown content the whole result is null, not a tuple with empty items.
            Assert.Null(new byte[] { 1, 2, 3 }.GetOleObjectType());
        }
    }
}
