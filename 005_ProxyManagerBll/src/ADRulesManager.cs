/*
 * Stores and loads a collection of ADRule objects as one setting of an XML configuration file.
 * Saving turns the collection into XmlSerializer text, wraps that text again with
 * Serializer.Serialize, and writes it under the "ADRules" setting of the configuration named by
 * AdRulesName; loading runs the same steps in reverse. BaseXmlConfigurationFile is used through
 * static calls, so each read or write opens the configuration, touches the setting and closes it
 * within one method. Loading returns an empty collection when the setting is missing or cannot be
 * parsed.
 */
namespace ProxyManager.Bll
{
    using Cake.DomainReuser.BLL;
    using Core.Logging;
    using Core.NewtonsoftSerialization;
    using System;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Xml.Serialization;
    using Privara.Settings;

    public static class ADRulesManager
    {
        #region Public members

        /// <summary>
        /// Returns true only when the rules were converted and written. A null collection or a
        /// blank result at either conversion step sets errorMessage to the
        /// ADRulesParameterNotRecived resource, while a failed write reports the exception message
        /// instead.
        /// </summary>
        public static bool SaveRules(ObservableCollection<ADRule> rules, out string errorMessage)
        {
            bool returnValue = false;
            if (rules != null)
            {
                var data = SerializeRules(rules);
                if (!string.IsNullOrWhiteSpace(data))
                {
                    // The XML text is wrapped a second time here, so GetAdRules must apply
                    // Serializer.Deserialize<string> before it can parse the XML.
                    var serializedData = Serializer.Serialize(data, null, false);
                    if (!string.IsNullOrWhiteSpace(serializedData))
                    {
                        returnValue = WriteRulesConfig(serializedData, out errorMessage);
                    }
                    else
                    {
                        errorMessage = ActiveDirectoryIntegrationResources.ADRulesParameterNotRecived;
                    }
                }
                else
                {
                    errorMessage = ActiveDirectoryIntegrationResources.ADRulesParameterNotRecived;
                }
            }
            else
            {
                errorMessage = ActiveDirectoryIntegrationResources.ADRulesParameterNotRecived;
            }
            return returnValue;
        }

        #endregion

        #region Private Members

        private const string AdRulesName = "DbProxy_AD_Rules";
        private const string AdRulesSetting = "ADRules";

        /// <summary>
        /// Returns the XmlSerializer text for the whole collection, or string.Empty for null. An
        /// empty collection still yields a root element, so SaveRules goes on to write it.
        /// </summary>
        private static string SerializeRules(ObservableCollection<ADRule> rules)
        {
            string returnValue = string.Empty;
            if (rules != null)
            {
                var stringWriter = new System.IO.StringWriter();
                var xmlSerializer = new XmlSerializer(typeof(ObservableCollection<ADRule>));
                xmlSerializer.Serialize(stringWriter, rules);
                returnValue = stringWriter.ToString();
                stringWriter.Close();
            }
            return returnValue;
        }

        private static bool WriteRulesConfig(string rulesData, out string msg)
        {
            msg = null;
            try
            {
                // WriteSetting, Save and Close take no file name and act on the configuration
                // opened here, so this call must come first.
                BaseXmlConfigurationFile.Open(AdRulesName);
                BaseXmlConfigurationFile.WriteSetting(AdRulesSetting, rulesData);
                BaseXmlConfigurationFile.Save();
                BaseXmlConfigurationFile.Close();

                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and turned into a false result with the message in msg, so
                // SaveRules never throws from the write.
                CoreLog.GetInstance().WriteException(ex);
                msg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns a collection and never null. A blank setting or text that fails to unwrap or
        /// parse leaves the new empty collection in place. Exceptions from ReadRulesConfig are
        /// outside the try and are not caught here.
        /// </summary>
        public static ObservableCollection<ADRule> GetAdRules()
        {
            var returnValue = new ObservableCollection<ADRule>();
            
            var serializedRules = ReadRulesConfig();
            try
            {
                var rules = DeserializeRules(Serializer.Deserialize<string>(serializedRules, null, false));
                if(rules != null)
                    returnValue = rules;
            }
            catch
            { }
            return returnValue;
        }

        /// <summary>
        /// Returns null for blank input or for XML that fails to deserialize. GetAdRules treats
        /// that null as having no rules.
        /// </summary>
        private static ObservableCollection<ADRule> DeserializeRules(string rulesData)
        {
            ObservableCollection<ADRule> returnValue = null;
            if (!string.IsNullOrWhiteSpace(rulesData))
            {
                var sr = new StringReader(rulesData);
                var xmlSrlzr = new XmlSerializer(typeof(ObservableCollection<ADRule>));
                try
                {
                    returnValue = (ObservableCollection<ADRule>)xmlSrlzr.Deserialize(sr);
                }
                catch (Exception) { }

                sr.Close();
            }
            return returnValue;
        }

        private static string ReadRulesConfig()
        {
            BaseXmlConfigurationFile.Open(AdRulesName);
            // A missing setting reads as string.Empty because of the default argument.
            var data = BaseXmlConfigurationFile.GetSetting(AdRulesSetting, string.Empty);
            BaseXmlConfigurationFile.Close();
            return data;
        }
        #endregion

    }
}
