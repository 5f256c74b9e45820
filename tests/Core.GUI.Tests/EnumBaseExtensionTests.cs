/*
 * Tests enum-to-text and text-to-enum conversion against the EnumTexts resources embedded in the
 * test assembly, plus the Display attribute. It also tests the report of enum values that have no
 * text.
 */
using System.ComponentModel.DataAnnotations;
using System.Resources;
using Core.GUI.BaseUtils;
using Core.GUI.Extensions;
using Core.GUI.Tests.Enums;
using Xunit;

namespace Core.GUI.Tests.Enums
{
    public enum Fruit
    {
        Apple,
        Plum,
        /// <summary>
        /// The report below lists only Fig, so Pear, named here, is not reported as missing.
        /// </summary>
        [Display(Name = "Golden pear")]
        Pear,
        Fig
    }
}

namespace Core.GUI.Tests
{
    public class EnumBaseExtensionTests
    {
        private static readonly ResourceManager Texts = new ResourceManager("Core.GUI.Tests.EnumTexts", typeof(EnumBaseExtensionTests).Assembly);

        [Fact]
        public void EnumText_RoundTripsThroughTheResourcesAndTheDisplayName()
        {
            Assert.Equal("Red plum", Fruit.Plum.ToString(Texts));
            Assert.Equal("Apl", Fruit.Apple.ToString(Texts, "Short"));
            Assert.Equal("Golden pear", Fruit.Pear.ToString(Texts));
            // Fig has neither a resource text nor a Display name, so ToString gives null rather
            // than "Fig".
            Assert.Null(Fruit.Fig.ToString(Texts));

            // Parsing ignores case, and text matching no value falls back to Apple, the value 0.
            Assert.Equal(Fruit.Plum, "red PLUM".ToEnum<Fruit>(Texts));
            Assert.Equal(Fruit.Pear, "Golden pear".ToEnum<Fruit>(Texts));
            Assert.Equal(Fruit.Apple, "unknown".ToEnum<Fruit>(Texts));
            // Plum's value 1 plus 3 gives 4.
            Assert.Equal(4, Fruit.Plum.ToInt(3));
        }

        [Fact]
        public void CheckAllEnumsAreInResources_ListsEachValueWithoutText()
        {
            string report = EnumBaseExtensionBaseTest.CheckAllEnumsAreInResources(Texts, typeof(Fruit), "Core.GUI.Tests.Enums", out int errors);

            // One error, for Fig; the report has one line per value without text, written as
            // "Type: " and the full name of the enum value.
            Assert.Equal(1, errors);
            Assert.Equal("Type: Core.GUI.Tests.Enums.Fruit.Fig", report.Trim());
        }
    }
}
