/*
 * Tests TypeChecker, which runs a per-type predicate over the types of assemblies that are in a
 * folder, at a path or already loaded. It also tests TypesCheck's classification of values. The
 * predicate RejectBad logs each type it sees and fails any type whose name starts with "Bad". The
 * tests read the returned log to confirm which types were visited and that the messages from every
 * assembly and from the filter are kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Core.Testing;
using Core.ValidTypes;
using Xunit;

namespace Core.Tests
{
    public class TypeCheckerTests
    {
        /// <summary>
        /// Logging comes before the decision, so the log shows every type visited, including those
        /// checked after an earlier failure.
        /// </summary>
        private static bool RejectBad(Type type, StringBuilder log)
        {
            log.AppendLine("checked " + type.FullName);
            return !type.Name.StartsWith("Bad");
        }

        [Fact]
        public void ValidateAssembliesInDirectory_ChecksEveryAssemblyAndKeepsAllMessages()
        {
            string folder = Path.Combine(Path.GetTempPath(), "TypeChecker" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // One failing and one passing assembly. The overall result is false, yet the log
                // still lists GoodOne from the second assembly, so checking continues past the
                // first failure. Hidden is not public, and the log shows it is not visited.
                SampleAssembly.Write(folder, "TypeCheckerFirst.dll", "anycpu", "namespace Checked { public class BadOne {} }");
                SampleAssembly.Write(folder, "TypeCheckerSecond.dll", "anycpu", "namespace Checked { public class GoodOne {} class Hidden {} }");

                Assert.False(TypeChecker.ValidateAssembliesInDirectory(folder, RejectBad, out StringBuilder log));

                Assert.Contains("checked Checked.BadOne", log.ToString());
                Assert.Contains("checked Checked.GoodOne", log.ToString());
                Assert.DoesNotContain("Hidden", log.ToString());
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ValidateAssemblyByPath_FailsAnAssemblyWhoseTypesCannotLoad()
        {
            string folder = Path.Combine(Path.GetTempPath(), "TypeChecker" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // The base type of this assembly's types is missing. Validation returns false and
                // logs something, whether or not non-public types are included.
                string broken = SampleAssembly.WriteWithMissingBase(folder, "TypeChecker");

                Assert.False(TypeChecker.ValidateAssemblyByPath(broken, RejectBad, out StringBuilder log));
                Assert.NotEmpty(log.ToString());
                Assert.False(TypeChecker.ValidateAssemblyByPath(broken, RejectBad, out log, includeNonPublicTypes: true));
                Assert.NotEmpty(log.ToString());
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ValidatePublicTypesInAssembly_KeepsWhatTheFilterLogged()
        {
            Assert.True(TypeChecker.ValidatePublicTypesInAssembly(typeof(TypeCheckerTests).Assembly, RejectBad, out StringBuilder log,
                (assembly, filterLog) => filterLog.AppendLine("filtered " + assembly.GetName().Name) != null));

            Assert.StartsWith("filtered Core.Tests", log.ToString());
            Assert.Contains("checked Core.Tests.TypeCheckerTests", log.ToString());
        }

        [Fact]
        public void TypesCheck_ClassifiesNumbersTextAndKeyedLists()
        {
            // A decimal yields the double 12.5, and the numeric string "12" is also numeric, while
            // "twelve" is not.
            Assert.True(TypesCheck.IsNumericValue(12.5m, out string text, out double? number));
            Assert.Equal(12.5, number);
            Assert.True(TypesCheck.IsNumericValue("12", out text, out number));
            Assert.False(TypesCheck.IsNumericValue("twelve"));
            Assert.True(TypesCheck.IsNumericType(typeof(ushort)));

            // A list of ints counts as a string value, given as its JSON text "[1,2]".
            Assert.True(TypesCheck.IsStringValue(new List<int> { 1, 2 }, out string json));
            Assert.Equal("[1,2]", json);

            var scores = new Dictionary<string, double> { { "a", 1 } };
            // A Dictionary<string, double> counts as an enumerable of keyed numbers and is handed
            // back as the same instance. It is not accepted as an enumerable of string values.
            Assert.True(TypesCheck.IsIEnumerableOfNumericValues(scores, out IEnumerable<KeyValuePair<string, double>> numbers));
            Assert.Same(scores, numbers);
            Assert.False(TypesCheck.IsIEnumerableOfStringValues(scores, out _));
        }
    }
}
