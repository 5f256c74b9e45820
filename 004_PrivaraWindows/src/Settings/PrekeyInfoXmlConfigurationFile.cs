using Privara.Licensing.UI;

namespace Privara.Settings
{
    /// <summary>
    /// The contact details of the last licence request, kept in the machine-wide XML settings file
    /// named PrekeyInfo (see BaseXmlConfigurationFile).
    /// </summary>
    public static class PrekeyInfoXmlConfigurationFile
    {
        private const string FileName = "PrekeyInfo";

        /// <summary>
        /// Fills prekeyInfo (a new one when null) from the file; a value the file lacks keeps what
        /// prekeyInfo held.
        /// </summary>
        public static void ReadPrekeyInfo(ref PrekeyInfo prekeyInfo)
        {
            if (prekeyInfo == null)
            {
                prekeyInfo = new PrekeyInfo();
            }

            BaseXmlConfigurationFile.Open(FileName);
            prekeyInfo.Username = BaseXmlConfigurationFile.GetSetting(nameof(PrekeyInfo.Username), prekeyInfo.Username);
            prekeyInfo.Company = BaseXmlConfigurationFile.GetSetting(nameof(PrekeyInfo.Company), prekeyInfo.Company);
            prekeyInfo.Telephone = BaseXmlConfigurationFile.GetSetting(nameof(PrekeyInfo.Telephone), prekeyInfo.Telephone);
            prekeyInfo.Mail = BaseXmlConfigurationFile.GetSetting(nameof(PrekeyInfo.Mail), prekeyInfo.Mail);
            BaseXmlConfigurationFile.Close();
        }

        public static void SavePrekeyInfo(PrekeyInfo prekeyInfo)
        {
            BaseXmlConfigurationFile.Open(FileName);
            BaseXmlConfigurationFile.WriteSetting(nameof(PrekeyInfo.Username), prekeyInfo.Username);
            BaseXmlConfigurationFile.WriteSetting(nameof(PrekeyInfo.Company), prekeyInfo.Company);
            BaseXmlConfigurationFile.WriteSetting(nameof(PrekeyInfo.Telephone), prekeyInfo.Telephone);
            BaseXmlConfigurationFile.WriteSetting(nameof(PrekeyInfo.Mail), prekeyInfo.Mail);
            BaseXmlConfigurationFile.Save();
            BaseXmlConfigurationFile.Close();
        }
    }
}
