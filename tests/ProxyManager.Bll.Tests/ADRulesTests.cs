/*
 * Saves Active Directory rules and reads them back through the DbProxy_AD_Rules settings file, and
 * checks the message given for a null rule list.
 */
using System.Collections.ObjectModel;
using Cake.DomainReuser.BLL;
using Xunit;

namespace ProxyManager.Bll.Tests
{
    public class ADRulesTests
    {
        [Fact]
        public void SavedRules_AreReadBack()
        {
            using (new SettingsFileScope("DbProxy_AD_Rules"))
            {
                string errorMessage;

                // The scope removed any existing file, so the rule list starts empty.
                Assert.Empty(ADRulesManager.GetAdRules());
                Assert.True(ADRulesManager.SaveRules(new ObservableCollection<ADRule> { new ADRule(), new ADRule() }, out errorMessage));
                Assert.Equal(2, ADRulesManager.GetAdRules().Count);
            }
        }

        [Fact]
        public void SaveRules_WithoutRules_SaysSo()
        {
            string errorMessage;

            // A null collection is refused, and the out message is set to the matching resource
            // string.
            Assert.False(ADRulesManager.SaveRules(null, out errorMessage));
            Assert.Equal(ActiveDirectoryIntegrationResources.ADRulesParameterNotRecived, errorMessage);
        }
    }
}
