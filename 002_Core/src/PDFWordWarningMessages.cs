using System;
using Core;
using Microsoft.Win32;

namespace Core
{
    /// <summary>
    /// Class to get and set registry keys associated with PDF-Word conversion warning message of Word.
    /// </summary>
    public class PDFWordWarningMessages
    {

        /// <summary>
        /// Registry key path for the office word settings.
        /// </summary>
        const string OfficeWordOptionsRegistryKey = @"HKEY_CURRENT_USER\Software\Microsoft\Office\16.0\Word\Options";

        /// <summary>
        /// Value name for the registry key used to control prompt for PDF Word Conversion. 
        /// </summary>
        private const string DisableConvertPdfWarningValueName = "DisableConvertPdfWarning";

        /// <summary>
        /// Value name for the registry key used to control the confirmation of file conversions. 
        /// </summary>
        private const string ConfirmFileConversionValueName = "ConfirmFileConversion";

        /// <summary>
        /// Display Name of the Word Connector COM used for PDF to Word conversion
        /// </summary>
        private const string COMWordConnectorAppName = "WordConnectorCOMAddIn";

        /// <summary>
        /// Writing 1 suppresses Word's prompt when converting a PDF. Failures are ignored.
        /// </summary>
        public static void DisablePdfWarning()
        {
            try
            {
                Registry.SetValue(OfficeWordOptionsRegistryKey, DisableConvertPdfWarningValueName, 1);
            }
            catch
            {
                // Do nothing for now.
            }
        }

        public static void EnablePdfWarning()
        {
            try
            {
                Registry.SetValue(OfficeWordOptionsRegistryKey, DisableConvertPdfWarningValueName, 0);
            }
            catch
            {
                // Do nothing for now.
            }

        }

        public static bool GetPdfWarningEnabled()
        {
            // If the value is absent or cannot be read, this returns false, which means the
            // warning counts as not enabled.
            bool isEnabled = false;
            try
            {
                object regVal = Registry.GetValue(OfficeWordOptionsRegistryKey, DisableConvertPdfWarningValueName, null);
                if(regVal != null)
                {
                    // Any value other than 1 counts as enabled.
                    isEnabled = (Convert.ToInt32(regVal) != 1);
                }
            }
            catch
            {
                // Do nothing for now.
            }

            return isEnabled;
        }

        public static bool GetConfirmFileConversionValueNameEnabled()
        {
            bool isEnabled = false;
            try
            {
                object regVal = Registry.GetValue(OfficeWordOptionsRegistryKey, ConfirmFileConversionValueName, null);
                if(regVal != null)
                {
                    // Any nonzero value counts as enabled. An absent value counts as disabled.
                    isEnabled = (Convert.ToInt32(regVal) != 0);
                }
            }
            catch
            {
                // Do nothing for now.
            }

            return isEnabled;
        }

        public static void DisableConfirmFileConversion()
        {
            try
            {
                Registry.SetValue(OfficeWordOptionsRegistryKey, ConfirmFileConversionValueName, 0);
            }
            catch
            {
                // Do nothing for now.
            }
        }

        public static void EnableConfirmFileConversion()
        {
            try
            {
                Registry.SetValue(OfficeWordOptionsRegistryKey, ConfirmFileConversionValueName, 1);
            }
            catch
            {
                // Do nothing for now.
            }
        }

    }
    
}
