/*
 * Holds the current Windows user's account and directory attributes in static properties, loaded
 * by the static constructor and again on request. A load first reads the process identity name,
 * then tries a cached JSON file under the roaming application-data folder. That file is used only
 * when its stored SecurityContextName equals the current one; otherwise the domain is queried
 * through UserPrincipal.Current and the result is written back to the file. DisplayName, Name and
 * UserPrincipalName fall back along a chain of other properties when their own value is blank.
 * CleanAndReload deletes the cache so the next load queries the domain.
 */
using System;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Text;

namespace Core.Windows.Identity
{
    public static class User
    {
        /// <summary>
        /// Serializes the load step in ReloadCurrentUserInformation. The field resets in Reload run
        /// outside this lock.
        /// </summary>
        private static readonly Object mutex = new Object();
        /// <summary>
        /// Set at the end of Reload, so CleanAndReload acts only after the properties have been
        /// loaded at least once.
        /// </summary>
        private static bool firstReloadDone = false;

        private static string _displayName = null;
        /// <summary>
        /// Falls back to Name, which falls back through UserPrincipalName, so a blank display name
        /// resolves to the first non-blank value in the chain. Example: if display name, name,
        /// principal name and DistinguishedName are all blank and SamAccountName is "abc",
        /// DisplayName returns "abc".
        /// </summary>
        public static string DisplayName
        {
            get
            {
                return GetValueFromProperty(_displayName, new string[] { Name });
            }
        }

        public static string LDAPDistinguishedName { get; private set; }
        public static string DistinguishedName { get; private set; }
        public static string SamAccountName { get; private set; }
        private static string _userPrincipalName = null;
        public static string UserPrincipalName
        {
            get
            {
                // Fallback order is DistinguishedName, then SamAccountName, then
                // SecurityContextName.
                return GetValueFromProperty(_userPrincipalName, new string[] { DistinguishedName, SamAccountName, SecurityContextName });
            }
        }
        public static string GivenName { get; private set; }
        public static string MiddleName { get; private set; }
        private static string _name = null;
        public static string Name
        {
            get
            {
                return GetValueFromProperty(_name, new string[] { UserPrincipalName });
            }
        }
        public static string SecurityContextName { get; private set; }
        public static string Surname { get; private set; }
        public static string Description { get; private set; }
        public static string EmailAddress { get; private set; }
        public static string Guid { get; private set; }
        public static string EmployeeId { get; private set; }
        public static string VoiceTelephoneNumber { get; private set; }

        /// <summary>
        /// Returns actualValue unless it is null or whitespace. In that case it returns the first
        /// non-blank alternate, or actualValue unchanged if no alternate qualifies. The caller
        /// evaluates every alternate before this method is called.
        /// </summary>
        private static string GetValueFromProperty(string actualValue, string[] alternateValuesOrdered)
        {
            string res = actualValue;

            if(String.IsNullOrWhiteSpace(actualValue) && alternateValuesOrdered != null && alternateValuesOrdered.Length > 0)
            {
                foreach(string aValue in alternateValuesOrdered)
                {
                    if(!String.IsNullOrWhiteSpace(aValue))
                    {
                        res = aValue;
                        break;
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// Runs once, before any member is first used, so the getters never see an unloaded state.
        /// </summary>
        static User()
        {
            User.Reload();
        }

        internal static void Reload()
        {
            // Every field is blanked first, so values from an earlier load never survive a load
            // that fails partway.
            _displayName = string.Empty;
            LDAPDistinguishedName = string.Empty;
            DistinguishedName = string.Empty;
            SamAccountName = string.Empty;
            _userPrincipalName = string.Empty;
            GivenName = string.Empty;
            MiddleName = string.Empty;
            _name = string.Empty;
            SecurityContextName = string.Empty;
            Surname = string.Empty;
            Description = string.Empty;
            EmailAddress = string.Empty;
            Guid = string.Empty;
            EmployeeId = string.Empty;
            VoiceTelephoneNumber = string.Empty;

            ReloadCurrentUserInformation();

            firstReloadDone = true;
        }

        /// <summary>
        /// Deleting the file first means Reload finds no cache, takes its values from the domain
        /// query and then writes a fresh file.
        /// </summary>
        internal static void CleanAndReload()
        {
            if(firstReloadDone)
            {
                ClearUserInformationFromFile();
                Reload();
            }
        }


        private static void ReloadCurrentUserInformation()
        {
            lock(mutex)
            {
                try
                {
                    SecurityContextName = RetrieveSecurityContextName();

                    // The domain is queried only when the cached file is missing, unreadable or
                    // written for another identity.
                    bool needToSetDomainContext = true;

                    if (DeserializeFromFile(SecurityContextName))
                    {
                        needToSetDomainContext = false;
                    }

                    if(needToSetDomainContext)
                    {
                        // If this throws, SerializeToFile is skipped and the catch below leaves
                        // the blanked fields in place, apart from SecurityContextName.
                        SetUpDomainContext();
                    
                        SerializeToFile();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private static string RetrieveSecurityContextName()
        {
            string res = null;
            try
            {
                res = WindowsIdentity.GetCurrent()?.Name;
            }
            catch (Exception)
            {
            }
            return res;
        }

        private static void SetUpDomainContext()
        {
            using (PrincipalContext ctx = new PrincipalContext(ContextType.Domain))
            {
                var up = UserPrincipal.Current;
                if (up != null)
                {
                    // Each attribute is read in its own try block. One failing read keeps only
                    // that field at the blank value from Reload and does not stop the others.
                    try
                    {
                        _displayName = up.DisplayName;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        DistinguishedName = up.DistinguishedName;
                    }
                    catch (Exception)
                    {
                    }
                    if (!String.IsNullOrWhiteSpace(DistinguishedName))
                    {
                        LDAPDistinguishedName = GetLDAPDistinguishedName(DistinguishedName);
                    }
                    try
                    {
                        SamAccountName = up.SamAccountName;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        _name = up.Name;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        _userPrincipalName = up.UserPrincipalName;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        GivenName = up.GivenName;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        MiddleName = up.MiddleName;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        Surname = up.Surname;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        Description = up.Description;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        EmployeeId = up.EmployeeId;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        // A missing Guid is stored as an empty string; a present one uses the
                        // default hyphenated Guid text.
                        Guid = up.Guid.HasValue ? up.Guid.ToString() : string.Empty;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        VoiceTelephoneNumber = up.VoiceTelephoneNumber;
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        EmailAddress = up.EmailAddress;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Extension usable on any principal. A null principal, or one without a distinguished
        /// name, gives an empty string.
        /// </summary>
        public static string GetLDAPDistinguishedName(this Principal up)
        {
            string dn = up?.DistinguishedName ?? string.Empty;
            return dn.GetLDAPDistinguishedName();
        }

        public static string GetLDAPDistinguishedName(this string distinguisedName)
        {
            string res = string.Empty;
            if (!string.IsNullOrWhiteSpace(distinguisedName))
                res = $"LDAP://{distinguisedName}";
            return res;
        }

        private static readonly string PreviousIdentityFileName = "pifn.sys";
        private static readonly string CompanyFolderName = "Example Vendor";

        /// <summary>
        /// Builds the path as the roaming application-data folder, then CompanyFolderName, then
        /// PreviousIdentityFileName.
        /// </summary>
        private static string GetLastUserInformationFilePath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                CompanyFolderName,
                                PreviousIdentityFileName);
        }

        /// <summary>
        /// Writes UTF-8 JSON and returns false on any I/O error. File.WriteAllText does not create
        /// folders, so a missing CompanyFolderName folder also gives false.
        /// </summary>
        private static bool SerializeToFile()
        {
            string content = Serialize();

            try
            {
                File.WriteAllText(GetLastUserInformationFilePath(), content, Encoding.UTF8);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Stores the resolved property values, so fallback results from DisplayName, Name and
        /// UserPrincipalName are saved as the account's own values and are loaded back as such.
        /// </summary>
        private static string Serialize()
        {
            SerializableUser user = new SerializableUser()
            {
                DisplayName = DisplayName,
                LDAPDistinguishedName = LDAPDistinguishedName,
                DistinguishedName = DistinguishedName,
                SamAccountName = SamAccountName,
                UserPrincipalName = UserPrincipalName,
                GivenName = GivenName,
                MiddleName = MiddleName,
                Name = Name,
                SecurityContextName = SecurityContextName,
                Surname = Surname,
                Description = Description,
                EmailAddress = EmailAddress,
                Guid = Guid,
                EmployeeId = EmployeeId,
                VoiceTelephoneNumber = VoiceTelephoneNumber
            };

            return Core.NewtonsoftSerialization.Serializer.Serialize<SerializableUser>(user);
        }

        private static bool DeserializeFromFile(string securityContextName)
        {
            string filePath = GetLastUserInformationFilePath();

            // A missing file or an empty identity name counts as no cache hit, and the caller then
            // queries the domain.
            bool res = File.Exists(filePath) && !string.IsNullOrEmpty(securityContextName);

            if(res)
            {
                res = false;

                string serializedContent;
                try
                {
                    serializedContent = File.ReadAllText(filePath, Encoding.UTF8);
                }
                catch (Exception)
                {
                    serializedContent = null;
                }
                if(!String.IsNullOrWhiteSpace(serializedContent))
                {
                    res = Deserialize(serializedContent, securityContextName);
                }
            }

            return res;
        }

        private static bool Deserialize(string serializedContent, string securityContextName)
        {
            bool res = !string.IsNullOrWhiteSpace(serializedContent) && !string.IsNullOrEmpty(securityContextName);

            if(res)
            {
                res = false;

                SerializableUser user = null;
                try
                {
                    user = Core.NewtonsoftSerialization.Serializer.Deserialize<SerializableUser>(serializedContent);
                }
                catch (Exception)
                {
                }

                // Case-sensitive comparison, so a file written for another account, or for the
                // same name in different casing, is rejected.
                res = user != null && string.Compare(user.SecurityContextName, securityContextName, false) == 0;

                if(res)
                {
                    // Fields are copied only after the identity check passes, so a rejected file
                    // leaves the blanked values untouched.
                    _displayName = user.DisplayName;
                    LDAPDistinguishedName = user.LDAPDistinguishedName;
                    DistinguishedName = user.DistinguishedName;
                    SamAccountName = user.SamAccountName;
                    _userPrincipalName = user.UserPrincipalName;
                    GivenName = user.GivenName;
                    MiddleName = user.MiddleName;
                    _name = user.Name;
                    SecurityContextName = user.SecurityContextName;
                    Surname = user.Surname;
                    Description = user.Description;
                    EmailAddress = user.EmailAddress;
                    Guid = user.Guid;
                    EmployeeId = user.EmployeeId;
                    VoiceTelephoneNumber = user.VoiceTelephoneNumber;
                }
            }

            return res;
        }

        /// <summary>
        /// True when the file is absent afterwards, including when it never existed; false when the
        /// deletion threw.
        /// </summary>
        public static bool ClearUserInformationFromFile()
        {
            return ClearLDAPUserInformationFromFile();
        }

        private static bool ClearLDAPUserInformationFromFile()
        {
            bool res = false;

            try
            {
                string filePath = GetLastUserInformationFilePath();
                if(File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                res = true;
            }
            catch
            {
                res = false;
            }

            return res;
        }
    }
}
