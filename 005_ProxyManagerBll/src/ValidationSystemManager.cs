/*
 * Stores and reads which validation system is active, either "AD" or "Builtin", in the XML
 * configuration file named DbProxyManagerValidationSystem. The value is serialized before it is
 * written and deserialized when it is read back. Each access opens that file through
 * BaseXmlConfigurationFile, works on it, and closes it.
 */
using Core;
using Core.Logging;
using Core.NewtonsoftSerialization;
using System;
using Privara.Settings;

namespace ProxyManager.Bll
{
    public static class ValidationSystemManager
    {
        private const string ValidationSystemConfigKey = "ValidationSystem";
        private const string ValidationSystemConfigDefaultValue = "Builtin";
        public const string ValidationSystemConfigADValue = "AD";

        private const string DbProxyManagerValidationSystem_FileName = "DbProxyManagerValidationSystem";

        public static bool SaveValidationSystem(string validationSystem, out string errorMessage)
        {
            if (!string.IsNullOrWhiteSpace(validationSystem))
            {
                // The comparison ignores case, so "ad" is stored as "AD", and any other text, such
                // as "ldap", is stored as "Builtin".
                validationSystem = string.Compare(validationSystem, ValidationSystemConfigADValue, true) != 0 ? ValidationSystemConfigDefaultValue : ValidationSystemConfigADValue;
            }
            else
            {
                validationSystem = ValidationSystemConfigDefaultValue;
            }

            return SaveConfigurationValidationSystem(Serializer.Serialize(validationSystem), out errorMessage);
        }

        /// <summary>
        /// Returns false with the exception message when opening, writing or saving the file fails;
        /// on success msg stays empty.
        /// </summary>
        private static bool SaveConfigurationValidationSystem(string newValidationSystem, out string msg)
        {
            bool result = false;
            msg = string.Empty;
            try
            {
                BaseXmlConfigurationFile.Open(DbProxyManagerValidationSystem_FileName);
                BaseXmlConfigurationFile.WriteSetting(ValidationSystemConfigKey, newValidationSystem);
                BaseXmlConfigurationFile.Save();
                BaseXmlConfigurationFile.Close();
                result = true;
            }
            catch (Exception exception)
            {
                CoreLog.GetInstance().WriteException(exception);
                msg = exception.Message;
            }

            return result;
        }

        /// <summary>
        /// Defaults to the built-in system; only a value that is exactly "AD" after deserializing
        /// turns it off.
        /// </summary>
        public static void ReadConfigurations(out bool useBuiltinValidationSystem)
        {
            useBuiltinValidationSystem = true;

            // Validation System
            BaseXmlConfigurationFile.Open(DbProxyManagerValidationSystem_FileName);
            var serializedValidationSystem = BaseXmlConfigurationFile.GetSetting(ValidationSystemConfigKey, ValidationSystemConfigDefaultValue);     // jsonserializer

            BaseXmlConfigurationFile.Close();

            string strValidationSystem = ValidationSystemConfigDefaultValue;
            try
            {
                // If the stored value cannot be deserialized, strValidationSystem keeps "Builtin",
                // which leaves the built-in system in use.
                strValidationSystem = Serializer.Deserialize<string>(serializedValidationSystem);
            }
            catch
            {
            }

            // This comparison is case-sensitive, which works because SaveValidationSystem always
            // writes the exact spelling "AD".
            if (!string.IsNullOrWhiteSpace(strValidationSystem) && string.Compare(strValidationSystem, ValidationSystemConfigADValue) == 0)
            {
                // except for AD, put all configs to builtin
                useBuiltinValidationSystem = false;
            }
        }

    }
}
