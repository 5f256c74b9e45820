/*
 * Plain data carrier for the user profile that User writes to and reads back from its cache file.
 * Every property starts as an empty string, so a fresh instance has no null fields.
 */
using System;

namespace Core.Windows.Identity
{
    internal class SerializableUser
    {
        public string DisplayName { get; set; }
        public string LDAPDistinguishedName { get; set; }
        public string DistinguishedName { get; set; }
        public string SamAccountName { get; set; }
        public string UserPrincipalName { get; set; }
        public string GivenName { get; set; }
        public string MiddleName { get; set; }
        public string Name { get; set; }
        public string SecurityContextName { get; set; }
        public string Surname { get; set; }
        public string Description { get; set; }
        public string EmailAddress { get; set; }
        public string Guid { get; set; }
        public string EmployeeId { get; set; }
        public string VoiceTelephoneNumber { get; set; }

        /// <summary>
        /// A deserializer that creates the object through this constructor leaves any property
        /// missing from the file as an empty string rather than null.
        /// </summary>
        public SerializableUser()
        {
            DisplayName = string.Empty;
            LDAPDistinguishedName = string.Empty;
            DistinguishedName = string.Empty;
            SamAccountName = string.Empty;
            UserPrincipalName = string.Empty;
            GivenName = string.Empty;
            MiddleName = string.Empty;
            Name = string.Empty;
            SecurityContextName = string.Empty;
            Surname = string.Empty;
            Description = string.Empty;
            EmailAddress = string.Empty;
            Guid = string.Empty;
            EmployeeId = string.Empty;
            VoiceTelephoneNumber = string.Empty;
        }
    }
}
