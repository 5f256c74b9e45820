/*
 * These tests cover Core helper types and extension methods: the ordered PRIVARAHashSet, bulk
 * collection notifications, NotifiableEntity, the static ProgressManager event and the Result
 * type. They also cover comma-separated text for collections, value and enum helpers, support code
 * generation, console output and an upward file search. The file search builds a temporary folder
 * tree and deletes it afterwards. Tests that change process-wide state, such as Console.Out or a
 * static event, undo the change before they assert.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.IO;
using Core.Extensions;
using Core.FileSystemUtils;
using Core.Structures;
using Xunit;

namespace Core.Tests
{
    public class HelpersTests
    {
        private enum Colour
        {
            [Display(Name = "Dark red", Description = "A deep red", Order = 2)]
            DarkRed,
            Plain
        }

        private class Person : NotifiableEntity
        {
            private string name;

            public string Name
            {
                get { return name; }
                set { name = value; OnPropertyChanged(); }
            }
        }

        [Fact]
        public void PRIVARAHashSet_KeepsInsertionOrderAndIndexesThroughInsertsAndRemovals()
        {
            var set = new PRIVARAHashSet<string>(new[] { "a", "b", "c" });

            // A duplicate is rejected, and the set stays [a, b, c].
            Assert.False(set.Add("b"));
            set.Insert(0, "z");
            // Trace: [a, b, c] becomes [z, a, b, c] after the first insert, then [z, a, m, b, c].
            set.Insert(2, "m");
            Assert.Equal(new[] { "z", "a", "m", "b", "c" }, set);
            set.Remove("a");
            Assert.Equal(1, set.IndexOf("m"));
            // After "a" is removed the set is [z, m, b, c], and removing index 3 drops "c".
            set.RemoveAt(3);
            set[1] = "q";
            Assert.Equal(new[] { "z", "q", "b" }, set);
            Assert.Equal("b", set[2]);
            // The set is [z, q, b]. Writing "z", which is already at index 0, into index 2
            // replaces "b" and drops the earlier "z", leaving [q, z].
            set[2] = "z";
            Assert.Equal(new[] { "q", "z" }, set);
            Assert.True(set.IsProperSubsetOf(new[] { "b", "q", "z", "y" }));
        }

        [Fact]
        public void Notifications_BulkCollectionChangesEntityPropertiesAndProgress()
        {
            var collection = new ObservableCollectionExtended<int>(new List<int> { 1 });
            var actions = new List<NotifyCollectionChangedAction>();
            collection.CollectionChanged += (s, e) => actions.Add(e.Action);
            collection.AddRange(new[] { 2, 3, 4 }, true);
            collection.RemoveRange(new[] { 1, 3 }, false);
            Assert.Equal(new[] { 2, 4 }, collection);
            // The two bulk calls together raise exactly one event, a Reset, rather than one event
            // per item.
            Assert.Equal(NotifyCollectionChangedAction.Reset, Assert.Single(actions));

            var person = new Person();
            var changed = new List<string>();
            PropertyChangedEventHandler handler = (s, e) => changed.Add(e.PropertyName);
            person.PropertyChanged += handler;
            // OnPropertyChanged is called with no argument, yet the event reports "Name".
            person.Name = "Ann";
            Assert.Equal(new[] { "Name" }, changed);
            Assert.True(person.IsPropertyChangedtHandlerRegistered(handler));
            // A registered handler can be found either by the delegate or by its MethodInfo.
            Assert.True(person.IsPropertyChangedtHandlerRegistered(handler.Method));

            ProgressInfo received = null;
            Action<ProgressInfo> listener = p => received = p;
            ProgressManager.ProgressUpdated += listener;
            var progress = new ProgressInfo { CurrentCount = 1, TotalCount = 4, PercentProgress = 25 };
            ProgressManager.UpdateProgress(progress);
            // ProgressUpdated is static, so the listener is removed before asserting to keep it
            // from leaking into other tests.
            ProgressManager.ProgressUpdated -= listener;
            Assert.Same(progress, received);
        }

        [Fact]
        public void Result_RunsTheHandlerOfItsOutcome()
        {
            // The value converts implicitly to a success, and the string converts to a failure.
            Result<int, string> success = 5;
            Result<int, string> failure = "broken";
            int value = 0;
            string error = null;

            // On success only the IfSucceeded handler runs, so Else leaves error null.
            success.IfSucceeded(v => value = v).Else(e => error = e);
            failure.IfSucceeded(v => value = -1).Else(e => error = e);

            Assert.Equal(5, value);
            Assert.Equal("broken", error);
            Assert.Equal("Result failed with error: broken", failure.ToString());
        }

        [Fact]
        public void CollectionAndEnumerableExtensions_WriteAndReadCommaSeparatedText()
        {
            string listText = CollectionExtensions.CollectionToString(new List<string> { "a,b", "say \"hi\"" });
            // Items are quoted in CSV style. "a,b" is wrapped because it contains a comma, and
            // each quote in say "hi" is doubled inside the wrapping quotes.
            Assert.Equal("\"a,b\",\"say \"\"hi\"\"\"", listText);
            Assert.Equal(new List<string> { "a,b", "say \"hi\"" }, CollectionExtensions.CreateCollectionFromString(listText, typeof(List<string>)));

            string mapText = CollectionExtensions.CollectionToString(new Dictionary<string, int> { { "x", 1 }, { "y", 2 } });
            // A dictionary is written as key:value pairs separated by commas.
            Assert.Equal("x:1,y:2", mapText);
            Assert.Equal(new Dictionary<string, int> { { "x", 1 }, { "y", 2 } }, CollectionExtensions.CreateCollectionFromString(mapText, typeof(Dictionary<string, int>)));
            Assert.True(CollectionExtensions.IsCollectionType(typeof(int[])));
            // string is not treated as a collection, even though it enumerates chars.
            Assert.False(CollectionExtensions.IsCollectionType(typeof(string)));

            Assert.Equal("a-b-c", new[] { "a", "b", "c" }.ToJoinedString("-"));
            Assert.Equal("c-b-a", new[] { "a", "b", "c" }.ToReverseJoinedString("-"));
            // An empty sequence gives null, not an empty string.
            Assert.Null(new string[0].ToJoinedString("-"));
        }

        [Fact]
        public void ValueExtensions_MapDbTypesReadDisplayInfoCloneAndCompare()
        {
            Assert.Equal(typeof(long), DbType.Int64.GetSystemType());
            // DbType.Xml has no mapped system type, so the result is null.
            Assert.Null(DbType.Xml.GetSystemType());

            Assert.Equal(("Dark red", "A deep red", (int?)2), Colour.DarkRed.GetDisplayInfo());
            // An enum member without a Display attribute gives a tuple of three nulls.
            Assert.Equal((null, null, null), Colour.Plain.GetDisplayInfo());

            string[] original = { "a", "b" };
            string[] copy = original.Clone<string[]>();
            Assert.NotSame(original, copy);
            Assert.Equal(original, copy);

            Assert.Equal(2, original.GetPropertyValue<int>("Length"));
            Assert.True(new List<int> { 1, 2 }.CompareObjects(new List<int> { 1, 2 }));
            // CompareObjects is order-sensitive, so the same items in another order are unequal.
            Assert.False(new List<int> { 1, 2 }.CompareObjects(new List<int> { 2, 1 }));

#pragma warning disable CS0618
            var date = new DateTime(2024, 3, 14, 13, 5, 9);
            string dateText = date.ToStringAmericanEnglishCulture();
            // The hour 13 is shown as 1 with PM, and month and hour are not zero-padded.
            Assert.Equal("3/14/2024 1:05:09 PM", dateText);
            Assert.True(dateText.ToDateTimeAmericanEnglishCulture(out DateTime parsed));
#pragma warning restore CS0618
            Assert.Equal(date, parsed);
        }

        [Fact]
        public void CodeGenerator_MakesSupportCodesWithPrefixDateAndFourSymbols()
        {
            string today = DateTime.Now.ToString("yyMMdd");

            Assert.Matches("^ERR-" + today + "-[A-HJ-NP-Z2-9]{4}$", CodeGenerator.GenerateCode(OperationTypeCode.Error));
            // An explicit prefix replaces the default one.
            Assert.Matches("^SUP-" + today + "-[A-HJ-NP-Z2-9]{4}$", CodeGenerator.GenerateCode(OperationTypeCode.Info, "SUP"));
        }

        [Fact]
        public void WriteMessageInConsole_WritesTheMessageLine()
        {
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                "disk almost full".WriteMessageInConsole(ConsoleMessageType.Warning);
            }
            finally
            {
                // The original writer is restored in finally, so a failure does not leave Console
                // redirected for later tests.
                Console.SetOut(console);
            }

            Assert.Contains("disk almost full" + Environment.NewLine, output.ToString());
        }

        [Fact]
        public void GetLastFileWithFileNameLookupUpwards_FindsTheNewestFileWithinTheGivenLevels()
        {
            string root = Path.Combine(Path.GetTempPath(), "Lookup" + Guid.NewGuid().ToString("N"));
            string start = Path.Combine(root, "a", "b", "c");
            Directory.CreateDirectory(start);
            try
            {
                string older = Path.Combine(root, "a", "b", "old", "report.log");
                string newer = Path.Combine(root, "a", "b", "new", "report.log");
                Directory.CreateDirectory(Path.GetDirectoryName(older));
                Directory.CreateDirectory(Path.GetDirectoryName(newer));
                File.WriteAllText(older, "");
                File.WriteAllText(newer, "");
                // Setting the older file back a day makes the choice depend on write time rather
                // than on creation order.
                File.SetLastWriteTimeUtc(older, DateTime.UtcNow.AddDays(-1));
                File.WriteAllText(Path.Combine(root, "a", "setup.log"), "");

                // With one level, the search reaches root/a/b and its subfolders, where both
                // copies live, and returns the newer one.
                Assert.Equal(newer, FileSystemUtilsModule.GetLastFileWithFileNameLookupUpwards(start, "report.log", 1));
                // setup.log is in root/a, beyond one level up from the start folder, so the search
                // finds nothing and returns "" rather than null.
                Assert.Equal("", FileSystemUtilsModule.GetLastFileWithFileNameLookupUpwards(start, "setup.log", 1));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
