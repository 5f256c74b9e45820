/*
 * Keeps a list of user name and password logins in application settings and checks sign-in
 * attempts. When ValidationSystemManager reports the Windows security provider as active, attempts
 * are checked against that list; otherwise UsersRepository.ValidateLdap decides, using the stored
 * AD rules as admin rules. Every operation first calls GetValidLogins. That method reads the
 * "DefaultToken" and "ValidLoginsSerialized" settings, checks the list text against the "CRC"
 * setting, and rebuilds Login objects through HybridService.DecryptText with the KeyDataValues26
 * tokens. Changes are written back by SaveLogins. Logins are matched on both UserName and the
 * stored password value, which is the ToSha256 form of the password.
 */
namespace ProxyManager.Bll
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Core.Extensions;
    using Newtonsoft.Json;
    using Privara.Settings;
    using Privara.Crypto;
    using Cake.DomainReuser.BLL;
    using Core.Logging;

    /// <summary>
    /// Only UserName and SeriarizablePassword are written to JSON, so the password is persisted in
    /// its converted form, and IsDefaultLogin is never stored.
    /// </summary>
    internal class Login : ILogin, IDisposable
    {
        #region Members and properties

        public string UserName { get; set; }

        [JsonIgnore()]
        internal bool IsDefaultLogin { get; set; }

        public string SeriarizablePassword { get; set; }

        [JsonIgnore()]
        internal string Password
        {
            get 
            { 
                return this.SeriarizablePassword;
            }
            set
            {
                // Setting "abc" stores "abc".ToSha256(), and reading Password returns that
                // converted value rather than "abc". Null or whitespace input is stored as null.
                this.SeriarizablePassword = string.IsNullOrWhiteSpace(value) ? null : (value)?.ToSha256();
            }
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            UserName = null;
            // Going through the setter stores null in SeriarizablePassword.
            Password = null;
        }

        #endregion
    }


    public static class LoginControllerBL
    {
        #region Public Members

        /// <summary>
        /// Returns true on a match and sets errorMessage only on failure. Exceptions, including
        /// those thrown by GetValidLogins, are logged and their message is returned in
        /// errorMessage.
        /// </summary>
        public static bool Login(string username, string password, ref string errorMessage)
        {
            bool returnValue = false;
            try 
            {
                bool activeWindowsSecurityProvider;
                ValidationSystemManager.ReadConfigurations(out activeWindowsSecurityProvider);
                if(activeWindowsSecurityProvider)
                {
                    if (!string.IsNullOrWhiteSpace(username))
                    {
                        if (!string.IsNullOrWhiteSpace(password))
                        {
                            // CreateLogin_Internal trims in the same way, so " bob " and "bob"
                            // refer to the same stored login.
                            username = username.Trim();
                            password = password.Trim();
                            using (var information = new Login()
                            {
                                UserName = username,
                                Password = password
                            })
                            {
                                var logins = GetValidLogins();
                                // Both sides hold converted passwords, because
                                // information.Password was converted by its setter. string.Compare
                                // with two arguments is case-sensitive.
                                returnValue = logins != null && logins.Any(s => string.Compare(s.UserName, information.UserName) == 0 && string.Compare(information.Password, s.Password) == 0);
                            }
                            if (!returnValue)
                            {
                                errorMessage = Properties.Resources.NoValidLogin;
                            }
                        }
                        else
                        {
                            errorMessage = Properties.Resources.PasswordCannotBeEmpty;
                        }
                    }
                    else
                    {
                        errorMessage = Properties.Resources.UserNameCannotBeEmpty;
                    }
                }
                else
                {
                    // In this branch the username and password arguments are not passed on. The
                    // result comes from ValidateLdap, with no user rules and the saved AD rules as
                    // admin rules.
                    var adRules = ADRulesManager.GetAdRules();
                    bool isAdmin;

                    returnValue = UsersRepository.ValidateLdap(new ADIntegration()
                    {
                        IntegrationMode = ADIntegrationMode.NoIntegration,
                        UserRules = new ObservableCollection<ADRule>(),
                        AdminRules = adRules
                    }, out isAdmin);
                    if (!returnValue)
                    {
                        errorMessage = Properties.Resources.NoValidLogin;
                    }
                }




            }
            catch (Exception ex)
            {
                returnValue = false;
                errorMessage = ex.Message;
                CoreLog.GetInstance().WriteException(ex);
            }

            return returnValue;
        }

        /// <summary>
        /// A blank DefaultToken throws. The decrypted default login is returned only when no list
        /// has been saved or the saved list decodes to no entries; otherwise the saved list
        /// replaces it.
        /// </summary>
        private static List<Login> GetValidLogins()
        {
            var defaultLoginJson = Properties.Settings.ReadSetting("DefaultToken");

            if(string.IsNullOrWhiteSpace(defaultLoginJson))
            {
                throw new ArgumentNullException(Properties.Resources.MissingDefaultUser, Properties.Resources.ERROR_DefaultUSerDataTouched);
            }

            defaultLoginJson = HybridService.GetInstance().DecryptText(defaultLoginJson, KeyDataValues26.token1, KeyDataValues26.token2, KeyDataValues26.token3);
            var validLogins = new List<Login>() { JsonConvert.DeserializeObject<Login>(defaultLoginJson) };
            if (validLogins?.FirstOrDefault() != null)
                validLogins.FirstOrDefault().IsDefaultLogin = true;
            var data = Properties.Settings.ReadSetting("ValidLoginsSerialized");
            if (!string.IsNullOrWhiteSpace(data))
            {
                // The decrypted CRC value must equal ToSha256 of the raw list text. A mismatch
                // throws before any entry is parsed, so every caller fails until the two settings
                // agree.
                var CRC_compare = HybridService.GetInstance().DecryptText(Properties.Settings.ReadSetting("CRC"), KeyDataValues26.token1, KeyDataValues26.token2, KeyDataValues26.token3);
                if (string.Compare(data.ToSha256(), CRC_compare) != 0)
                {
                    throw new ArgumentNullException(Properties.Resources.MissingDefaultUser, Properties.Resources.ERROR_DefaultUSerDataTouched);
                }
                Login[] logins = null;
                // The setting holds a JSON array of strings. Each string is decrypted and parsed
                // into one Login.
                logins = JsonConvert.DeserializeObject<string[]>(data).Select(l => JsonConvert.DeserializeObject<Login>(HybridService.GetInstance().DecryptText(l, KeyDataValues26.token1, KeyDataValues26.token2, KeyDataValues26.token3))).ToArray();
                if(logins != null && logins.Count() > 0)
                {
                    validLogins.Clear();
                    validLogins.AddRange(logins);
                }
            }
            else
            {
                // When no list has been saved yet, the default login is saved so later calls read
                // it from ValidLoginsSerialized.
                SaveLogins(validLogins);
            }



            return validLogins;
        }

        public static ObservableCollection<ILogin> GetLogins()
        {
            var loginList = GetValidLogins();
            if (loginList != null)
            {
                return new ObservableCollection<ILogin>(loginList);
            }
            else
            {
                return new ObservableCollection<ILogin>();
            }
        }

        /// <summary>
        /// Returns the new login, or null with errorMessage set. A user name that already exists is
        /// rejected.
        /// </summary>
        public static ILogin CreateLogin(string userName, string password, ref string errorMessage)
        {
           return CreateLogin_Internal(userName, password, ref errorMessage);
        }

        private static Login CreateLogin_Internal(string userName, string password, ref string errorMessage, ILogin toBeUpdated = null)
        {
            var logins = GetValidLogins();
            Login login = null;

            if (!string.IsNullOrWhiteSpace(userName))
            {
                userName = userName.Trim();
                if (!string.IsNullOrWhiteSpace(password))
                {
                    password = password.Trim();
                    // The login is written when the list is empty, when updating, or when no
                    // existing login has this user name. Updating skips the duplicate check so the
                    // edited login can keep its own name.
                    if ((logins == null || logins.Count == 0) || toBeUpdated != null || !logins.Any(l => string.Compare(l.UserName, userName) == 0))
                    {
                        login = new Login()
                        {
                            UserName = userName,
                            Password = password
                        };
                        if (logins == null)
                            logins = new List<Login>();
                        // Matches the entry with toBeUpdated's user name and stored password, and
                        // never matches when creating. Updating the second of three logins finds
                        // index 1, removes it and inserts the new login at 1, so order is kept. A
                        // new login gets index -1 and is appended.
                        Predicate<Login> isUpdated = l => toBeUpdated != null && string.Compare(l.UserName, toBeUpdated.UserName) == 0 && string.Compare(l.Password, (toBeUpdated as Login)?.Password) == 0;
                        var index = logins.FindIndex(isUpdated);
                        logins.RemoveAll(isUpdated);
                        logins.Insert(index < 0 ? logins.Count : index, login);

                       
                        SaveLogins(logins);
                    }
                    else
                    {
                        errorMessage = Properties.Resources.LoginAlreadyExists;
                    }
                }
                else
                {
                    errorMessage = Properties.Resources.PasswordCannotBeEmpty;
                }
            }
            else
            {
                errorMessage = Properties.Resources.UserNameCannotBeEmpty;
            }
            return login;
        }

        /// <summary>
        /// Removes every login whose user name and stored password match an entry in deleteLogins.
        /// Nothing is saved for a null or empty argument, and the method returns true in all cases
        /// that do not throw.
        /// </summary>
        public static bool DeleteLogins(IEnumerable<ILogin> deleteLogins)
        {
            var logins = GetValidLogins();
            
            if ((deleteLogins?.Count() > 0))
            {
                logins = logins.Where(l => !deleteLogins.Any(dl => string.Compare(dl.UserName, l.UserName) == 0 && string.Compare((dl as Login)?.Password, l.Password) == 0)).ToList();
                SaveLogins(logins);
            }
            return true;
        }

        public static bool UpdateLogin(string userName, string password, ref ILogin toBeUpdated, ref string errorMessage)
        {
            var login = CreateLogin_Internal(userName, password, ref errorMessage, toBeUpdated);
            if (login != null)
            {
                // On success the caller's reference now points to the newly built Login object.
                toBeUpdated = login;
            }
            return login != null;
        }

        /// <summary>
        /// Each login is turned into JSON, which holds UserName and SeriarizablePassword only, and
        /// encrypted with the same tokens. The resulting strings are stored as one JSON array, the
        /// same shape GetValidLogins reads back.
        /// </summary>
        private static void SaveLogins(List<Login> logins)
        {
            Properties.Settings.SetValidLoginsSerialized(JsonConvert.SerializeObject(logins.Select(l => 
            HybridService.GetInstance().EncryptText(JsonConvert.SerializeObject(l), KeyDataValues26.token1, KeyDataValues26.token2, KeyDataValues26.token3)).ToArray()));
        }


        #endregion


    }
}
