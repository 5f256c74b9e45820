/*
 * Checks that RQSApp values map to names from the NamesOfProducts resources, and that AppNameUtils
 * reads the title and file version from assembly metadata and lets the current application name be
 * set and put back.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Core.Enums;
using Core.Extensions;
using Core.Logging;
using Core.Properties;
using Core.Utils;
using Xunit;

namespace Core.Tests
{
    public class ProductIdentityTests
    {
        [Fact]
        public void RQSAppNames_ComeFromTheProductNameResources()
        {
            Assert.Equal("Reuse Knowledge Manager", NamesOfProducts.KM);
            Assert.Equal(NamesOfProducts.KM, RQSApp.KM.GetRQSAppName());
            Assert.Equal(NamesOfProducts.INTEROPERABILITYStudio, RQSApp.SIP.GetRQSAppName());
            Assert.Equal(NamesOfProducts.SESBatch, RQSApp.BatchProccess.GetRQSAppName());
            // Assert.Equal compares sequences in order, so GetRQSApps must list every enum member
            // in declaration order.
            Assert.Equal(Enum.GetNames(typeof(RQSApp)), RQSAppExtensions.GetRQSApps().Select(app => app.ToString()));
        }

        [Fact]
        public void AppTitle_ComesFromAssemblyMetadataAndCanBeSet()
        {
            Assembly core = typeof(AppNameUtils).Assembly;
            Assert.Equal("Core", AppNameUtils.GetTitleFromAssembly(core));
            Assert.Equal("Core - " + FileVersionInfo.GetVersionInfo(core.Location).FileVersion, AppNameUtils.ConcatVersion("Core", core));

            // The log takes its folder from the title when it is built, so it is built first.
            CoreLog.GetInstance();
            // The previous title is saved so the finally restores it for other tests in the same
            // process.
            string previousTitle = AppNameUtils.GetCurrentExeTitle();
            try
            {
                AppNameUtils.SetCurrentAppName("Identity test");
                Assert.Equal("Identity test", AppNameUtils.CurrentExeTitle);
            }
            finally
            {
                AppNameUtils.SetCurrentAppName(previousTitle);
            }
        }
    }
}
