/*
 * Drives LoginControllerBL's create, login, update and delete calls against the test host's
 * configuration file. Each test runs inside a DefaultLoginScope, which installs a known default
 * login and restores the file afterwards. The tests fix the order in which logins are listed, the
 * message chosen for each refusal, and the refusal when stored login data no longer fits the
 * default token.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace ProxyManager.Bll.Tests
{
    public class LoginTests
    {
        [Fact]
        public void CreatedLogin_IsListedAndLogsIn()
        {
            using (new DefaultLoginScope())
            {
                string errorMessage = null;
                var login = LoginControllerBL.CreateLogin("operator", "secret", ref errorMessage);

                Assert.NotNull(login);
                // The default login is listed first, then created logins in creation order.
                Assert.Equal(new[] { DefaultLoginScope.UserName, "operator" }, LoginControllerBL.GetLogins().Select(l => l.UserName));
                // Spaces around the user name are ignored at login.
                Assert.True(LoginControllerBL.Login(" operator ", "secret", ref errorMessage));
                Assert.True(LoginControllerBL.Login(DefaultLoginScope.UserName, DefaultLoginScope.Password, ref errorMessage));
                // Creating a second login with an existing name returns null and sets
                // LoginAlreadyExists, whatever password is given.
                Assert.Null(LoginControllerBL.CreateLogin("operator", "other", ref errorMessage));
                Assert.Equal(Properties.Resources.LoginAlreadyExists, errorMessage);
            }
        }

        /// <summary>
        /// Each case maps a refusal to a resource key: a wrong password gives NoValidLogin, a blank
        /// user name gives UserNameCannotBeEmpty, and an empty password gives
        /// PasswordCannotBeEmpty.
        /// </summary>
        [Theory]
        [InlineData("admin", "wrong", "NoValidLogin")]
        [InlineData(" ", "admin-password", "UserNameCannotBeEmpty")]
        [InlineData("admin", "", "PasswordCannotBeEmpty")]
        public void Login_Refused_SaysWhy(string userName, string password, string messageKey)
        {
            using (new DefaultLoginScope())
            {
                string errorMessage = null;

                Assert.False(LoginControllerBL.Login(userName, password, ref errorMessage));
                Assert.Equal(Properties.Resources.ResourceManager.GetString(messageKey), errorMessage);
            }
        }

        [Fact]
        public void UpdateLogin_ReplacesPassword_DeleteLogins_RemovesIt()
        {
            using (new DefaultLoginScope())
            {
                string errorMessage = null;
                var login = LoginControllerBL.CreateLogin("operator", "secret", ref errorMessage);

                // The login is passed by ref, so it may be replaced; whatever object it holds
                // afterwards is the one handed to DeleteLogins.
                Assert.True(LoginControllerBL.UpdateLogin("operator", "new-secret", ref login, ref errorMessage));
                Assert.False(LoginControllerBL.Login("operator", "secret", ref errorMessage));
                Assert.True(LoginControllerBL.Login("operator", "new-secret", ref errorMessage));

                Assert.True(LoginControllerBL.DeleteLogins(new List<ILogin> { login }));
                Assert.Equal(new[] { DefaultLoginScope.UserName }, LoginControllerBL.GetLogins().Select(l => l.UserName));
                Assert.False(LoginControllerBL.Login("operator", "new-secret", ref errorMessage));
            }
        }

        [Fact]
        public void UpdateLogin_NothingChanged_KeepsTheLogin()
        {
            using (new DefaultLoginScope())
            {
                string errorMessage = null;
                var login = LoginControllerBL.CreateLogin("alice", "alice-pw", ref errorMessage);
                LoginControllerBL.CreateLogin("bob", "bob-pw", ref errorMessage);

                // Updating with the same name and password keeps the list order, and the login
                // still works.
                Assert.True(LoginControllerBL.UpdateLogin("alice", "alice-pw", ref login, ref errorMessage));
                Assert.Equal(new[] { DefaultLoginScope.UserName, "alice", "bob" }, LoginControllerBL.GetLogins().Select(l => l.UserName));
                Assert.True(LoginControllerBL.Login("alice", "alice-pw", ref errorMessage));
            }
        }

        [Fact]
        public void Login_EditedLoginList_IsRefused()
        {
            using (new DefaultLoginScope())
            {
                string errorMessage = null;
                LoginControllerBL.CreateLogin("operator", "secret", ref errorMessage);
                // Overwriting the stored login list with an empty array must be caught, even for a
                // login that was valid a moment before.
                DefaultLoginScope.SetAppSetting("ValidLoginsSerialized", "[]");

                Assert.False(LoginControllerBL.Login("operator", "secret", ref errorMessage));
                // StartsWith allows extra text after the resource string.
                Assert.StartsWith(Properties.Resources.ERROR_DefaultUSerDataTouched, errorMessage);
            }
        }

        [Fact]
        public void Login_WithoutDefaultToken_IsRefused()
        {
            // Without a DefaultToken, even the default credentials are refused with the same
            // default-data message.
            using (new DefaultLoginScope(withDefaultToken: false))
            {
                string errorMessage = null;

                Assert.False(LoginControllerBL.Login(DefaultLoginScope.UserName, DefaultLoginScope.Password, ref errorMessage));
                Assert.StartsWith(Properties.Resources.ERROR_DefaultUSerDataTouched, errorMessage);
            }
        }
    }
}
