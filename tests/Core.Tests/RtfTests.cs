using Core.Rtf;
using Xunit;

namespace Core.Tests
{
    public class RtfTests
    {
        [Fact]
        public void ToRtfDocument_WrapsTwoLinesInOneDocument()
        {
            string rtf = RtfEncoder.ToRtfDocument("first line\r\nsecond {line}");

            Assert.StartsWith("{\\rtf1\\ansi\\ansicpg1252", rtf);
            Assert.Contains("first line\\par", rtf);
            Assert.Contains("second \\{line\\}", rtf);
            Assert.EndsWith("}", rtf);
        }
    }
}
