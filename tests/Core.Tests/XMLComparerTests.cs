/*
 * Compare tells whether the first paragraph of two word-processing XML documents differs in its
 * run text or its run properties. An empty input counts as a change unless the other input is
 * blank too.
 */
using Xunit;

namespace Core.Tests
{
    public class XMLComparerTests
    {
        /// <summary>
        /// {0} fills the run properties and {1} the run text, so each case changes only one of them
        /// against the stored bold "Hi".
        /// </summary>
        private const string Format = "<w:wordDocument xmlns:w=\"http://schemas.microsoft.com/office/word/2003/wordml\"><w:body><w:p><w:r><w:rPr>{0}</w:rPr><w:t>{1}</w:t></w:r></w:p></w:body></w:wordDocument>";

        [Theory]
        [InlineData("<w:b/>", "Hi", false)]
        [InlineData("", "Hi", true)]
        [InlineData("<w:b/>", "Hello", true)]
        [InlineData("<w:b/><w:sz w:val=\"28\"/>", "Hi", true)]
        [InlineData("<w:b/><w:color w:val=\"FF0000\"/>", "Hi", true)]
        public void Compare_TellsWhetherTheFirstParagraphChanged(string incomingProperties, string incomingText, bool changed)
        {
            // The stored side is always bold "Hi". Only the identical first case reports no
            // change; dropping bold, changing the text, or adding a size or a colour each counts
            // as a change.
            string stored = string.Format(Format, "<w:b/>", "Hi");

            Assert.Equal(changed, XMLComparer.Compare(stored, string.Format(Format, incomingProperties, incomingText)));
        }

        [Fact]
        public void Compare_SeesAChangeWhenOnlyOneSideIsEmpty()
        {
            string stored = string.Format(Format, "<w:b/>", "Hi");

            Assert.True(XMLComparer.Compare(stored, ""));
            Assert.True(XMLComparer.Compare("", stored));
            // An empty string and a whitespace-only string both count as blank, so no change is
            // seen.
            Assert.False(XMLComparer.Compare("", " "));
        }
    }
}
