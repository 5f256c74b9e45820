using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Text;
using Core.Logging;

namespace Core.AD
{
    public class ActiveDirectoryDTO
    {
        public string Name { get; set; }
        public string SamAccountName { get; set; }
        public string Key { get; set; }
        public Guid ObjectGuid { get; set; }
        public ActiveDirectoryDTOType ObjectType { get; set; }

        public override string ToString()
        {
            return string.Format("{0} - Name='{1}', SamAccountName='{2}', ObjectGuid='{3}', Key='{4}'",
                this.ObjectType, this.Name, this.SamAccountName, this.ObjectGuid, this.Key);
        }
    }

    /// <summary>
    /// Stateless and fully static. The property-name constants below are reused both to request
    /// attributes and to read them back from results.
    /// </summary>
    public class ActiveDirectoryHelper
    {
        const string SamAccountNameProperty = "sAMAccountName";
        const string CommonNameProperty = "cn";
        const string ObjectGuidProperty = "objectGUID";
        const string ObjectCategoryProperty = "objectCategory";
        const string DistinguishedNameProperty = "distinguishedName";

        /// <summary>
        /// Both terms are needed because objectCategory=person also matches contacts. Computer
        /// accounts are excluded because their objectCategory is computer.
        /// </summary>
        private const string AdUsersQueryUserFilter = "(&(objectCategory=person)(objectClass=user))";

        private const string AdComputersQueryComputerFilter = "(objectCategory=computer)";
        private const string AdGroupQueryGroupFilter = "(objectCategory=group)";

        /// <summary>
        /// Includes objectCategory because the mixed query must work out each result's type from
        /// that attribute.
        /// </summary>
        private static readonly string[] AdAllObjectsQueryFields = new[] { SamAccountNameProperty, CommonNameProperty, ObjectGuidProperty, ObjectCategoryProperty };

        /// <summary>
        /// Adds distinguishedName so single-object lookups can rebuild Key as an LDAP path.
        /// </summary>
        private static readonly string[] AdObjectLookupQueryFields = new[] { SamAccountNameProperty, CommonNameProperty, ObjectGuidProperty, ObjectCategoryProperty, DistinguishedNameProperty };

        /// <summary>
        /// Typed queries leave out objectCategory because the caller already knows the type.
        /// </summary>
        private static readonly string[] AdQueryFields = new[] { SamAccountNameProperty, CommonNameProperty, ObjectGuidProperty };

        /// <summary>
        /// OR of the user, group and computer clauses, so one search returns all three kinds.
        /// </summary>
        private const string AdAllObjectsQueryFilter = "(|(&(objectCategory=person)(objectClass=user))(objectCategory=group)(objectCategory=computer))";

        /// <summary>
        /// The empty string is treated by BuildQuery as "no name filter".
        /// </summary>
        public static List<ActiveDirectoryDTO> GetADUsers()
        {
            return GetADUsers(string.Empty);
        }

        /// <summary>
        /// For example, filter "ab" gives
        /// "(&amp;(&amp;(objectCategory=person)(objectClass=user))(sAMAccountName=ab*))".
        /// </summary>
        public static List<ActiveDirectoryDTO> GetADUsers(string filter)
        {
            string query = BuildQuery(AdUsersQueryUserFilter, filter);
            return QueryAD(query, AdQueryFields, ActiveDirectoryDTOType.User);
        }

        public static List<ActiveDirectoryDTO> GetADGroups()
        {
            return GetADGroups(string.Empty);
        }

        public static List<ActiveDirectoryDTO> GetADGroups(string filter)
        {
            string query = BuildQuery(AdGroupQueryGroupFilter, filter);
            return QueryAD(query, AdQueryFields, ActiveDirectoryDTOType.Group);
        }

        public static List<ActiveDirectoryDTO> GetADComputers()
        {
            return GetADComputers(string.Empty);
        }

        public static List<ActiveDirectoryDTO> GetADComputers(string filter)
        {
            string query = BuildQuery(AdComputersQueryComputerFilter, filter);
            return QueryAD(query, AdQueryFields, ActiveDirectoryDTOType.Computer);
        }

        public static List<ActiveDirectoryDTO> GetADObjects()
        {
            return GetADObjects(string.Empty);
        }

        /// <summary>
        /// Passing Unknown makes QueryAD derive the type of each result from objectCategory.
        /// </summary>
        public static List<ActiveDirectoryDTO> GetADObjects(string filter)
        {
            string query = BuildQuery(AdAllObjectsQueryFilter, filter);

            return QueryAD(
                query,
                AdAllObjectsQueryFields,
                ActiveDirectoryDTOType.Unknown);
        }

        /// <summary>
        /// Runs the filter and maps each hit. The type is fixed by knownObjectType unless that is
        /// Unknown.
        /// </summary>
        private static List<ActiveDirectoryDTO> QueryAD(string query, string[] properties, ActiveDirectoryDTOType knownObjectType)
        {
            var activeDirectoryObjects = new List<ActiveDirectoryDTO>();

            try
            {
                // No SearchRoot is set, so the search starts at the searcher's default root.
                using (var ADSearcher = new DirectorySearcher())
                {
                    ADSearcher.PropertiesToLoad.AddRange(properties);
                    ADSearcher.SearchScope = SearchScope.Subtree;
                    // A non-zero PageSize turns on paged retrieval, so FindAll can return more
                    // entries than one server response holds.
                    ADSearcher.PageSize = 1000;
                    ADSearcher.Filter = query;

                    // The result collection holds unmanaged resources and is disposed as soon as
                    // mapping ends.
                    using (SearchResultCollection SearchResults = ADSearcher.FindAll())
                    {
                        foreach (SearchResult result in SearchResults)
                        {
                            var objectType =
                                knownObjectType == ActiveDirectoryDTOType.Unknown
                                    ? GetObjectType(result)
                                    : knownObjectType;

                            var adObject = CreateActiveDirectoryObject(result, objectType);

                            if (adObject != null)
                            {
                                activeDirectoryObjects.Add(adObject);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one partway through the loop, is logged, and whatever was
                // already added is still returned.
                LogManager.WriteExceptionToLog(ex);
            }

            return activeDirectoryObjects;
        }

        /// <summary>
        /// Missing cn or sAMAccountName becomes null, and a missing or malformed objectGUID becomes
        /// Guid.Empty. A result is never rejected for lacking attributes.
        /// </summary>
        private static ActiveDirectoryDTO CreateActiveDirectoryObject(SearchResult result, ActiveDirectoryDTOType objectType)
        {
            if (result == null)
            {
                return null;
            }

            var name = GetStringProperty(result, CommonNameProperty);
            var samAccountName = GetStringProperty(result, SamAccountNameProperty);
            var objectGuid = GetGuidProperty(result, ObjectGuidProperty);

            return new ActiveDirectoryDTO
            {
                Name = name,
                SamAccountName = samAccountName,
                Key = result.Path,
                ObjectGuid = objectGuid,
                ObjectType = objectType
            };
        }

        /// <summary>
        /// objectCategory holds the DN of a schema class, for example
        /// "CN=Person,CN=Schema,CN=Configuration,DC=example,DC=com", which gives User. The match
        /// ignores case and includes the trailing comma, so "CN=Group-Policy-Container,..." is not
        /// taken as Group.
        /// </summary>
        private static ActiveDirectoryDTOType GetObjectType(SearchResult result)
        {
            var objectCategory = GetStringProperty(result, ObjectCategoryProperty);

            if (string.IsNullOrEmpty(objectCategory))
            {
                return ActiveDirectoryDTOType.Unknown;
            }

            if (objectCategory.StartsWith("CN=Computer,", StringComparison.OrdinalIgnoreCase))
            {
                return ActiveDirectoryDTOType.Computer;
            }

            if (objectCategory.StartsWith("CN=Group,", StringComparison.OrdinalIgnoreCase))
            {
                return ActiveDirectoryDTOType.Group;
            }

            if (objectCategory.StartsWith("CN=Person,", StringComparison.OrdinalIgnoreCase))
            {
                return ActiveDirectoryDTOType.User;
            }

            return ActiveDirectoryDTOType.Unknown;
        }

        /// <summary>
        /// Returns only the first value of a multi-valued attribute. Returns null when the
        /// attribute is absent, empty or its first value is null.
        /// </summary>
        private static string GetStringProperty(SearchResult result, string propertyName)
        {
            var values = result.Properties[propertyName];

            if (values == null || values.Count == 0 || values[0] == null)
            {
                return null;
            }

            return values[0].ToString();
        }

        /// <summary>
        /// objectGUID comes back as a 16-byte array. Any other shape gives Guid.Empty. new
        /// Guid(bytes) reads the bytes in the same order Guid.ToByteArray writes them, so it
        /// round-trips with GetObjectGuidFilterValue.
        /// </summary>
        private static Guid GetGuidProperty(SearchResult result, string propertyName)
        {
            var values = result.Properties[propertyName];

            if (values == null || values.Count == 0)
            {
                return Guid.Empty;
            }

            var bytes = values[0] as byte[];

            if (bytes == null || bytes.Length != 16)
            {
                return Guid.Empty;
            }

            return new Guid(bytes);
        }

        /// <summary>
        /// A null, empty or whitespace filter returns the category clause unchanged. Otherwise the
        /// trimmed, escaped text becomes a sAMAccountName prefix match through the trailing *.
        /// </summary>
        private static string BuildQuery(string objectFilter, string filter)
        {
            if (string.IsNullOrWhiteSpace(filter))
            {
                return objectFilter;
            }

            var escapedFilter = EscapeLdapFilterValue(filter.Trim());

            return string.Format(
                "(&{0}({1}={2}*))",
                objectFilter,
                SamAccountNameProperty,
                escapedFilter);
        }

        /// <summary>
        /// Replaces each filter metacharacter with a backslash and its two hex digits, so user text
        /// cannot add clauses or wildcards. For example, "a*(b)" becomes "a\2a\28b\29". A backslash
        /// is escaped too, so it cannot start a hex escape of its own. Other characters pass
        /// through unchanged.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var sb = new StringBuilder(value.Length);

            foreach (var character in value)
            {
                switch (character)
                {
                    case '*':
                        sb.Append("\\2a");
                        break;
                    case '(':
                        sb.Append("\\28");
                        break;
                    case ')':
                        sb.Append("\\29");
                        break;
                    case '\\':
                        sb.Append("\\5c");
                        break;
                    case '\0':
                        sb.Append("\\00");
                        break;
                    default:
                        sb.Append(character);
                        break;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// A non-empty GUID always wins. If the GUID search finds nothing, the result is null with
        /// no retry by key.
        /// </summary>
        public static ActiveDirectoryDTO GetADObject(Guid? objectGuid, string activeDirectoryKey)
        {
            if (objectGuid.HasValue && objectGuid.Value != Guid.Empty)
            {
                return GetADObjectByGuid(objectGuid.Value);
            }

            return GetADObjectByKey(activeDirectoryKey);
        }

        /// <summary>
        /// Exact lookup by objectGUID across the whole forest. Guid.Empty returns null without
        /// touching the directory.
        /// </summary>
        public static ActiveDirectoryDTO GetADObjectByGuid(Guid objectGuid)
        {
            if (objectGuid == Guid.Empty)
            {
                return null;
            }

            // A binary attribute is matched byte by byte, each byte written as a backslash escape.
            var guidFilterValue = GetObjectGuidFilterValue(objectGuid);

            var query = string.Format(
                "(&{0}({1}={2}))",
                AdAllObjectsQueryFilter,
                ObjectGuidProperty,
                guidFilterValue);

            try
            {
                // Searching the global catalog finds objects in every domain of the forest, not
                // just the current one. The forest, catalog and searcher are each disposed.
                using (var forest = Forest.GetCurrentForest())
                using (var globalCatalog = forest.FindGlobalCatalog())
                using (var ADSearcher = globalCatalog.GetDirectorySearcher())
                {
                    // A GUID is unique, so one result is enough.
                    ADSearcher.SizeLimit = 1;
                    ADSearcher.SearchScope = SearchScope.Subtree;
                    ADSearcher.PropertiesToLoad.AddRange(AdObjectLookupQueryFields);
                    ADSearcher.Filter = query;

                    var result = ADSearcher.FindOne();

                    if (result == null)
                    {
                        return null;
                    }

                    // The query spans users, groups and computers, so the type has to be read from
                    // the result.
                    var objectType = GetObjectType(result);
                    var adObject = CreateActiveDirectoryObject(result, objectType);

                    if (adObject == null)
                    {
                        return null;
                    }

                    var distinguishedName = GetStringProperty(result, DistinguishedNameProperty);

                    // Key is replaced with an LDAP path built from the DN rather than the global
                    // catalog result's path. If the DN is missing, the original path is kept.
                    if (!string.IsNullOrWhiteSpace(distinguishedName))
                    {
                        adObject.Key = "LDAP://" + distinguishedName;
                    }

                    return adObject;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteExceptionToLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Lookup by the first CN in the key. Returns null for a blank key, a key with no leading
        /// CN after the host part, or an ambiguous CN.
        /// </summary>
        public static ActiveDirectoryDTO GetADObjectByKey(string activeDirectoryKey)
        {
            if (string.IsNullOrWhiteSpace(activeDirectoryKey))
            {
                return null;
            }

            var commonName = GetCommonNameFromActiveDirectoryKey(activeDirectoryKey);

            if (string.IsNullOrWhiteSpace(commonName))
            {
                return null;
            }

            // The CN was unescaped from DN syntax and must now be escaped again for filter syntax,
            // for example "a(b" becomes "a\28b".
            var escapedCommonName = EscapeLdapFilterValue(commonName);

            var query = string.Format(
                "(&{0}({1}={2}))",
                AdAllObjectsQueryFilter,
                CommonNameProperty,
                escapedCommonName);

            try
            {
                using (var forest = Forest.GetCurrentForest())
                using (var globalCatalog = forest.FindGlobalCatalog())
                using (var ADSearcher = globalCatalog.GetDirectorySearcher())
                {
                    ADSearcher.SearchScope = SearchScope.Subtree;
                    ADSearcher.PropertiesToLoad.AddRange(AdObjectLookupQueryFields);
                    // Asking for two results is the least needed to detect a duplicate CN without
                    // fetching every match.
                    ADSearcher.SizeLimit = 2;
                    ADSearcher.Filter = query;

                    using (SearchResultCollection SearchResults = ADSearcher.FindAll())
                    {
                        if (SearchResults.Count == 0)
                        {
                            return null;
                        }

                        // cn is only unique within one container, so two hits are logged as an
                        // error and give null rather than a guess.
                        if (SearchResults.Count > 1)
                        {
                            LogManager.WriteExceptionToLog(
                                new InvalidOperationException(
                                    string.Format(
                                        "More than one Active Directory object was found with CN '{0}'. " +
                                        "The object cannot be safely identified using CN.",
                                        commonName)));

                            return null;
                        }

                        var result = SearchResults[0];
                        var objectType = GetObjectType(result);
                        var adObject = CreateActiveDirectoryObject(result, objectType);

                        if (adObject == null)
                        {
                            return null;
                        }

                        var distinguishedName = GetStringProperty(result, DistinguishedNameProperty);

                        if (!string.IsNullOrWhiteSpace(distinguishedName))
                        {
                            adObject.Key = "LDAP://" + distinguishedName;
                        }

                        return adObject;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteExceptionToLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Writes each byte of Guid.ToByteArray as "\XX". For example,
        /// 00112233-4455-6677-8899-aabbccddeeff gives bytes 33 22 11 00 55 44 77 66 88 99 AA BB CC
        /// DD EE FF, so the value starts "\33\22\11\00\55\44". Sixteen bytes give exactly 48
        /// characters, the capacity reserved.
        /// </summary>
        private static string GetObjectGuidFilterValue(Guid objectGuid)
        {
            var bytes = objectGuid.ToByteArray();
            var sb = new StringBuilder(bytes.Length * 3);

            foreach (var currentByte in bytes)
            {
                sb.Append('\\');
                sb.Append(currentByte.ToString("X2"));
            }

            return sb.ToString();
        }

        private static string GetCommonNameFromActiveDirectoryKey(string activeDirectoryKey)
        {
            if (string.IsNullOrWhiteSpace(activeDirectoryKey))
            {
                return null;
            }

            var value = activeDirectoryKey.Trim();
            var ldapPrefixIndex = value.IndexOf("://", StringComparison.Ordinal);

            if (ldapPrefixIndex >= 0)
            {
                value = value.Substring(ldapPrefixIndex + 3);
            }

            if (!value.StartsWith("CN=", StringComparison.OrdinalIgnoreCase))
            {
                var firstSlashIndex = value.IndexOf('/');

                // A slash as the last character is left in place. The CN check below then fails,
                // so "dc1/" returns null.
                if (firstSlashIndex >= 0 && firstSlashIndex < value.Length - 1)
                {
                    value = value.Substring(firstSlashIndex + 1);
                }
            }

            // Keys whose first component is not a CN, such as "OU=Groups,...", cannot be looked up
            // and give null.
            if (!value.StartsWith("CN=", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            // Starts after "CN=" so the scan covers only the value.
            var separatorIndex = FindFirstUnescapedComma(value, 3);

            var commonName =
                separatorIndex >= 0
                    ? value.Substring(3, separatorIndex - 3)
                    : value.Substring(3);

            return UnescapeDistinguishedNameValue(commonName);
        }

        /// <summary>
        /// A backslash hides whichever character follows it. So in "a\,b,c" the first comma is
        /// skipped and index 4 is returned, while in "a\\,b" the escaped backslash is consumed and
        /// the comma at index 3 counts. Returns -1 when the value runs to the end.
        /// </summary>
        private static int FindFirstUnescapedComma(string value, int startIndex)
        {
            var isEscaped = false;

            for (var i = startIndex; i < value.Length; i++)
            {
                var current = value[i];

                if (isEscaped)
                {
                    isEscaped = false;
                    continue;
                }

                if (current == '\\')
                {
                    isEscaped = true;
                    continue;
                }

                if (current == ',')
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Undoes DN escaping. "\," becomes ",". A run of "\XX" hex pairs is gathered and decoded
        /// as UTF-8 in one go, so "\C3\A9" becomes "é" rather than two separate characters. A
        /// trailing lone backslash is kept as is.
        /// </summary>
        private static string UnescapeDistinguishedNameValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var unescaped = new StringBuilder(value.Length);

            for (var i = 0; i < value.Length; i++)
            {
                var current = value[i];

                if (current != '\\' || i == value.Length - 1)
                {
                    unescaped.Append(current);
                    continue;
                }

                var next = value[i + 1];

                // A hex escape needs two more characters. Otherwise the backslash is treated as
                // escaping just the next character.
                if (i + 2 < value.Length &&
                    IsHexDigit(next) &&
                    IsHexDigit(value[i + 2]))
                {
                    var bytes = new List<byte>();

                    // Keeps reading while the text continues with back-to-back "\XX" groups, so
                    // multi-byte characters split across groups decode together.
                    while (i + 2 < value.Length &&
                           value[i] == '\\' &&
                           IsHexDigit(value[i + 1]) &&
                           IsHexDigit(value[i + 2]))
                    {
                        var hexPair = value.Substring(i + 1, 2);
                        bytes.Add(Convert.ToByte(hexPair, 16));
                        i += 3;

                        if (i >= value.Length)
                        {
                            break;
                        }
                    }

                    // i already points past the last group, and the for loop will add one. For
                    // example, after "\C3\A9x", i is 6 and becomes 5, so the loop next reads "x"
                    // at 6.
                    i--;
                    unescaped.Append(Encoding.UTF8.GetString(bytes.ToArray()));
                }
                else
                {
                    // Any other escaped character is taken literally and skipped over, for example
                    // "\+" becomes "+".
                    unescaped.Append(next);
                    i++;
                }
            }

            return unescaped.ToString();
        }

        /// <summary>
        /// Accepts only ASCII 0-9, A-F and a-f, the characters Convert.ToByte with base 16 can
        /// parse.
        /// </summary>
        private static bool IsHexDigit(char character)
        {
            return
                (character >= '0' && character <= '9') ||
                (character >= 'A' && character <= 'F') ||
                (character >= 'a' && character <= 'f');
        }
    }
}
