/*
 * The test generates every edition file for a product and copies one of them into the test host's
 * base folder. It then reads that file back through CompilationModeReader. The reader must yield
 * exactly that edition and the product title stored under the given resource key. The generator's
 * output location is derived from a "lac" folder beside Core.dll, which the test creates when it
 * is missing. The finally block removes the copied mode file, the generated folders and any lac
 * folder the test itself created.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Core.CompilationMode;
using Core.Properties;
using Xunit;

namespace Core.Tests
{
    public class EditionTests
    {
        [Theory]
        [InlineData("KM", "KM_RALSAREN", "KM_RALSAREN")]
        [InlineData("VV", "VV_RQA_Studio", "RQA")]
        [InlineData("EngineeringStudio", "EngineeringStudio_LectorAndTechnologicalPreview", "EngineeringStudio_LectorAndTechnologicalPreview")]
        public void GeneratedEditionFile_IsReadBackWithItsEditionAndTitle(string product, string edition, string titleKey)
        {
            // The generator writes each edition to <lac>\..\<product>Type\<edition>\<product>Type, the lac
            // folder being searched from Core.dll's folder; the reader reads <product>Type from the base folder.
            string lac = Path.Combine(Path.GetDirectoryName(typeof(CompilationModeGenerator).Assembly.Location), "lac");
            // GetFullPath resolves ".." and collapses the doubled separators, so the root is a
            // sibling of lac. For example, the root is "KMType" for the KM product.
            string generatedRoot = Path.GetFullPath(lac + @"\\..\\" + product + "Type");
            string modeFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, product + "Type");
            // This records whether the test is creating lac, so that cleanup deletes lac only in
            // that case.
            bool lacCreated = !Directory.Exists(lac);
            Directory.CreateDirectory(lac);
            try
            {
                StringBuilder log = null;
                string title = null;
                object mode = null;
                bool generated = Generate(product, ref log);
                // The copy overwrites any mode file left in the base folder, because the reader
                // only looks there.
                File.Copy(Path.Combine(Path.GetFullPath(generatedRoot + @"\\" + edition), product + "Type"), modeFile, true);
                switch (product)
                {
                    // Single requires each reader to return exactly one mode.
                    case "KM": mode = CompilationModeReader.ReadCompilationModeKMFromFile(ref title).Single(); break;
                    case "VV": mode = CompilationModeReader.ReadCompilationModeVVFromFile(ref title).Single(); break;
                    case "EngineeringStudio": mode = CompilationModeReader.ReadCompilationModeEngineeringStudioFromFile(ref title).Single(); break;
                }

                Assert.True(generated, log.ToString());
                Assert.Equal(edition, mode.ToString());
                // The title key can differ from the edition. For example, edition VV_RQA_Studio is
                // expected to carry the title stored under "RQA".
                Assert.Equal(NamesOfProducts.ResourceManager.GetString(titleKey), title);
            }
            finally
            {
                File.Delete(modeFile);
                // This matches folders by path prefix, so any folder in lac's parent whose full
                // path begins with the generated root is deleted, not just the root itself.
                foreach (string folder in Directory.GetDirectories(Path.GetDirectoryName(lac)).Where(f => f.StartsWith(generatedRoot)))
                {
                    Directory.Delete(folder, true);
                }
                if (lacCreated)
                {
                    Directory.Delete(lac);
                }
            }
        }

        /// <summary>
        /// Product names other than "KM" and "VV" fall through to the EngineeringStudio generator.
        /// </summary>
        private static bool Generate(string product, ref StringBuilder log)
        {
            switch (product)
            {
                case "KM": return CompilationModeGenerator.GenerateAllKMTypes(ref log);
                case "VV": return CompilationModeGenerator.GenerateAllVVTypes(ref log);
                default: return CompilationModeGenerator.GenerateAllEngineeringStudioTypes(ref log);
            }
        }
    }
}
