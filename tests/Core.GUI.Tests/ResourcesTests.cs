/*
 * These tests check the product and image resources that the GUI assembly exposes. The first test
 * collects each product's AppName and AppDescription strings. It requires that none is blank, that
 * no two names or two descriptions are equal, and that the DMS license-mode name matches the DMS
 * app name. The second test reflects over three icon catalogue classes and reads every public
 * static string. It checks that each one is a pack URI into this assembly whose path is an entry
 * of the compiled g.resources.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Resources;
using Core.GUI.Resources;
using Core.GUI.Resources.DMS;
using Core.GUI.Resources.Engineering;
using Core.GUI.Resources.IBMRationalDoors;
using Core.GUI.Resources.KM;
using Core.GUI.Resources.Quality;
using Core.GUI.Resources.RAT;
using Core.GUI.Resources.Traceability;
using Core.GUI.Resources.VandV;
using Xunit;

namespace Core.GUI.Tests
{
    public class ResourcesTests
    {
        private const string PackPrefix = "pack://application:,,,/Core.GUI;component/";

        [Fact]
        public void ProductNamesAndDescriptions_AreDistinctTexts()
        {
            string[] names = { DMSResources.AppName, EngineeringResources.AppName, KMResources.AppName, QualityResources.AppName, RATResources.AppName, TraceabilityResources.AppName, VandVResources.AppName, IBMRationalDoorsResources.AppName, IBMRationalDOORS_NextGeneration.AppName, PTCIntegrityResources.AppName };
            string[] descriptions = { DMSResources.AppDescription, EngineeringResources.AppDescription, QualityResources.AppDescription, RATResources.AppDescription, TraceabilityResources.AppDescription, VandVResources.AppDescription, IBMRationalDoorsResources.AppDescription, IBMRationalDOORS_NextGeneration.AppDescription, PTCIntegrityResources.AppDescription };

            Assert.All(names.Concat(descriptions), text => Assert.False(string.IsNullOrWhiteSpace(text)));
            // Distinct uses ordinal string equality, so two names that differ only in letter case
            // still count as different.
            Assert.Equal(names.Length, names.Distinct().Count());
            Assert.Equal(descriptions.Length, descriptions.Distinct().Count());
            Assert.Equal(LicenseModeResources.DMSName, DMSResources.AppName);
        }

        [Fact]
        public void IconCatalogues_PointAtImagesInTheAssembly()
        {
            Assembly assembly = typeof(SysMLResources).Assembly;
            string[] embedded;
            // The WPF build compiles the assembly's images into this manifest resource, and
            // ResourceReader lists its entries as key and value pairs.
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream("Core.GUI.g.resources")))
            {
                embedded = reader.Cast<DictionaryEntry>().Select(entry => (string)entry.Key).ToArray();
            }

            // GetFields with Public and Static also returns const fields, and GetValue(null) reads
            // them. A public static field that is not a string would make the cast throw.
            var paths = new[] { typeof(ArcadiaResources), typeof(SysMLResources), typeof(VisioResources) }
                .SelectMany(type => type.GetFields(BindingFlags.Public | BindingFlags.Static))
                .Select(field => (string)field.GetValue(null))
                .ToArray();

            // This lower bound stops Assert.All from passing with nothing to check when reflection
            // finds few or no fields.
            Assert.True(paths.Length > 250);
            Assert.All(paths, path =>
            {
                Assert.StartsWith(PackPrefix, path);
                Assert.Contains(path.Substring(PackPrefix.Length).ToLowerInvariant(), embedded);
            });
        }
    }
}
