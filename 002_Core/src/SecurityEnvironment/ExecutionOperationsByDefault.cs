/*
 * Builds the default catalogue of permission operations: a dictionary of operation groups keyed by
 * group id, each group holding its operations, plus a flat dictionary of every operation keyed by
 * operation id, which the caller passes by reference. The public entry point inspects the embedded
 * resource names of the executing assembly. Only when four specific resources are all present does
 * it take display names and descriptions from the resource classes; otherwise it uses English
 * literals for the same group and operation keys. Both paths go through two private helpers. Each
 * group must be registered before its operations, because an operation whose group key is not yet
 * in the dictionary is left out of every group.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Resources;
using System.Reflection;

using Core.SecurityEnvironment.ExecutionOperationsResources;

namespace Core.SecurityEnvironment
{
    /// <summary>
    /// This class has the default execution operation permissions.
    /// </summary>
    public class ExecutionOperationsByDefault
    {
        /// <summary>
        /// Method that saves every execution operation permissions in a dictionary.
        /// </summary>
        /// <param name="executionToolOperations">The dictionary where we save the current execution operation permissions.</param>
        /// <returns>The operation group dictionary.</returns>
        public static Dictionary<string, OperationGroupInfo> GetOperationGroupsAndTheirExecutionOperations(
            ref Dictionary<string, OperationInfo> executionToolOperations)
        {
            // Starts false so that any check below that fails, including an empty or null list of
            // names, sends loading down the literal English path.
            bool resourcesFileExists = false;
            // GetExecutingAssembly returns the assembly that contains this code, so only resources
            // embedded in this assembly count toward the check; resources embedded in any other
            // assembly are not listed here.
            string[] manifestResourceNames = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            // Guards the Array.Exists calls below, which throw ArgumentNullException on a null
            // array; an empty array skips every lookup and leaves the flag false.
            if (manifestResourceNames != null && manifestResourceNames.Length > 0)
            {
                // All four names must be present, and string.Equals compares them ordinally and
                // case-sensitively. For example, if three of the resources are embedded but the
                // operation-description one is missing, the && chain yields false, and every group
                // and operation gets its English literal text instead. Each name is matched
                // exactly as written in these literals.
                if (Array.Exists(manifestResourceNames, s => s.Equals(@"Core.SecurityEnvironmentOperationGroupName.resources")) &&
                    Array.Exists(manifestResourceNames, s => s.Equals(@"Core.SecurityEnvironmentOperationGroupDescription.resources")) &&
                    Array.Exists(manifestResourceNames, s => s.Equals(@"Core.SecurityEnvironmentExecutionToolOperationName.resources")) &&
                    Array.Exists(manifestResourceNames, s => s.Equals(@"Core.SecurityEnvironmentExecutionToolOperationDescription.resources")))
                {
                    // Reached only when every one of the four lookups succeeded; this is the
                    // single place where the flag turns true.
                    resourcesFileExists = true;
                }
            }
            // Passes the caller's dictionary on by reference. If the caller passed null, the
            // helpers create a dictionary, and the caller's own variable ends up pointing at it
            // once this returns.
            return LoadDictionaryOperationGroups(resourcesFileExists, ref executionToolOperations);
        }

        /// <summary>
        /// Method that loads the operation group dictionary, using the translated operations when the required
        /// resources files exist.
        /// </summary>
        /// <param name="resourcesFileExists">
        /// A boolean for a safe verification to check if we are able to use the data of resources.
        /// </param>
        /// <param name="executionToolOperations">
        /// The execution operation dictionary where the loaded operations are added.
        /// </param>
        /// <returns>
        /// The operation group dictionary. With the operations of the resources file in case of existing or the
        /// normal operations otherwise.
        /// </returns>
        private static Dictionary<string, OperationGroupInfo> LoadDictionaryOperationGroups(
            bool resourcesFileExists, ref Dictionary<string, OperationInfo> executionToolOperations)
        {
            // A new group dictionary is created on every call, so group entries never carry over
            // from an earlier call. The operation dictionary, by contrast, belongs to the caller
            // and may already hold entries when this method starts.
            Dictionary<string, OperationGroupInfo> result = new Dictionary<string, OperationGroupInfo>();
            // Chooses between resource-backed text and literal English. Both branches pass the
            // same keys, so this flag changes only the display name and description of each entry,
            // not which entries exist.
            if (resourcesFileExists)
            {
                #region Translated operations
                #region SecurityManagementOperations
                // Registers the first group. It must come before the operation calls that name it,
                // because AddExecutionToolOperationToDictionary attaches an operation only to a
                // group already present in result. The name and description come from the two
                // group resource classes, through members named like the key.
                AddOperationGroupToDictionary(
                    "OG_0000_SecurityManagementOperations",
                    SecurityEnvironmentOperationGroupName.OG_0000_SecurityManagementOperations,
                    SecurityEnvironmentOperationGroupDescription.OG_0000_SecurityManagementOperations,
                    ref result);

                // The first argument is the group key and must equal, character for character, the
                // string used when the group was registered; the second argument becomes the key
                // in both the group and the flat operation dictionary.
                AddExecutionToolOperationToDictionary(
                    "OG_0000_SecurityManagementOperations",
                    "OG_0000_ETO_0010_ManageSecurityModules",
                    SecurityEnvironmentExecutionToolOperationName.OG_0000_ETO_0010_ManageSecurityModules,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0000_ETO_0010_ManageSecurityModules,
                    ref result,
                    ref executionToolOperations);

                // If executionToolOperations already held this key when the caller passed it in,
                // the caller's entry is kept and only the group receives the newly built
                // OperationInfo, so the two collections could then hold different objects for one
                // key.
                AddExecutionToolOperationToDictionary(
                    "OG_0000_SecurityManagementOperations",
                    "OG_0000_ETO_0020_ManageRoles",
                    SecurityEnvironmentExecutionToolOperationName.OG_0000_ETO_0020_ManageRoles,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0000_ETO_0020_ManageRoles,
                    ref result,
                    ref executionToolOperations);

                // Name and description are read from two separate resource classes through the
                // same member identifier, so both classes need a member with this name for this
                // line to compile.
                AddExecutionToolOperationToDictionary(
                    "OG_0000_SecurityManagementOperations",
                    "OG_0000_ETO_0030_ManageUsers",
                    SecurityEnvironmentExecutionToolOperationName.OG_0000_ETO_0030_ManageUsers,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0000_ETO_0030_ManageUsers,
                    ref result,
                    ref executionToolOperations);

                // Each call constructs one new OperationInfo, and that single instance is what is
                // handed to the group and, when the key is new, stored in the flat dictionary.
                AddExecutionToolOperationToDictionary(
                    "OG_0000_SecurityManagementOperations",
                    "OG_0000_ETO_0040_ManageActiveDirectoryRules",
                    SecurityEnvironmentExecutionToolOperationName.OG_0000_ETO_0040_ManageActiveDirectoryRules,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0000_ETO_0040_ManageActiveDirectoryRules,
                    ref result,
                    ref executionToolOperations);

                // Operations reach the group in call order, so moving this call changes the order
                // in which AddToolOperation receives this group's operations.
                AddExecutionToolOperationToDictionary(
                    "OG_0000_SecurityManagementOperations",
                    "OG_0000_ETO_0050_AssignOrUnassignRole",
                    SecurityEnvironmentExecutionToolOperationName.OG_0000_ETO_0050_AssignOrUnassignRole,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0000_ETO_0050_AssignOrUnassignRole,
                    ref result,
                    ref executionToolOperations);

                // Last call for this group here. Any later call that passes this group key would
                // still attach to it, because lookup is by key, not by position within this
                // method.
                AddExecutionToolOperationToDictionary(
                    "OG_0000_SecurityManagementOperations",
                    "OG_0000_ETO_0060_SaveSecurityModule",
                    SecurityEnvironmentExecutionToolOperationName.OG_0000_ETO_0060_SaveSecurityModule,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0000_ETO_0060_SaveSecurityModule,
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region ApplicationExecutionOperations
                // Second group. Its key differs from the first, so ContainsKey is false and a new
                // OperationGroupInfo is created and added; reusing an existing group key would
                // keep the earlier name and description and discard these.
                AddOperationGroupToDictionary(
                    "OG_0050_ApplicationExecutionOperations",
                    SecurityEnvironmentOperationGroupName.OG_0050_ApplicationExecutionOperations,
                    SecurityEnvironmentOperationGroupDescription.OG_0050_ApplicationExecutionOperations,
                    ref result);

                // Operation keys carry their group's number as a prefix, yet the code never parses
                // that prefix; only the explicit first argument decides which group the operation
                // joins.
                AddExecutionToolOperationToDictionary(
                    "OG_0050_ApplicationExecutionOperations",
                    "OG_0050_ETO_0010_SESServerExecution",
                    SecurityEnvironmentExecutionToolOperationName.OG_0050_ETO_0010_SESServerExecution,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0050_ETO_0010_SESServerExecution,
                    ref result,
                    ref executionToolOperations);

                // The numeric step in the key goes from 0010 to 0015 here. The numbers are only
                // part of the key text and play no part in ordering or lookup.
                AddExecutionToolOperationToDictionary(
                    "OG_0050_ApplicationExecutionOperations",
                    "OG_0050_ETO_0015_KMExecution",
                    SecurityEnvironmentExecutionToolOperationName.OG_0050_ETO_0015_KMExecution,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0050_ETO_0015_KMExecution,
                    ref result,
                    ref executionToolOperations);

                // Dictionary uses its default string comparer, which is case-sensitive, so a key
                // that differed from another only in letter case would become a separate entry.
                AddExecutionToolOperationToDictionary(
                    "OG_0050_ApplicationExecutionOperations",
                    "OG_0050_ETO_0020_SESENGINEERINGStudioExecution",
                    SecurityEnvironmentExecutionToolOperationName.OG_0050_ETO_0020_SESENGINEERINGStudioExecution,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0050_ETO_0020_SESENGINEERINGStudioExecution,
                    ref result,
                    ref executionToolOperations);

                // A mistyped group key in the first argument would make TryGetValue fail, leaving
                // this operation out of every group while it still appears in the flat dictionary.
                AddExecutionToolOperationToDictionary(
                    "OG_0050_ApplicationExecutionOperations",
                    "OG_0050_ETO_0025_SESRQAQualityStudioExecution",
                    SecurityEnvironmentExecutionToolOperationName.OG_0050_ETO_0025_SESRQAQualityStudioExecution,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0050_ETO_0025_SESRQAQualityStudioExecution,
                    ref result,
                    ref executionToolOperations);

                // Both dictionaries passed by ref here are the ones the whole method builds up, so
                // each call grows them in place instead of returning anything.
                AddExecutionToolOperationToDictionary(
                    "OG_0050_ApplicationExecutionOperations",
                    "OG_0050_ETO_0030_SESTRACEABILITYStudioExecution",
                    SecurityEnvironmentExecutionToolOperationName.OG_0050_ETO_0030_SESTRACEABILITYStudioExecution,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0050_ETO_0030_SESTRACEABILITYStudioExecution,
                    ref result,
                    ref executionToolOperations);
                // Closes this group's list. The next call registers a new group before any of its
                // operations, which keeps the register-then-attach order that the helpers need.
                AddExecutionToolOperationToDictionary(
                    "OG_0050_ApplicationExecutionOperations",
                    "OG_0050_ETO_0035_SESVVStudioExecution",
                    SecurityEnvironmentExecutionToolOperationName.OG_0050_ETO_0035_SESVVStudioExecution,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0050_ETO_0035_SESVVStudioExecution,
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region RQAOperations
                // Registers the largest group in this method: 32 operation calls follow it, and
                // each passes this same key string as its first argument.
                AddOperationGroupToDictionary(
                    "OG_0100_RQAOperations",
                    SecurityEnvironmentOperationGroupName.OG_0100_RQAOperations,
                    SecurityEnvironmentOperationGroupDescription.OG_0100_RQAOperations,
                    ref result);

                // Trace: result already holds the group key, so TryGetValue returns the group and
                // AddToolOperation receives the new object; if the flat dictionary lacks this key,
                // it gains one entry.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0010_GenerateReport",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0010_GenerateReport,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0010_GenerateReport,
                    ref result,
                    ref executionToolOperations);

                // The key, the name member and the description member all share one identifier. If
                // one member named a different operation, this key would show the other
                // operation's text.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0015_AssessQuality",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0015_AssessQuality,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0015_AssessQuality,
                    ref result,
                    ref executionToolOperations);

                // Registered after the 0015 key, so it follows it in the group's sequence of
                // AddToolOperation calls; the numbering in the key itself is not consulted.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0020_AssessQualityScalability",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0020_AssessQualityScalability,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0020_AssessQualityScalability,
                    ref result,
                    ref executionToolOperations);

                // The resource members are read while the arguments are evaluated, before the
                // helper runs, so both reads happen even if the helper ends up adding nothing.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0025_AuthorWorkproduct",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0025_AuthorWorkproduct,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0025_AuthorWorkproduct,
                    ref result,
                    ref executionToolOperations);

                // The flat dictionary is keyed by operation id alone, so this key must stay unique
                // across all groups, not just within this one, or the later call's instance is not
                // stored there.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0030_CreateSnapshot",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0030_CreateSnapshot,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0030_CreateSnapshot,
                    ref result,
                    ref executionToolOperations);

                // Attached to the same group object as its neighbours, because all of these calls
                // resolve the identical group key through TryGetValue.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0035_ShowQualityEvolution",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0035_ShowQualityEvolution,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0035_ShowQualityEvolution,
                    ref result,
                    ref executionToolOperations);

                // A caller that already holds a dictionary containing this key keeps its own
                // OperationInfo in the flat map, while the group still receives the instance built
                // here.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0040_ManageSuggestionsOfTheActiveUser",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0040_ManageSuggestionsOfTheActiveUser,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0040_ManageSuggestionsOfTheActiveUser,
                    ref result,
                    ref executionToolOperations);

                // Follows the 0040 key in call order; reordering calls within this region changes
                // only the sequence passed to AddToolOperation, not the keys of either dictionary.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0045_ManageAggregatedSpecifications",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0045_ManageAggregatedSpecifications,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0045_ManageAggregatedSpecifications,
                    ref result,
                    ref executionToolOperations);

                // One call, two effects: the group gets the operation through AddToolOperation,
                // and the flat dictionary gets it through Add when the key is new.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0050_ManageCorrectnessMetrics",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0050_ManageCorrectnessMetrics,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0050_ManageCorrectnessMetrics,
                    ref result,
                    ref executionToolOperations);

                // The display name and description come from the operation resource classes, not
                // the group resource classes, because the two kinds of text are kept apart.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0055_ManageCompletenessMetrics",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0055_ManageCompletenessMetrics,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0055_ManageCompletenessMetrics,
                    ref result,
                    ref executionToolOperations);

                // The key's 0060 differs from the 0055 before it, so the ContainsKey check in the
                // helper finds no clash and the entry is added.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0060_ManageConsistencyMetrics",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0060_ManageConsistencyMetrics,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0060_ManageConsistencyMetrics,
                    ref result,
                    ref executionToolOperations);

                // The identifier says patterns groups, while the literal name in the other branch
                // speaks of formalization patterns; the key, not the text, is what both
                // dictionaries index by.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0065_ManageAuthoringPatternsGroups",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0065_ManageAuthoringPatternsGroups,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0065_ManageAuthoringPatternsGroups,
                    ref result,
                    ref executionToolOperations);

                // Lookups elsewhere by this exact key string reach the single OperationInfo stored
                // for it in the flat dictionary.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0070_ManageProjectSuggestions",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0070_ManageProjectSuggestions,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0070_ManageProjectSuggestions,
                    ref result,
                    ref executionToolOperations);

                // Like every call in this region, this passes result by ref, so the group
                // dictionary seen here is the one later returned at the end of the method.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0075_ManageProjectConfiguration",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0075_ManageProjectConfiguration,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0075_ManageProjectConfiguration,
                    ref result,
                    ref executionToolOperations);

                // An empty resource value would still be passed through as the name; the helper
                // applies no validation to names or descriptions.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0080_ManageCustomCodeReports",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0080_ManageCustomCodeReports,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0080_ManageCustomCodeReports,
                    ref result,
                    ref executionToolOperations);

                // Registered directly after the 0080 key, keeping the pair adjacent in the group's
                // sequence.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0085_ManageCustomCodeMetrics",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0085_ManageCustomCodeMetrics,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0085_ManageCustomCodeMetrics,
                    ref result,
                    ref executionToolOperations);

                // A group may hold keys with varied naming styles; the helper treats every key as
                // an opaque string.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0090_RQABatchCreateCustomReport",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0090_RQABatchCreateCustomReport,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0090_RQABatchCreateCustomReport,
                    ref result,
                    ref executionToolOperations);

                // Added with the same group key as the 0090 key before it, so both reach the same
                // OperationGroupInfo.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0095_RQABatchProjectCredentials",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0095_RQABatchProjectCredentials,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0095_RQABatchProjectCredentials,
                    ref result,
                    ref executionToolOperations);

                // Distinct from the 0045 key of the engineering studio group, whose identifier
                // differs in the word Configurator, so both keys can coexist in the flat
                // dictionary.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0100_ManageModuleConfigurationLoader",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0100_ManageModuleConfigurationLoader,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0100_ManageModuleConfigurationLoader,
                    ref result,
                    ref executionToolOperations);

                // If this call ran before the group was registered, TryGetValue would return false
                // and the operation would be stored only in the flat dictionary.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0105_ManageMetricsSetBaselines",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0105_ManageMetricsSetBaselines,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0105_ManageMetricsSetBaselines,
                    ref result,
                    ref executionToolOperations);

                // The helper builds a new OperationInfo even when the key is already in the flat
                // dictionary; only the Add is skipped in that case.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0110_ManageDefaultMagnitudes",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0110_ManageDefaultMagnitudes,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0110_ManageDefaultMagnitudes,
                    ref result,
                    ref executionToolOperations);

                // Each resource member read here is a separate lookup, so a missing description
                // does not stop the name from being used, and the reverse.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0115_ManageSpecialSentences",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0115_ManageSpecialSentences,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0115_ManageSpecialSentences,
                    ref result,
                    ref executionToolOperations);

                // Part of the 0120 and 0125 pair; both go to this group through the same key
                // string.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0120_ManageOntologyNouns",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0120_ManageOntologyNouns,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0120_ManageOntologyNouns,
                    ref result,
                    ref executionToolOperations);

                // Follows the 0120 key, so AddToolOperation receives the nouns entry before this
                // verbs entry.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0125_ManageOntologyVerbs",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0125_ManageOntologyVerbs,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0125_ManageOntologyVerbs,
                    ref result,
                    ref executionToolOperations);

                // Keys are compared with ContainsKey before Add, so a second registration of this
                // key could not throw ArgumentException from the flat dictionary.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0130_ManageWhitelistManager",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0130_ManageWhitelistManager,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0130_ManageWhitelistManager,
                    ref result,
                    ref executionToolOperations);

                // Attached to the same group as the 0130 key; the two entries stay separate
                // because their keys differ.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0135_ManageBlacklistManager",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0135_ManageBlacklistManager,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0135_ManageBlacklistManager,
                    ref result,
                    ref executionToolOperations);

                // No state other than the two ref dictionaries is touched, so the relative order
                // of calls in different groups does not affect the result.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0140_RecalculateDictionaries",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0140_RecalculateDictionaries,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0140_RecalculateDictionaries,
                    ref result,
                    ref executionToolOperations);

                // Built exactly like its neighbours; this key adds one group entry and at most one
                // flat dictionary entry.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0145_ManageSpellcheckerSettings",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0145_ManageSpellcheckerSettings,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0145_ManageSpellcheckerSettings,
                    ref result,
                    ref executionToolOperations);

                // The name comes from the operation-name resource class under this identifier, so
                // renaming the key here without renaming the resource member would not compile.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0150_ManageQualityLevels",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0150_ManageQualityLevels,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0150_ManageQualityLevels,
                    ref result,
                    ref executionToolOperations);

                // Keys 0155, 0160 and 0165 run in sequence, and the group receives them in that
                // order.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0155_CanGenerateQualityCertificates",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0155_CanGenerateQualityCertificates,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0155_CanGenerateQualityCertificates,
                    ref result,
                    ref executionToolOperations);

                // Same group, same helper path; if the key already existed in the caller's
                // dictionary, the caller's object would stay in the flat map.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0160_CanImportQualityCertificates",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0160_CanImportQualityCertificates,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0160_CanImportQualityCertificates,
                    ref result,
                    ref executionToolOperations);

                // Last operation of this group in the resource branch; its counterpart in the
                // literal branch uses the same key.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0165_ShowImportedQualityCertificates",
                    SecurityEnvironmentExecutionToolOperationName.OG_0100_ETO_0165_ShowImportedQualityCertificates,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0100_ETO_0165_ShowImportedQualityCertificates,
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region LifeCycleManagementOperations
                // Registers a group followed by 24 operation calls, several of which come in
                // pairs: one key for a project and one for a template.
                AddOperationGroupToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    SecurityEnvironmentOperationGroupName.OG_0200_LifeCycleManagementOperations,
                    SecurityEnvironmentOperationGroupDescription.OG_0200_LifeCycleManagementOperations,
                    ref result);

                // Trace: the group was just added above, so TryGetValue succeeds, and a new key
                // adds one flat entry.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0010_ShowProjectsList",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0010_ShowProjectsList,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0010_ShowProjectsList,
                    ref result,
                    ref executionToolOperations);

                // Project-level key; the template-level key 0160 further down is a separate entry,
                // even though the names are alike.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0020_OpenProject",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0020_OpenProject,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0020_OpenProject,
                    ref result,
                    ref executionToolOperations);

                // Forms a sequence with 0010 and 0020; all three are stored in the same group in
                // call order.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0030_ManageProject",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0030_ManageProject,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0030_ManageProject,
                    ref result,
                    ref executionToolOperations);

                // Has a template counterpart at key 0200 whose literal display name is identical;
                // the distinct keys keep both entries.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0040_ShowGraphicalInformationInProject",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0040_ShowGraphicalInformationInProject,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0040_ShowGraphicalInformationInProject,
                    ref result,
                    ref executionToolOperations);

                // Mirrored by the template key 0220; the keys differ only in the suffix text,
                // which is enough for Dictionary to keep them apart.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0050_ViewLogInProject",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0050_ViewLogInProject,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0050_ViewLogInProject,
                    ref result,
                    ref executionToolOperations);

                // Stored under its full key; the group prefix does not make this entry reachable
                // by any shorter key.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0060_ManageConfigurationInProject",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0060_ManageConfigurationInProject,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0060_ManageConfigurationInProject,
                    ref result,
                    ref executionToolOperations);

                // Template counterpart at key 0210; both are registered, each with its own
                // OperationInfo instance.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0070_ManageVersionInProject",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0070_ManageVersionInProject,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0070_ManageVersionInProject,
                    ref result,
                    ref executionToolOperations);

                // After 0080 the next key in this group is 0100; the missing number has no effect,
                // because keys are only text.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0080_SaveProject",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0080_SaveProject,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0080_SaveProject,
                    ref result,
                    ref executionToolOperations);

                // Has a template counterpart at 0240; the numbering does not pair them in code,
                // only the identifiers do.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0100_ManageActivityInProject",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0100_ManageActivityInProject,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0100_ManageActivityInProject,
                    ref result,
                    ref executionToolOperations);

                // Distinct from the 0015 key of the 0100 group, so both can appear in the flat
                // dictionary.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0110_AssessInProject",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0110_AssessInProject,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0110_AssessInProject,
                    ref result,
                    ref executionToolOperations);

                // Same group argument as the calls above, so this entry joins the same
                // OperationGroupInfo.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0120_ManageProgressAndState",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0120_ManageProgressAndState,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0120_ManageProgressAndState,
                    ref result,
                    ref executionToolOperations);

                // Added in place through the ref parameters; nothing is returned from the helper
                // to be assigned here.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0130_ManageGantt",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0130_ManageGantt,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0130_ManageGantt,
                    ref result,
                    ref executionToolOperations);

                // Built like its neighbours; the resource members under this identifier supply
                // both strings.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0140_UpdateTechnicalManagementInProject",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0140_UpdateTechnicalManagementInProject,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0140_UpdateTechnicalManagementInProject,
                    ref result,
                    ref executionToolOperations);

                // Opens the template-related run of keys 0150 to 0240 that follows in this group.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0150_ShowTemplatesList",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0150_ShowTemplatesList,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0150_ShowTemplatesList,
                    ref result,
                    ref executionToolOperations);

                // Template counterpart of key 0020; the two have separate entries in the flat
                // dictionary.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0160_OpenTemplate",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0160_OpenTemplate,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0160_OpenTemplate,
                    ref result,
                    ref executionToolOperations);

                // Template counterpart of key 0030; the key suffix keeps them apart.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0170_ManageTemplate",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0170_ManageTemplate,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0170_ManageTemplate,
                    ref result,
                    ref executionToolOperations);

                // Template counterpart of key 0080; a mistyped group key here would leave it out
                // of the group.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0180_SaveTemplate",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0180_SaveTemplate,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0180_SaveTemplate,
                    ref result,
                    ref executionToolOperations);

                // Has no project-level counterpart in this group; it is registered the same way as
                // the others.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0190_FinishTemplate",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0190_FinishTemplate,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0190_FinishTemplate,
                    ref result,
                    ref executionToolOperations);

                // Template counterpart of key 0040; identical display text in the other branch
                // does not merge the two, since Dictionary keys are the ids.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0200_ShowGraphicalInformationInTemplate",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0200_ShowGraphicalInformationInTemplate,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0200_ShowGraphicalInformationInTemplate,
                    ref result,
                    ref executionToolOperations);

                // Template counterpart of key 0070; both objects are built separately, one per
                // call.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0210_ManageVersionInTemplate",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0210_ManageVersionInTemplate,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0210_ManageVersionInTemplate,
                    ref result,
                    ref executionToolOperations);

                // Template counterpart of key 0050; registered after 0210 and before 0240.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0220_ViewLogInTemplate",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0220_ViewLogInTemplate,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0220_ViewLogInTemplate,
                    ref result,
                    ref executionToolOperations);

                // The key number skips 0230, which changes nothing, because numbers inside keys
                // are never parsed.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0240_ManageActivityInTemplate",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0240_ManageActivityInTemplate,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0240_ManageActivityInTemplate,
                    ref result,
                    ref executionToolOperations);

                // Stored under its own key in the group and in the flat map, with no link to the
                // notification group 1000.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0250_ManageNotifications",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0250_ManageNotifications,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0250_ManageNotifications,
                    ref result,
                    ref executionToolOperations);

                // Last operation of this group in this branch; the next call starts a new group.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0260_ManageReports",
                    SecurityEnvironmentExecutionToolOperationName.OG_0200_ETO_0260_ManageReports,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0200_ETO_0260_ManageReports,
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region RisksAndAlertsOperations
                // Registers a group followed by 10 operations, all created through the same helper
                // path.
                AddOperationGroupToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    SecurityEnvironmentOperationGroupName.OG_0300_RisksAndAlertsOperations,
                    SecurityEnvironmentOperationGroupDescription.OG_0300_RisksAndAlertsOperations,
                    ref result);

                // Trace: the group was added by the preceding call, so this operation is attached
                // and, if new, added to the flat dictionary.
                AddExecutionToolOperationToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "OG_0300_ETO_0010_CanAddAlertPackages",
                    SecurityEnvironmentExecutionToolOperationName.OG_0300_ETO_0010_CanAddAlertPackages,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0300_ETO_0010_CanAddAlertPackages,
                    ref result,
                    ref executionToolOperations);

                // Keys 0010 to 0030 form a sequence that reaches the group in that order.
                AddExecutionToolOperationToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "OG_0300_ETO_0020_CanEditAlertPackages",
                    SecurityEnvironmentExecutionToolOperationName.OG_0300_ETO_0020_CanEditAlertPackages,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0300_ETO_0020_CanEditAlertPackages,
                    ref result,
                    ref executionToolOperations);

                // Same group argument as the two calls above, so all three reach one
                // OperationGroupInfo.
                AddExecutionToolOperationToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "OG_0300_ETO_0030_CanRemoveAlertPackages",
                    SecurityEnvironmentExecutionToolOperationName.OG_0300_ETO_0030_CanRemoveAlertPackages,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0300_ETO_0030_CanRemoveAlertPackages,
                    ref result,
                    ref executionToolOperations);

                // Starts a second sequence, keys 0040 to 0060, still within this group.
                AddExecutionToolOperationToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "OG_0300_ETO_0040_CanAddAlerts",
                    SecurityEnvironmentExecutionToolOperationName.OG_0300_ETO_0040_CanAddAlerts,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0300_ETO_0040_CanAddAlerts,
                    ref result,
                    ref executionToolOperations);

                // The identifier is used three times, for the key, the name member and the
                // description member, and all three must match.
                AddExecutionToolOperationToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "OG_0300_ETO_0050_CanEditAlerts",
                    SecurityEnvironmentExecutionToolOperationName.OG_0300_ETO_0050_CanEditAlerts,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0300_ETO_0050_CanEditAlerts,
                    ref result,
                    ref executionToolOperations);

                // If the caller's dictionary already contained this key, only the group receives
                // the instance created here.
                AddExecutionToolOperationToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "OG_0300_ETO_0060_CanRemoveAlerts",
                    SecurityEnvironmentExecutionToolOperationName.OG_0300_ETO_0060_CanRemoveAlerts,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0300_ETO_0060_CanRemoveAlerts,
                    ref result,
                    ref executionToolOperations);

                // Stored like its neighbours; the helper does not check for duplicate names or
                // descriptions.
                AddExecutionToolOperationToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "OG_0300_ETO_0070_CanCheckAlerts",
                    SecurityEnvironmentExecutionToolOperationName.OG_0300_ETO_0070_CanCheckAlerts,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0300_ETO_0070_CanCheckAlerts,
                    ref result,
                    ref executionToolOperations);

                // The key contains an abbreviation that the helper treats as plain key text.
                AddExecutionToolOperationToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "OG_0300_ETO_0080_CanCRUDGlobalView",
                    SecurityEnvironmentExecutionToolOperationName.OG_0300_ETO_0080_CanCRUDGlobalView,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0300_ETO_0080_CanCRUDGlobalView,
                    ref result,
                    ref executionToolOperations);

                // Created from its own pair of resource members; it shares only the group with the
                // 0080 key.
                AddExecutionToolOperationToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "OG_0300_ETO_0090_CanCRUDAlertsReport",
                    SecurityEnvironmentExecutionToolOperationName.OG_0300_ETO_0090_CanCRUDAlertsReport,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0300_ETO_0090_CanCRUDAlertsReport,
                    ref result,
                    ref executionToolOperations);

                // Last of the ten calls in this group.
                AddExecutionToolOperationToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "OG_0300_ETO_0100_CanGenerateAlertReport",
                    SecurityEnvironmentExecutionToolOperationName.OG_0300_ETO_0100_CanGenerateAlertReport,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0300_ETO_0100_CanGenerateAlertReport,
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region VVOperations
                // Registers a group with 26 operation calls, mostly in open and manage pairs.
                AddOperationGroupToDictionary(
                    "OG_0400_VVOperations",
                    SecurityEnvironmentOperationGroupName.OG_0400_VVOperations,
                    SecurityEnvironmentOperationGroupDescription.OG_0400_VVOperations,
                    ref result);

                // First key of the pair 0010 and 0015; both go to this group through the same key
                // string.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0010_OpenSystemVerificationTemplates",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0010_OpenSystemVerificationTemplates,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0010_OpenSystemVerificationTemplates,
                    ref result,
                    ref executionToolOperations);

                // Follows its open counterpart, keeping the pair together in the sequence handed
                // to AddToolOperation.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0015_ManageSystemVerificationTemplates",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0015_ManageSystemVerificationTemplates,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0015_ManageSystemVerificationTemplates,
                    ref result,
                    ref executionToolOperations);

                // Starts the next pair; each pair member is a separate entry with its own key.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0020_OpenSystemValidationTemplates",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0020_OpenSystemValidationTemplates,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0020_OpenSystemValidationTemplates,
                    ref result,
                    ref executionToolOperations);

                // Completes the pair begun by 0020; nothing in code relates the two besides
                // sharing a group.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0025_ManageSystemValidationTemplates",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0025_ManageSystemValidationTemplates,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0025_ManageSystemValidationTemplates,
                    ref result,
                    ref executionToolOperations);

                // Same shape as the pairs above; a wrong group key would leave this entry only in
                // the flat dictionary.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0030_OpenBlockVerificationTemplates",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0030_OpenBlockVerificationTemplates,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0030_OpenBlockVerificationTemplates,
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0030; stored under its own full key.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0035_ManageBlockVerificationTemplates",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0035_ManageBlockVerificationTemplates,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0035_ManageBlockVerificationTemplates,
                    ref result,
                    ref executionToolOperations);

                // Resource members for this identifier supply the display text in this branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0040_OpenBlockValidationTemplates",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0040_OpenBlockValidationTemplates,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0040_OpenBlockValidationTemplates,
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0040; the group receives it right after.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0045_ManageBlockValidationTemplates",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0045_ManageBlockValidationTemplates,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0045_ManageBlockValidationTemplates,
                    ref result,
                    ref executionToolOperations);

                // The identifier places Action before Verification, whereas the literal text in
                // the other branch puts the words the other way round; only the key is used for
                // lookup.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0050_OpenActionVerificationTemplates",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0050_OpenActionVerificationTemplates,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0050_OpenActionVerificationTemplates,
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0050, registered immediately after it.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0055_ManageActionVerificationTemplates",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0055_ManageActionVerificationTemplates,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0055_ManageActionVerificationTemplates,
                    ref result,
                    ref executionToolOperations);

                // Mirrors 0050 for the validation side; the keys differ only in that word.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0060_OpenActionValidationTemplates",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0060_OpenActionValidationTemplates,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0060_OpenActionValidationTemplates,
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0060.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0065_ManageActionValidationTemplates",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0065_ManageActionValidationTemplates,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0065_ManageActionValidationTemplates,
                    ref result,
                    ref executionToolOperations);

                // Begins a pair that covers actions rather than action templates; the key text
                // alone marks the difference.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0070_OpenActionVerification",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0070_OpenActionVerification,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0070_OpenActionVerification,
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0070.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0075_ManageActionVerification",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0075_ManageActionVerification,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0075_ManageActionVerification,
                    ref result,
                    ref executionToolOperations);

                // Validation counterpart of 0070.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0080_OpenActionValidation",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0080_OpenActionValidation,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0080_OpenActionValidation,
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0080.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0085_ManageActionValidation",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0085_ManageActionValidation,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0085_ManageActionValidation,
                    ref result,
                    ref executionToolOperations);

                // Key spelled with Evaluate, while its counterpart at 0095 uses Evaluation; both
                // are stored exactly as spelled.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0090_EvaluateVerificationAccess",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0090_EvaluateVerificationAccess,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0090_EvaluateVerificationAccess,
                    ref result,
                    ref executionToolOperations);

                // The key text differs from the pattern of 0090, and lookups must use this exact
                // spelling.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0095_EvaluationValidationAccess",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0095_EvaluationValidationAccess,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0095_EvaluationValidationAccess,
                    ref result,
                    ref executionToolOperations);

                // After 0100 the next key in this group is 0115; the missing numbers do not affect
                // storage.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0100_ReportDocumentVerificationAccess",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0100_ReportDocumentVerificationAccess,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0100_ReportDocumentVerificationAccess,
                    ref result,
                    ref executionToolOperations);

                // Validation counterpart of 0100; placed right after it.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0115_ReportDocumentValidationAccess",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0115_ReportDocumentValidationAccess,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0115_ReportDocumentValidationAccess,
                    ref result,
                    ref executionToolOperations);

                // Matrix-report pair begins; each key gets its own OperationInfo.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0120_ReportMatrixVerificationAccess",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0120_ReportMatrixVerificationAccess,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0120_ReportMatrixVerificationAccess,
                    ref result,
                    ref executionToolOperations);

                // Completes the matrix pair begun by 0120.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0125_ReportMatrixValidationAccess",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0125_ReportMatrixValidationAccess,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0125_ReportMatrixValidationAccess,
                    ref result,
                    ref executionToolOperations);

                // Form-generation pair begins.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0130_FormGenerationVerificationAccess",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0130_FormGenerationVerificationAccess,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0130_FormGenerationVerificationAccess,
                    ref result,
                    ref executionToolOperations);

                // Completes the form-generation pair.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0135_FormGenerationValidationAccess",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0135_FormGenerationValidationAccess,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0135_FormGenerationValidationAccess,
                    ref result,
                    ref executionToolOperations);

                // Form-import pair begins.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0140_FormImportingVerificationAccess",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0140_FormImportingVerificationAccess,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0140_FormImportingVerificationAccess,
                    ref result,
                    ref executionToolOperations);

                // Last call for this group; it completes the form-import pair.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0145_FormImportingValidationAccess",
                    SecurityEnvironmentExecutionToolOperationName.OG_0400_ETO_0145_FormImportingValidationAccess,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0400_ETO_0145_FormImportingValidationAccess,
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region TraceabilityManagementOperations
                // Registers a group with 17 operation calls.
                AddOperationGroupToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    SecurityEnvironmentOperationGroupName.OG_0500_TraceabilityManagementOperations,
                    SecurityEnvironmentOperationGroupDescription.OG_0500_TraceabilityManagementOperations,
                    ref result);

                // Trace: the group key resolves through TryGetValue, so the operation joins it; a
                // new key adds one flat entry.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0010_OpenTraceabilityProject",
                    SecurityEnvironmentExecutionToolOperationName.OG_0500_ETO_0010_OpenTraceabilityProject,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0500_ETO_0010_OpenTraceabilityProject,
                    ref result,
                    ref executionToolOperations);

                // Follows 0010 in call order; both share one group.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0015_ManageTraceabilityProjects",
                    SecurityEnvironmentExecutionToolOperationName.OG_0500_ETO_0015_ManageTraceabilityProjects,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0500_ETO_0015_ManageTraceabilityProjects,
                    ref result,
                    ref executionToolOperations);

                // Its literal counterpart in the other branch uses a slash in the display name;
                // names are stored as given.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0020_LoadUnloadTraceabilityModule",
                    SecurityEnvironmentExecutionToolOperationName.OG_0500_ETO_0020_LoadUnloadTraceabilityModule,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0500_ETO_0020_LoadUnloadTraceabilityModule,
                    ref result,
                    ref executionToolOperations);

                // Registered between 0020 and 0030 in this group's sequence.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0025_OpenTraceabilityModule",
                    SecurityEnvironmentExecutionToolOperationName.OG_0500_ETO_0025_OpenTraceabilityModule,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0500_ETO_0025_OpenTraceabilityModule,
                    ref result,
                    ref executionToolOperations);

                // Same group argument as its neighbours.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0030_ManageTraceabilityModules",
                    SecurityEnvironmentExecutionToolOperationName.OG_0500_ETO_0030_ManageTraceabilityModules,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0500_ETO_0030_ManageTraceabilityModules,
                    ref result,
                    ref executionToolOperations);

                // Created from the resource members named after this identifier.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0035_ShowModuleMapPanel",
                    SecurityEnvironmentExecutionToolOperationName.OG_0500_ETO_0035_ShowModuleMapPanel,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0500_ETO_0035_ShowModuleMapPanel,
                    ref result,
                    ref executionToolOperations);

                // Distinct from the 0010 key of the 0100 group despite the shared suffix, because
                // the prefixes differ.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0040_GenerateReport",
                    SecurityEnvironmentExecutionToolOperationName.OG_0500_ETO_0040_GenerateReport,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0500_ETO_0040_GenerateReport,
                    ref result,
                    ref executionToolOperations);

                // Added in place through the ref parameters shared by every call in this method.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0045_ManageTraces",
                    SecurityEnvironmentExecutionToolOperationName.OG_0500_ETO_0045_ManageTraces,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0500_ETO_0045_ManageTraces,
                    ref result,
                    ref executionToolOperations);

                // Follows 0045; the group receives operations in this order.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0050_ShowTraceDetails",
                    SecurityEnvironmentExecutionToolOperationName.OG_0500_ETO_0050_ShowTraceDetails,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0500_ETO_0050_ShowTraceDetails,
                    ref result,
                    ref executionToolOperations);

                // The key 0070 below is a separate entry with a longer identifier; the two never
                // collide.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0055_ShowImpactAnalysis",
                    SecurityEnvironmentExecutionToolOperationName.OG_0500_ETO_0055_ShowImpactAnalysis,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0500_ETO_0055_ShowImpactAnalysis,
                    ref result,
                    ref executionToolOperations);

                // Stored under its full key; nothing checks what the key means.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0060_ChangeTraceState",
                    SecurityEnvironmentExecutionToolOperationName.OG_0500_ETO_0060_ChangeTraceState,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0500_ETO_0060_ChangeTraceState,
                    ref result,
                    ref executionToolOperations);

                // Same helper path as its neighbours; at most one new flat entry.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0065_ShowTraceabilityMatrix",
                    SecurityEnvironmentExecutionToolOperationName.OG_0500_ETO_0065_ShowTraceabilityMatrix,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0500_ETO_0065_ShowTraceabilityMatrix,
                    ref result,
                    ref executionToolOperations);

                // Separate from 0055 in both collections because the keys differ.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0070_ShowUniversalImpactAnalysis",
                    SecurityEnvironmentExecutionToolOperationName.OG_0500_ETO_0070_ShowUniversalImpactAnalysis,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0500_ETO_0070_ShowUniversalImpactAnalysis,
                    ref result,
                    ref executionToolOperations);

                // Part of the 0075 and 0080 sequence, which reaches the group in that order.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0075_SaveTraces",
                    SecurityEnvironmentExecutionToolOperationName.OG_0500_ETO_0075_SaveTraces,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0500_ETO_0075_SaveTraces,
                    ref result,
                    ref executionToolOperations);

                // The identifier is spelled exactly as written, and lookups must use the same
                // spelling.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0080_SyncronizeTraces",
                    SecurityEnvironmentExecutionToolOperationName.OG_0500_ETO_0080_SyncronizeTraces,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0500_ETO_0080_SyncronizeTraces,
                    ref result,
                    ref executionToolOperations);

                // Starts the closing pair of this group.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0085_ManageSecurityTraceabilityModule",
                    SecurityEnvironmentExecutionToolOperationName.OG_0500_ETO_0085_ManageSecurityTraceabilityModule,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0500_ETO_0085_ManageSecurityTraceabilityModule,
                    ref result,
                    ref executionToolOperations);

                // Last call for this group.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0090_ManageSecurityTraceabilityProject",
                    SecurityEnvironmentExecutionToolOperationName.OG_0500_ETO_0090_ManageSecurityTraceabilityProject,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0500_ETO_0090_ManageSecurityTraceabilityProject,
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region ContentManagerOperations
                // Registers a group with 12 operation calls.
                AddOperationGroupToDictionary(
                    "OG_0600_ContentManagerOperations",
                    SecurityEnvironmentOperationGroupName.OG_0600_ContentManagerOperations,
                    SecurityEnvironmentOperationGroupDescription.OG_0600_ContentManagerOperations,
                    ref result);

                // Trace: group found, operation attached, and the flat map gains the key if it was
                // absent.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0010_ManageViews",
                    SecurityEnvironmentExecutionToolOperationName.OG_0600_ETO_0010_ManageViews,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0600_ETO_0010_ManageViews,
                    ref result,
                    ref executionToolOperations);

                // Keys 0015 and 0020 are separate entries even though their identifiers differ
                // only by the word As.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0015_SaveContentManager",
                    SecurityEnvironmentExecutionToolOperationName.OG_0600_ETO_0015_SaveContentManager,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0600_ETO_0015_SaveContentManager,
                    ref result,
                    ref executionToolOperations);

                // Follows 0015 in the group's sequence.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0020_SaveAsContentManager",
                    SecurityEnvironmentExecutionToolOperationName.OG_0600_ETO_0020_SaveAsContentManager,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0600_ETO_0020_SaveAsContentManager,
                    ref result,
                    ref executionToolOperations);

                // Stored with its own name and description drawn from the resource classes.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0025_ModifyGridVisualization",
                    SecurityEnvironmentExecutionToolOperationName.OG_0600_ETO_0025_ModifyGridVisualization,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0600_ETO_0025_ModifyGridVisualization,
                    ref result,
                    ref executionToolOperations);

                // Same group argument as every call in this region.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0030_ModifyAttributesValue",
                    SecurityEnvironmentExecutionToolOperationName.OG_0600_ETO_0030_ModifyAttributesValue,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0600_ETO_0030_ModifyAttributesValue,
                    ref result,
                    ref executionToolOperations);

                // Keys 0035 to 0045 form a run that reaches the group in this order.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0035_ShowMenuBar",
                    SecurityEnvironmentExecutionToolOperationName.OG_0600_ETO_0035_ShowMenuBar,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0600_ETO_0035_ShowMenuBar,
                    ref result,
                    ref executionToolOperations);

                // Part of the run begun by 0035.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0040_ShowDocumentPane",
                    SecurityEnvironmentExecutionToolOperationName.OG_0600_ETO_0040_ShowDocumentPane,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0600_ETO_0040_ShowDocumentPane,
                    ref result,
                    ref executionToolOperations);

                // Closes the run begun by 0035.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0045_ShowContentPane",
                    SecurityEnvironmentExecutionToolOperationName.OG_0600_ETO_0045_ShowContentPane,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0600_ETO_0045_ShowContentPane,
                    ref result,
                    ref executionToolOperations);

                // Shares its suffix with key 0015 of the 1100 group, but the prefixes keep the
                // flat dictionary keys distinct.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0050_ManageInteroperability",
                    SecurityEnvironmentExecutionToolOperationName.OG_0600_ETO_0050_ManageInteroperability,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0600_ETO_0050_ManageInteroperability,
                    ref result,
                    ref executionToolOperations);

                // Built the same way as its neighbours.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0055_ManageRowProperties",
                    SecurityEnvironmentExecutionToolOperationName.OG_0600_ETO_0055_ManageRowProperties,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0600_ETO_0055_ManageRowProperties,
                    ref result,
                    ref executionToolOperations);

                // Added after 0055 in call order.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0060_ManageColumnsAndAttributes",
                    SecurityEnvironmentExecutionToolOperationName.OG_0600_ETO_0060_ManageColumnsAndAttributes,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0600_ETO_0060_ManageColumnsAndAttributes,
                    ref result,
                    ref executionToolOperations);

                // Last call for this group.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0065_EditDocumentInPDFViewer",
                    SecurityEnvironmentExecutionToolOperationName.OG_0600_ETO_0065_EditDocumentInPDFViewer,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0600_ETO_0065_EditDocumentInPDFViewer,
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region EngineeringStudioOperations
                // Registers a group with 24 operation calls; the keys begin at 0015 rather than
                // 0010, which has no effect in code.
                AddOperationGroupToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    SecurityEnvironmentOperationGroupName.OG_0700_EngineeringStudioOperations,
                    SecurityEnvironmentOperationGroupDescription.OG_0700_EngineeringStudioOperations,
                    ref result);

                // Trace: the group is present, so this becomes its first attached operation in
                // this branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0015_ManageRolesAndUsers",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0015_ManageRolesAndUsers,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0015_ManageRolesAndUsers,
                    ref result,
                    ref executionToolOperations);

                // Its key suffix resembles the keys of group 0000, but the 0700 prefix makes it a
                // distinct flat dictionary key.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0020_ManageSecurity",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0020_ManageSecurity,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0020_ManageSecurity,
                    ref result,
                    ref executionToolOperations);

                // Stored separately from the traceability group's keys; the group argument alone
                // decides membership.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0025_ManageTraceability",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0025_ManageTraceability,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0025_ManageTraceability,
                    ref result,
                    ref executionToolOperations);

                // Same helper path; one new OperationInfo is built for this call.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0030_ManageReportTemplate",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0030_ManageReportTemplate,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0030_ManageReportTemplate,
                    ref result,
                    ref executionToolOperations);

                // Keys 0035 and 0040 form an open and manage pair, delivered to the group in this
                // order.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0035_OpenConnection",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0035_OpenConnection,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0035_OpenConnection,
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0035.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0040_ManageConnection",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0040_ManageConnection,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0040_ManageConnection,
                    ref result,
                    ref executionToolOperations);

                // Spelled Configurator, unlike the 0100 key of group 0100, so the two keys do not
                // collide.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0045_ManageModuleConfiguratorLoader",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0045_ManageModuleConfiguratorLoader,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0045_ManageModuleConfiguratorLoader,
                    ref result,
                    ref executionToolOperations);

                // Key number 0046 sits between 0045 and 0050; the numbering is only text.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0046_CanManageTrustedUrls",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0046_CanManageTrustedUrls,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0046_CanManageTrustedUrls,
                    ref result,
                    ref executionToolOperations);

                // Begins the add, edit and remove run 0050 to 0060.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0050_CanAddRequirementEngineering",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0050_CanAddRequirementEngineering,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0050_CanAddRequirementEngineering,
                    ref result,
                    ref executionToolOperations);

                // Middle of that run; same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0055_CanEditRequirementEngineering",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0055_CanEditRequirementEngineering,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0055_CanEditRequirementEngineering,
                    ref result,
                    ref executionToolOperations);

                // Closes the run begun by 0050.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0060_CanRemoveRequirementEngineering",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0060_CanRemoveRequirementEngineering,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0060_CanRemoveRequirementEngineering,
                    ref result,
                    ref executionToolOperations);

                // Key numbers 0061 and 0062 follow 0060 directly; order in the group follows the
                // calls.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0061_CanShowModulesConfiguration",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0061_CanShowModulesConfiguration,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0061_CanShowModulesConfiguration,
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0061.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0062_CanManageModuleConfiguration",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0062_CanManageModuleConfiguration,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0062_CanManageModuleConfiguration,
                    ref result,
                    ref executionToolOperations);

                // Created from the resource members of this identifier.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0065_CanManageFormalization",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0065_CanManageFormalization,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0065_CanManageFormalization,
                    ref result,
                    ref executionToolOperations);

                // Same group, same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0067_CanManageRolesInAccessLevel",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0067_CanManageRolesInAccessLevel,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0067_CanManageRolesInAccessLevel,
                    ref result,
                    ref executionToolOperations);

                // Key text is stored exactly as written.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0071_CanManageUseChangeRequest",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0071_CanManageUseChangeRequest,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0071_CanManageUseChangeRequest,
                    ref result,
                    ref executionToolOperations);

                // Follows 0071 in call order.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0072_CanManageRolesInChangeRequest",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0072_CanManageRolesInChangeRequest,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0072_CanManageRolesInChangeRequest,
                    ref result,
                    ref executionToolOperations);

                // Its literal counterpart has identical wording in both name and description; here
                // both come from resources.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0075_CanManageVisualWorkproductID",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0075_CanManageVisualWorkproductID,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0075_CanManageVisualWorkproductID,
                    ref result,
                    ref executionToolOperations);

                // After 0075 the next key is 0079; the gaps have no effect.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0079_CanManagePendingChangeRequests",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0079_CanManagePendingChangeRequests,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0079_CanManagePendingChangeRequests,
                    ref result,
                    ref executionToolOperations);

                // Same group argument as its neighbours.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0080_CanShowChangeRequestsHistory",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0080_CanShowChangeRequestsHistory,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0080_CanShowChangeRequestsHistory,
                    ref result,
                    ref executionToolOperations);

                // Registered between 0080 and 0084.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0083_CanManageResolution",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0083_CanManageResolution,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0083_CanManageResolution,
                    ref result,
                    ref executionToolOperations);

                // Built like the others; one group entry and at most one flat entry.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0084_CanManageExclusiveAccessLevel",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0084_CanManageExclusiveAccessLevel,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0084_CanManageExclusiveAccessLevel,
                    ref result,
                    ref executionToolOperations);

                // Same helper path as its neighbours.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0085_CanDeleteContentInRepository",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0085_CanDeleteContentInRepository,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0085_CanDeleteContentInRepository,
                    ref result,
                    ref executionToolOperations);

                // Last call for this group.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0090_CanManageCIS",
                    SecurityEnvironmentExecutionToolOperationName.OG_0700_ETO_0090_CanManageCIS,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0700_ETO_0090_CanManageCIS,
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region UniversalReportSystemOperations
                // Registers a group with nine operation calls.
                AddOperationGroupToDictionary(
                    "OG_0800_UniversalReportSystemOperations",
                    SecurityEnvironmentOperationGroupName.OG_0800_UniversalReportSystemOperations,
                    SecurityEnvironmentOperationGroupDescription.OG_0800_UniversalReportSystemOperations,
                    ref result);

                // Trace: group found, operation attached, new key stored in the flat map.
                AddExecutionToolOperationToDictionary(
                    "OG_0800_UniversalReportSystemOperations",
                    "OG_0800_ETO_0010_CanAddNewDocumentTemplateOperation",
                    SecurityEnvironmentExecutionToolOperationName.OG_0800_ETO_0010_CanAddNewDocumentTemplateOperation,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0800_ETO_0010_CanAddNewDocumentTemplateOperation,
                    ref result,
                    ref executionToolOperations);

                // Follows 0010; both reach the same OperationGroupInfo.
                AddExecutionToolOperationToDictionary(
                    "OG_0800_UniversalReportSystemOperations",
                    "OG_0800_ETO_0015_CanEditDocumentTemplateOperation",
                    SecurityEnvironmentExecutionToolOperationName.OG_0800_ETO_0015_CanEditDocumentTemplateOperation,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0800_ETO_0015_CanEditDocumentTemplateOperation,
                    ref result,
                    ref executionToolOperations);

                // Completes the add, edit and remove run of template keys.
                AddExecutionToolOperationToDictionary(
                    "OG_0800_UniversalReportSystemOperations",
                    "OG_0800_ETO_0020_CanRemoveDocumentTemplateOperation",
                    SecurityEnvironmentExecutionToolOperationName.OG_0800_ETO_0020_CanRemoveDocumentTemplateOperation,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0800_ETO_0020_CanRemoveDocumentTemplateOperation,
                    ref result,
                    ref executionToolOperations);

                // Same group argument; the key ends with Operation like its neighbours.
                AddExecutionToolOperationToDictionary(
                    "OG_0800_UniversalReportSystemOperations",
                    "OG_0800_ETO_0025_CanViewTemplateOperation",
                    SecurityEnvironmentExecutionToolOperationName.OG_0800_ETO_0025_CanViewTemplateOperation,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0800_ETO_0025_CanViewTemplateOperation,
                    ref result,
                    ref executionToolOperations);

                // Export and import keys 0030 and 0035 are registered one after the other.
                AddExecutionToolOperationToDictionary(
                    "OG_0800_UniversalReportSystemOperations",
                    "OG_0800_ETO_0030_CanExportSelectedTemplatesOperation",
                    SecurityEnvironmentExecutionToolOperationName.OG_0800_ETO_0030_CanExportSelectedTemplatesOperation,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0800_ETO_0030_CanExportSelectedTemplatesOperation,
                    ref result,
                    ref executionToolOperations);

                // Follows 0030 in call order.
                AddExecutionToolOperationToDictionary(
                    "OG_0800_UniversalReportSystemOperations",
                    "OG_0800_ETO_0035_CanImportTemplatesOperation",
                    SecurityEnvironmentExecutionToolOperationName.OG_0800_ETO_0035_CanImportTemplatesOperation,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0800_ETO_0035_CanImportTemplatesOperation,
                    ref result,
                    ref executionToolOperations);

                // Key does not end with Operation, unlike 0010 to 0035; the helper does not care
                // about key shape.
                AddExecutionToolOperationToDictionary(
                    "OG_0800_UniversalReportSystemOperations",
                    "OG_0800_ETO_0040_CanCreateReportFromTemplate",
                    SecurityEnvironmentExecutionToolOperationName.OG_0800_ETO_0040_CanCreateReportFromTemplate,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0800_ETO_0040_CanCreateReportFromTemplate,
                    ref result,
                    ref executionToolOperations);

                // The abbreviation in the key is treated as plain text.
                AddExecutionToolOperationToDictionary(
                    "OG_0800_UniversalReportSystemOperations",
                    "OG_0800_ETO_0045_CanPersistReportAsME",
                    SecurityEnvironmentExecutionToolOperationName.OG_0800_ETO_0045_CanPersistReportAsME,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0800_ETO_0045_CanPersistReportAsME,
                    ref result,
                    ref executionToolOperations);

                // Last call for this group.
                AddExecutionToolOperationToDictionary(
                    "OG_0800_UniversalReportSystemOperations",
                    "OG_0800_ETO_0050_CanSaveReportInLocal",
                    SecurityEnvironmentExecutionToolOperationName.OG_0800_ETO_0050_CanSaveReportInLocal,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0800_ETO_0050_CanSaveReportInLocal,
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region SVAOperations
                // Registers a group with two operation calls; the keys start at 0001.
                AddOperationGroupToDictionary(
                    "OG_0900_SVAOperations",
                    SecurityEnvironmentOperationGroupName.OG_0900_SVAOperations,
                    SecurityEnvironmentOperationGroupDescription.OG_0900_SVAOperations,
                    ref result);

                // Trace: group found and operation attached; the flat dictionary gains the key if
                // it was absent.
                AddExecutionToolOperationToDictionary(
                    "OG_0900_SVAOperations",
                    "OG_0900_ETO_0001_ShowSVAChat",
                    SecurityEnvironmentExecutionToolOperationName.OG_0900_ETO_0001_ShowSVAChat,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0900_ETO_0001_ShowSVAChat,
                    ref result,
                    ref executionToolOperations);

                // Second and last operation of this group.
                AddExecutionToolOperationToDictionary(
                    "OG_0900_SVAOperations",
                    "OG_0900_ETO_0002_CanSendMessage",
                    SecurityEnvironmentExecutionToolOperationName.OG_0900_ETO_0002_CanSendMessage,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0900_ETO_0002_CanSendMessage,
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region AIOperations
                // Registers a group with five operation calls.
                AddOperationGroupToDictionary(
                    "OG_0950_AIOperations",
                    SecurityEnvironmentOperationGroupName.OG_0950_AIOperations,
                    SecurityEnvironmentOperationGroupDescription.OG_0950_AIOperations,
                    ref result);

                // Trace: group present, so the new OperationInfo is attached and, if the key is
                // new, stored.
                AddExecutionToolOperationToDictionary(
                    "OG_0950_AIOperations",
                    "OG_0950_ETO_0010_ExecuteAIActions",
                    SecurityEnvironmentExecutionToolOperationName.OG_0950_ETO_0010_ExecuteAIActions,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0950_ETO_0010_ExecuteAIActions,
                    ref result,
                    ref executionToolOperations);

                // Begins the view and manage pair 0020 and 0030.
                AddExecutionToolOperationToDictionary(
                    "OG_0950_AIOperations",
                    "OG_0950_ETO_0020_ViewNotebooks",
                    SecurityEnvironmentExecutionToolOperationName.OG_0950_ETO_0020_ViewNotebooks,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0950_ETO_0020_ViewNotebooks,
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0020.
                AddExecutionToolOperationToDictionary(
                    "OG_0950_AIOperations",
                    "OG_0950_ETO_0030_ManageNotebooks",
                    SecurityEnvironmentExecutionToolOperationName.OG_0950_ETO_0030_ManageNotebooks,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0950_ETO_0030_ManageNotebooks,
                    ref result,
                    ref executionToolOperations);

                // Begins the view and manage pair 0040 and 0050.
                AddExecutionToolOperationToDictionary(
                    "OG_0950_AIOperations",
                    "OG_0950_ETO_0040_ViewChat",
                    SecurityEnvironmentExecutionToolOperationName.OG_0950_ETO_0040_ViewChat,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0950_ETO_0040_ViewChat,
                    ref result,
                    ref executionToolOperations);

                // Last call for this group.
                AddExecutionToolOperationToDictionary(
                    "OG_0950_AIOperations",
                    "OG_0950_ETO_0050_ManageChat",
                    SecurityEnvironmentExecutionToolOperationName.OG_0950_ETO_0050_ManageChat,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_0950_ETO_0050_ManageChat,
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region CustomNotificationOperations
                // Registers a group with four operation calls, keyed from 0001.
                AddOperationGroupToDictionary(
                    "OG_1000_CustomNotificationOperations",
                    SecurityEnvironmentOperationGroupName.OG_1000_CustomNotificationOperations,
                    SecurityEnvironmentOperationGroupDescription.OG_1000_CustomNotificationOperations,
                    ref result);

                // Trace: group present, operation attached, flat entry added when new.
                AddExecutionToolOperationToDictionary(
                    "OG_1000_CustomNotificationOperations",
                    "OG_1000_ETO_0001_InitializeNotifications",
                    SecurityEnvironmentExecutionToolOperationName.OG_1000_ETO_0001_InitializeNotifications,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1000_ETO_0001_InitializeNotifications,
                    ref result,
                    ref executionToolOperations);

                // Keys 0010 and 0020 differ only by the Global suffix, so they are separate
                // entries.
                AddExecutionToolOperationToDictionary(
                    "OG_1000_CustomNotificationOperations",
                    "OG_1000_ETO_0010_ManageCustomNotifications",
                    SecurityEnvironmentExecutionToolOperationName.OG_1000_ETO_0010_ManageCustomNotifications,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1000_ETO_0010_ManageCustomNotifications,
                    ref result,
                    ref executionToolOperations);

                // Follows 0010 in call order.
                AddExecutionToolOperationToDictionary(
                    "OG_1000_CustomNotificationOperations",
                    "OG_1000_ETO_0020_ManageCustomNotificationsGlobal",
                    SecurityEnvironmentExecutionToolOperationName.OG_1000_ETO_0020_ManageCustomNotificationsGlobal,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1000_ETO_0020_ManageCustomNotificationsGlobal,
                    ref result,
                    ref executionToolOperations);

                // Last call for this group.
                AddExecutionToolOperationToDictionary(
                    "OG_1000_CustomNotificationOperations",
                    "OG_1000_ETO_0030_NotifyWhenSuccess",
                    SecurityEnvironmentExecutionToolOperationName.OG_1000_ETO_0030_NotifyWhenSuccess,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1000_ETO_0030_NotifyWhenSuccess,
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region InteroperabilityOperations
                // Registers a group with 14 operation calls.
                AddOperationGroupToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    SecurityEnvironmentOperationGroupName.OG_1100_InteroperabilityOperations,
                    SecurityEnvironmentOperationGroupDescription.OG_1100_InteroperabilityOperations,
                    ref result);

                // Trace: group present, so this operation joins it first in this group's sequence.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0010_OpenInteroperability",
                    SecurityEnvironmentExecutionToolOperationName.OG_1100_ETO_0010_OpenInteroperability,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1100_ETO_0010_OpenInteroperability,
                    ref result,
                    ref executionToolOperations);

                // Shares its suffix with key 0050 of group 0600, yet the prefixes keep both keys
                // unique in the flat map.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0015_ManageInteroperability",
                    SecurityEnvironmentExecutionToolOperationName.OG_1100_ETO_0015_ManageInteroperability,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1100_ETO_0015_ManageInteroperability,
                    ref result,
                    ref executionToolOperations);

                // Follows the open and manage keys in call order.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0020_ExecuteInteroperability",
                    SecurityEnvironmentExecutionToolOperationName.OG_1100_ETO_0020_ExecuteInteroperability,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1100_ETO_0020_ExecuteInteroperability,
                    ref result,
                    ref executionToolOperations);

                // Keys 0025 and 0030 cover last and all logs respectively; both are separate
                // entries.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0025_ShowInteroperabilityLastExecutionLog",
                    SecurityEnvironmentExecutionToolOperationName.OG_1100_ETO_0025_ShowInteroperabilityLastExecutionLog,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1100_ETO_0025_ShowInteroperabilityLastExecutionLog,
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0025.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0030_ShowInteroperabilityAllExecutionLogs",
                    SecurityEnvironmentExecutionToolOperationName.OG_1100_ETO_0030_ShowInteroperabilityAllExecutionLogs,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1100_ETO_0030_ShowInteroperabilityAllExecutionLogs,
                    ref result,
                    ref executionToolOperations);

                // The manage key comes before its open counterpart 0040 here, the reverse of the
                // 0010 and 0015 order; only call order sets the sequence.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0035_ManageSourceModuleConfiguration",
                    SecurityEnvironmentExecutionToolOperationName.OG_1100_ETO_0035_ManageSourceModuleConfiguration,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1100_ETO_0035_ManageSourceModuleConfiguration,
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0035.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0040_OpenSourceModuleConfiguration",
                    SecurityEnvironmentExecutionToolOperationName.OG_1100_ETO_0040_OpenSourceModuleConfiguration,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1100_ETO_0040_OpenSourceModuleConfiguration,
                    ref result,
                    ref executionToolOperations);

                // Keys 0045 and 0050 cover source and target connections respectively.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0045_ManageSourceConnections",
                    SecurityEnvironmentExecutionToolOperationName.OG_1100_ETO_0045_ManageSourceConnections,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1100_ETO_0045_ManageSourceConnections,
                    ref result,
                    ref executionToolOperations);

                // Follows 0045.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0050_ManageTargetConnections",
                    SecurityEnvironmentExecutionToolOperationName.OG_1100_ETO_0050_ManageTargetConnections,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1100_ETO_0050_ManageTargetConnections,
                    ref result,
                    ref executionToolOperations);

                // Long identifier used unchanged as the key in both collections.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0055_ManageSpecificParametersConnectionLevelConfiguration",
                    SecurityEnvironmentExecutionToolOperationName.OG_1100_ETO_0055_ManageSpecificParametersConnectionLevelConfiguration,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1100_ETO_0055_ManageSpecificParametersConnectionLevelConfiguration,
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0055.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0060_OpenSpecificParametersConnectionLevelConfiguration",
                    SecurityEnvironmentExecutionToolOperationName.OG_1100_ETO_0060_OpenSpecificParametersConnectionLevelConfiguration,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1100_ETO_0060_OpenSpecificParametersConnectionLevelConfiguration,
                    ref result,
                    ref executionToolOperations);

                // Keys 0065 to 0075 form the closing run of this group.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0065_ManageLevelMapping",
                    SecurityEnvironmentExecutionToolOperationName.OG_1100_ETO_0065_ManageLevelMapping,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1100_ETO_0065_ManageLevelMapping,
                    ref result,
                    ref executionToolOperations);

                // Middle of that run; same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0070_ManageLevelMappingConfiguration",
                    SecurityEnvironmentExecutionToolOperationName.OG_1100_ETO_0070_ManageLevelMappingConfiguration,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1100_ETO_0070_ManageLevelMappingConfiguration,
                    ref result,
                    ref executionToolOperations);

                // Last call for this group.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0075_OpenLevelMappingConfiguration",
                    SecurityEnvironmentExecutionToolOperationName.OG_1100_ETO_0075_OpenLevelMappingConfiguration,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1100_ETO_0075_OpenLevelMappingConfiguration,
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region UniversalTasksExecutorOperations
                // Registers a group with 17 operation calls, keyed 0010 to 0170 in steps of 10.
                AddOperationGroupToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    SecurityEnvironmentOperationGroupName.OG_1200_UniversalTasksExecutorOperations,
                    SecurityEnvironmentOperationGroupDescription.OG_1200_UniversalTasksExecutorOperations,
                    ref result);

                // Shares its suffix with key 0010 of group 1400, but the prefixes make the two
                // flat dictionary keys distinct.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0010_ManageProjects",
                    SecurityEnvironmentExecutionToolOperationName.OG_1200_ETO_0010_ManageProjects,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1200_ETO_0010_ManageProjects,
                    ref result,
                    ref executionToolOperations);

                // Follows 0010; both reach the same group.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0020_SaveProjects",
                    SecurityEnvironmentExecutionToolOperationName.OG_1200_ETO_0020_SaveProjects,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1200_ETO_0020_SaveProjects,
                    ref result,
                    ref executionToolOperations);

                // Completes the project run 0010 to 0030.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0030_ExecuteProjects",
                    SecurityEnvironmentExecutionToolOperationName.OG_1200_ETO_0030_ExecuteProjects,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1200_ETO_0030_ExecuteProjects,
                    ref result,
                    ref executionToolOperations);

                // Begins the workflow run 0040 to 0080.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0040_ManageWorkflows",
                    SecurityEnvironmentExecutionToolOperationName.OG_1200_ETO_0040_ManageWorkflows,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1200_ETO_0040_ManageWorkflows,
                    ref result,
                    ref executionToolOperations);

                // Same group argument as the rest of this run.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0050_SaveWorkflows",
                    SecurityEnvironmentExecutionToolOperationName.OG_1200_ETO_0050_SaveWorkflows,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1200_ETO_0050_SaveWorkflows,
                    ref result,
                    ref executionToolOperations);

                // Import key registered before its export counterpart 0070.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0060_ImportWorkflows",
                    SecurityEnvironmentExecutionToolOperationName.OG_1200_ETO_0060_ImportWorkflows,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1200_ETO_0060_ImportWorkflows,
                    ref result,
                    ref executionToolOperations);

                // Follows 0060 in call order.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0070_ExportWorkflows",
                    SecurityEnvironmentExecutionToolOperationName.OG_1200_ETO_0070_ExportWorkflows,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1200_ETO_0070_ExportWorkflows,
                    ref result,
                    ref executionToolOperations);

                // Closes the workflow run.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0080_ExecuteWorkflows",
                    SecurityEnvironmentExecutionToolOperationName.OG_1200_ETO_0080_ExecuteWorkflows,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1200_ETO_0080_ExecuteWorkflows,
                    ref result,
                    ref executionToolOperations);

                // Built like its neighbours; one OperationInfo per call.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0090_ExecuteInBatch",
                    SecurityEnvironmentExecutionToolOperationName.OG_1200_ETO_0090_ExecuteInBatch,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1200_ETO_0090_ExecuteInBatch,
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0100_ModifyDiagram",
                    SecurityEnvironmentExecutionToolOperationName.OG_1200_ETO_0100_ModifyDiagram,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1200_ETO_0100_ModifyDiagram,
                    ref result,
                    ref executionToolOperations);

                // The abbreviation in the key is plain key text.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0110_LinkModelContainerToUteElement",
                    SecurityEnvironmentExecutionToolOperationName.OG_1200_ETO_0110_LinkModelContainerToUteElement,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1200_ETO_0110_LinkModelContainerToUteElement,
                    ref result,
                    ref executionToolOperations);

                // Created from the resource members of this identifier.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0120_ConfigureExternalLibrary",
                    SecurityEnvironmentExecutionToolOperationName.OG_1200_ETO_0120_ConfigureExternalLibrary,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1200_ETO_0120_ConfigureExternalLibrary,
                    ref result,
                    ref executionToolOperations);

                // Same group argument as its neighbours.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0130_ModifyDataInSpreadsheet",
                    SecurityEnvironmentExecutionToolOperationName.OG_1200_ETO_0130_ModifyDataInSpreadsheet,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1200_ETO_0130_ModifyDataInSpreadsheet,
                    ref result,
                    ref executionToolOperations);

                // Stored under its own key in both collections.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0140_CleanExecutionLog",
                    SecurityEnvironmentExecutionToolOperationName.OG_1200_ETO_0140_CleanExecutionLog,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1200_ETO_0140_CleanExecutionLog,
                    ref result,
                    ref executionToolOperations);

                // Registered between 0140 and 0160.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0150_SaveInRepository",
                    SecurityEnvironmentExecutionToolOperationName.OG_1200_ETO_0150_SaveInRepository,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1200_ETO_0150_SaveInRepository,
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0160_DeleteModelFromModelContainer",
                    SecurityEnvironmentExecutionToolOperationName.OG_1200_ETO_0160_DeleteModelFromModelContainer,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1200_ETO_0160_DeleteModelFromModelContainer,
                    ref result,
                    ref executionToolOperations);

                // Last call for this group.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0170_VerifyWorkflowConsistency",
                    SecurityEnvironmentExecutionToolOperationName.OG_1200_ETO_0170_VerifyWorkflowConsistency,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1200_ETO_0170_VerifyWorkflowConsistency,
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region RemoteAccessConnectionOperations
                // Registers a group with seven operation calls.
                AddOperationGroupToDictionary(
                    "OG_1300_RemoteAccessConnectionOperations",
                    SecurityEnvironmentOperationGroupName.OG_1300_RemoteAccessConnectionOperations,
                    SecurityEnvironmentOperationGroupDescription.OG_1300_RemoteAccessConnectionOperations,
                    ref result);

                // Trace: group present, operation attached, new key stored.
                AddExecutionToolOperationToDictionary(
                    "OG_1300_RemoteAccessConnectionOperations",
                    "OG_1300_ETO_0010_ManageMergeSyncConfigurations",
                    SecurityEnvironmentExecutionToolOperationName.OG_1300_ETO_0010_ManageMergeSyncConfigurations,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1300_ETO_0010_ManageMergeSyncConfigurations,
                    ref result,
                    ref executionToolOperations);

                // Keys 0020 and 0030 differ only in From versus To, which is enough to keep them
                // apart.
                AddExecutionToolOperationToDictionary(
                    "OG_1300_RemoteAccessConnectionOperations",
                    "OG_1300_ETO_0020_ExecuteMergeSyncConfigurationsFromSource",
                    SecurityEnvironmentExecutionToolOperationName.OG_1300_ETO_0020_ExecuteMergeSyncConfigurationsFromSource,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1300_ETO_0020_ExecuteMergeSyncConfigurationsFromSource,
                    ref result,
                    ref executionToolOperations);

                // Follows 0020 in call order.
                AddExecutionToolOperationToDictionary(
                    "OG_1300_RemoteAccessConnectionOperations",
                    "OG_1300_ETO_0030_ExecuteMergeSyncConfigurationsToSource",
                    SecurityEnvironmentExecutionToolOperationName.OG_1300_ETO_0030_ExecuteMergeSyncConfigurationsToSource,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1300_ETO_0030_ExecuteMergeSyncConfigurationsToSource,
                    ref result,
                    ref executionToolOperations);

                // Same group argument as its neighbours.
                AddExecutionToolOperationToDictionary(
                    "OG_1300_RemoteAccessConnectionOperations",
                    "OG_1300_ETO_0040_AllowConfigureRemoteConnection",
                    SecurityEnvironmentExecutionToolOperationName.OG_1300_ETO_0040_AllowConfigureRemoteConnection,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1300_ETO_0040_AllowConfigureRemoteConnection,
                    ref result,
                    ref executionToolOperations);

                // Pair with 0060; both reach this group.
                AddExecutionToolOperationToDictionary(
                    "OG_1300_RemoteAccessConnectionOperations",
                    "OG_1300_ETO_0050_StartRemoteServer",
                    SecurityEnvironmentExecutionToolOperationName.OG_1300_ETO_0050_StartRemoteServer,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1300_ETO_0050_StartRemoteServer,
                    ref result,
                    ref executionToolOperations);

                // Follows 0050.
                AddExecutionToolOperationToDictionary(
                    "OG_1300_RemoteAccessConnectionOperations",
                    "OG_1300_ETO_0060_ConfigureRemoteServer",
                    SecurityEnvironmentExecutionToolOperationName.OG_1300_ETO_0060_ConfigureRemoteServer,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1300_ETO_0060_ConfigureRemoteServer,
                    ref result,
                    ref executionToolOperations);

                // Last call for this group.
                AddExecutionToolOperationToDictionary(
                    "OG_1300_RemoteAccessConnectionOperations",
                    "OG_1300_ETO_0070_ManageRemoteConnection",
                    SecurityEnvironmentExecutionToolOperationName.OG_1300_ETO_0070_ManageRemoteConnection,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1300_ETO_0070_ManageRemoteConnection,
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region ProjectManagementOperations
                // Registers a group with four operation calls.
                AddOperationGroupToDictionary(
                    "OG_1400_ProjectManagementOperations",
                    SecurityEnvironmentOperationGroupName.OG_1400_ProjectManagementOperations,
                    SecurityEnvironmentOperationGroupDescription.OG_1400_ProjectManagementOperations,
                    ref result);

                // Separate from key 0010 of group 1200 because the prefixes differ.
                AddExecutionToolOperationToDictionary(
                    "OG_1400_ProjectManagementOperations",
                    "OG_1400_ETO_0010_ManageProjects",
                    SecurityEnvironmentExecutionToolOperationName.OG_1400_ETO_0010_ManageProjects,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1400_ETO_0010_ManageProjects,
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_1400_ProjectManagementOperations",
                    "OG_1400_ETO_0020_ManageProjectDefinition",
                    SecurityEnvironmentExecutionToolOperationName.OG_1400_ETO_0020_ManageProjectDefinition,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1400_ETO_0020_ManageProjectDefinition,
                    ref result,
                    ref executionToolOperations);

                // Same helper path as its neighbours.
                AddExecutionToolOperationToDictionary(
                    "OG_1400_ProjectManagementOperations",
                    "OG_1400_ETO_0030_ManagePerimeters",
                    SecurityEnvironmentExecutionToolOperationName.OG_1400_ETO_0030_ManagePerimeters,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1400_ETO_0030_ManagePerimeters,
                    ref result,
                    ref executionToolOperations);

                // Last call for this group.
                AddExecutionToolOperationToDictionary(
                    "OG_1400_ProjectManagementOperations",
                    "OG_1400_ETO_0040_OpenProjects",
                    SecurityEnvironmentExecutionToolOperationName.OG_1400_ETO_0040_OpenProjects,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1400_ETO_0040_OpenProjects,
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region MeasurementOperations
                // Registers a group with three operation calls.
                AddOperationGroupToDictionary(
                    "OG_1500_MeasurementOperations",
                    SecurityEnvironmentOperationGroupName.OG_1500_MeasurementOperations,
                    SecurityEnvironmentOperationGroupDescription.OG_1500_MeasurementOperations,
                    ref result);

                // Trace: group present, operation attached.
                AddExecutionToolOperationToDictionary(
                    "OG_1500_MeasurementOperations",
                    "OG_1500_ETO_0010_ManageSystemMeasureTemplates",
                    SecurityEnvironmentExecutionToolOperationName.OG_1500_ETO_0010_ManageSystemMeasureTemplates,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1500_ETO_0010_ManageSystemMeasureTemplates,
                    ref result,
                    ref executionToolOperations);

                // Follows 0010 in call order.
                AddExecutionToolOperationToDictionary(
                    "OG_1500_MeasurementOperations",
                    "OG_1500_ETO_0020_ManageModuleMeasures",
                    SecurityEnvironmentExecutionToolOperationName.OG_1500_ETO_0020_ManageModuleMeasures,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1500_ETO_0020_ManageModuleMeasures,
                    ref result,
                    ref executionToolOperations);

                // Last call for this group.
                AddExecutionToolOperationToDictionary(
                    "OG_1500_MeasurementOperations",
                    "OG_1500_ETO_0030_MeasureEvaluation",
                    SecurityEnvironmentExecutionToolOperationName.OG_1500_ETO_0030_MeasureEvaluation,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1500_ETO_0030_MeasureEvaluation,
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region SemanticSearchEngine
                // Registers the final group of this branch, with four operation calls; unlike the
                // other group keys, its key does not end with Operations, which changes nothing.
                AddOperationGroupToDictionary(
                    "OG_1600_SemanticSearchEngine",
                    SecurityEnvironmentOperationGroupName.OG_1600_SemanticSearchEngine,
                    SecurityEnvironmentOperationGroupDescription.OG_1600_SemanticSearchEngine,
                    ref result);

                // The key number 0000 is just text and does not make this entry special.
                AddExecutionToolOperationToDictionary(
                    "OG_1600_SemanticSearchEngine",
                    "OG_1600_ETO_0000_Search",
                    SecurityEnvironmentExecutionToolOperationName.OG_1600_ETO_0000_Search,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1600_ETO_0000_Search,
                    ref result,
                    ref executionToolOperations);

                // Follows 0000 in call order.
                AddExecutionToolOperationToDictionary(
                    "OG_1600_SemanticSearchEngine",
                    "OG_1600_ETO_0010_ViewHistorySearch",
                    SecurityEnvironmentExecutionToolOperationName.OG_1600_ETO_0010_ViewHistorySearch,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1600_ETO_0010_ViewHistorySearch,
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_1600_SemanticSearchEngine",
                    "OG_1600_ETO_0020_ManageSearch",
                    SecurityEnvironmentExecutionToolOperationName.OG_1600_ETO_0020_ManageSearch,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1600_ETO_0020_ManageSearch,
                    ref result,
                    ref executionToolOperations);

                // Last call of the resource branch; the method then returns result.
                AddExecutionToolOperationToDictionary(
                    "OG_1600_SemanticSearchEngine",
                    "OG_1600_ETO_0030_ExecuteIndexation",
                    SecurityEnvironmentExecutionToolOperationName.OG_1600_ETO_0030_ExecuteIndexation,
                    SecurityEnvironmentExecutionToolOperationDescription.OG_1600_ETO_0030_ExecuteIndexation,
                    ref result,
                    ref executionToolOperations);
                #endregion
                #endregion
            }
            else
            {
                #region Non translated operations

                #region SecurityManagementOperations
                // Literal branch: same group key as the resource branch, with English text
                // supplied inline. This runs whenever any of the four resources was not found.
                AddOperationGroupToDictionary(
                    "OG_0000_SecurityManagementOperations",
                    "Security Management Operations",
                    "This group contains the execution operations to control the Security Management permissions.",
                    ref result);

                // Literal name and description; this key's entry gets these strings only in this
                // branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0000_SecurityManagementOperations",
                    "OG_0000_ETO_0010_ManageSecurityModules",
                    "Manage security modules",
                    "Operation to manage security modules.",
                    ref result,
                    ref executionToolOperations);

                // Same key as its resource-branch counterpart, so callers see the same keys
                // whichever branch ran.
                AddExecutionToolOperationToDictionary(
                    "OG_0000_SecurityManagementOperations",
                    "OG_0000_ETO_0020_ManageRoles",
                    "Manage roles",
                    "Operation to manage roles.",
                    ref result,
                    ref executionToolOperations);

                // Built through the same helper, so duplicate handling and group lookup behave
                // exactly as in the other branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0000_SecurityManagementOperations",
                    "OG_0000_ETO_0030_ManageUsers",
                    "Manage users",
                    "Operation to manage users.",
                    ref result,
                    ref executionToolOperations);

                // The literal name and description differ in capitalization; both are stored as
                // given.
                AddExecutionToolOperationToDictionary(
                    "OG_0000_SecurityManagementOperations",
                    "OG_0000_ETO_0040_ManageActiveDirectoryRules",
                    "Manage active directory rules",
                    "Operation to manage Active Directory Rules.",
                    ref result,
                    ref executionToolOperations);

                // Follows 0040, the same order as in the resource branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0000_SecurityManagementOperations",
                    "OG_0000_ETO_0050_AssignOrUnassignRole",
                    "Assign or unassign role",
                    "Operation to assign or unassign role to execution operation.",
                    ref result,
                    ref executionToolOperations);

                // Last operation of this group in this branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0000_SecurityManagementOperations",
                    "OG_0000_ETO_0060_SaveSecurityModule",
                    "Save security module",
                    "Operation to save a security module.",
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region ApplicationExecutionOperations
                // Registers the group with literal text; the key matches its resource-branch
                // counterpart.
                AddOperationGroupToDictionary(
                    "OG_0050_ApplicationExecutionOperations",
                    "Application Execution Operations",
                    "This group contains the operations to control the security permissions for the execution of the applications.",
                    ref result);

                // The literal description here has no trailing period, unlike many others; the
                // helper stores text unchanged.
                AddExecutionToolOperationToDictionary(
                    "OG_0050_ApplicationExecutionOperations",
                    "OG_0050_ETO_0010_SESServerExecution",
                    "SES Server Execution",
                    "Operation to control the execution of the SES Server",
                    ref result,
                    ref executionToolOperations);

                // Same group key string as its neighbours.
                AddExecutionToolOperationToDictionary(
                    "OG_0050_ApplicationExecutionOperations",
                    "OG_0050_ETO_0015_KMExecution",
                    "KM Execution",
                    "Operation to control the execution of the KM",
                    ref result,
                    ref executionToolOperations);

                // Literal text is passed directly as constructor arguments for the new
                // OperationInfo.
                AddExecutionToolOperationToDictionary(
                    "OG_0050_ApplicationExecutionOperations",
                    "OG_0050_ETO_0020_SESENGINEERINGStudioExecution",
                    "SES ENGINEERING Studio Execution",
                    "Operation to control the execution of the SES ENGINEERING Studio",
                    ref result,
                    ref executionToolOperations);

                // Literal name contains a hyphen-separated phrase, stored verbatim.
                AddExecutionToolOperationToDictionary(
                    "OG_0050_ApplicationExecutionOperations",
                    "OG_0050_ETO_0025_SESRQAQualityStudioExecution",
                    "SES RQA - Quality Studio Execution",
                    "Operation to control the execution of the SES RQA - Quality Studio",
                    ref result,
                    ref executionToolOperations);

                // Same helper path; one group entry and at most one flat entry.
                AddExecutionToolOperationToDictionary(
                    "OG_0050_ApplicationExecutionOperations",
                    "OG_0050_ETO_0030_SESTRACEABILITYStudioExecution",
                    "SES TRACEABILITY Studio Execution",
                    "Operation to control the execution of the SES TRACEABILITY Studio",
                    ref result,
                    ref executionToolOperations);
                // Literal with an ampersand, stored verbatim, since no escaping or encoding is
                // applied here.
                AddExecutionToolOperationToDictionary(
                    "OG_0050_ApplicationExecutionOperations",
                    "OG_0050_ETO_0035_SESVVStudioExecution",
                    "SES V&V Studio Execution",
                    "Operation to control the execution of the SES V&V Studio",
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region RQAOperations
                // Registers the 32-operation group with literal text.
                AddOperationGroupToDictionary(
                    "OG_0100_RQAOperations",
                    "RQA Operations",
                    "This group contains the execution operations to control the RQA security permissions.",
                    ref result);

                // Same key as in the resource branch; only the text differs.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0010_GenerateReport",
                    "Generate report",
                    "Operation to generate report.",
                    ref result,
                    ref executionToolOperations);

                // Literal description stored exactly as typed.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0015_AssessQuality",
                    "Assess quality",
                    "Operation to asses quality.",
                    ref result,
                    ref executionToolOperations);

                // Literal name is longer than the key suffix suggests; no rule ties the name to
                // the key.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0020_AssessQualityScalability",
                    "Assess quality with scalability platform",
                    "Operation to assess quality with scalability platform.",
                    ref result,
                    ref executionToolOperations);

                // Same group key string, so TryGetValue finds the group registered just above.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0025_AuthorWorkproduct",
                    "Author workproduct",
                    "Operation to author workproduct.",
                    ref result,
                    ref executionToolOperations);

                // Built through the same helper as the resource branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0030_CreateSnapshot",
                    "Create snapshot",
                    "Operation to create snapshot.",
                    ref result,
                    ref executionToolOperations);

                // Literal pair passed as name and description.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0035_ShowQualityEvolution",
                    "Show quality evolution",
                    "Operation to show quality evolution.",
                    ref result,
                    ref executionToolOperations);

                // Follows 0035, the same order as in the resource branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0040_ManageSuggestionsOfTheActiveUser",
                    "Manage suggestions of the active user",
                    "Operation to manage suggestions of the active user.",
                    ref result,
                    ref executionToolOperations);

                // Stored under its own key.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0045_ManageAggregatedSpecifications",
                    "Manage aggregated specifications",
                    "Operation to manage aggregated specifications.",
                    ref result,
                    ref executionToolOperations);

                // Literal name and description differ only by the leading word Operation.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0050_ManageCorrectnessMetrics",
                    "Manage correctness metrics",
                    "Operation to manage correctness metrics.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0055_ManageCompletenessMetrics",
                    "Manage completeness metrics",
                    "Operation to manage completeness metrics.",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0060_ManageConsistencyMetrics",
                    "Manage consistency metrics",
                    "Operation to manage consistency metrics.",
                    ref result,
                    ref executionToolOperations);

                // The literal name speaks of formalization patterns while the key says authoring
                // patterns; only the key matters for lookup.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0065_ManageAuthoringPatternsGroups",
                    "Manage formalization pattern groups and patterns",
                    "Operation to manage formalization pattern groups and patterns.",
                    ref result,
                    ref executionToolOperations);

                // Literal text stored unchanged.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0070_ManageProjectSuggestions",
                    "Manage project suggestions",
                    "Operation to manage project suggestions.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0075_ManageProjectConfiguration",
                    "Manage project configuration",
                    "Operation to manage project configuration.",
                    ref result,
                    ref executionToolOperations);

                // Follows 0075.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0080_ManageCustomCodeReports",
                    "Manage custom code reports",
                    "Operation to manage custom code reports.",
                    ref result,
                    ref executionToolOperations);

                // Pair with 0080 in this group.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0085_ManageCustomCodeMetrics",
                    "Manage custom code metrics",
                    "Operation to manage custom code metrics.",
                    ref result,
                    ref executionToolOperations);

                // Literal name with a dash separator, stored verbatim.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0090_RQABatchCreateCustomReport",
                    "RQA Batch - Create custom report",
                    "Operation to create custom report as an additional output of the RQA Batch process.",
                    ref result,
                    ref executionToolOperations);

                // Follows 0090.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0095_RQABatchProjectCredentials",
                    "RQA Batch - Manage project credentials",
                    "Operation to set project credentials to execute the RQA Batch process for the current project.",
                    ref result,
                    ref executionToolOperations);

                // Literal description lacks a trailing period; stored as given.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0100_ManageModuleConfigurationLoader",
                    "Manage module configuration loader",
                    "Operation to manage module configuration loader",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0105_ManageMetricsSetBaselines",
                    "Manage metrics set baselines",
                    "Operation to manage metrics set baselines",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0110_ManageDefaultMagnitudes",
                    "Manage default magnitudes",
                    "Operation to manage default magnitudes",
                    ref result,
                    ref executionToolOperations);

                // Stored under its own key.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0115_ManageSpecialSentences",
                    "Manage special sentences",
                    "Operation to manage special sentences",
                    ref result,
                    ref executionToolOperations);

                // Follows 0115.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0120_ManageOntologyNouns",
                    "Manage ontology nouns",
                    "Operation to manage ontology nouns",
                    ref result,
                    ref executionToolOperations);

                // Pair with 0120.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0125_ManageOntologyVerbs",
                    "Manage ontology verbs",
                    "Operation to manage ontology verbs",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0130_ManageWhitelistManager",
                    "Manage whitelist manager",
                    "Operation to manage whitelist manager",
                    ref result,
                    ref executionToolOperations);

                // Follows 0130.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0135_ManageBlacklistManager",
                    "Manage blacklist manager",
                    "Operation to manage blacklist manager",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0140_RecalculateDictionaries",
                    "Recalculate dictionaries",
                    "Operation to recalculate dictionaries",
                    ref result,
                    ref executionToolOperations);

                // Literal text stored unchanged.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0145_ManageSpellcheckerSettings",
                    "Manage spellchecker settings",
                    "Operation to manage spellchecker settings",
                    ref result,
                    ref executionToolOperations);

                // The description adds words the name lacks; the two strings are independent.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0150_ManageQualityLevels",
                    "Manage quality levels",
                    "Operation to manage system level quality levels",
                    ref result,
                    ref executionToolOperations);

                // Literal uses title case, unlike most names in this group; stored as given.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0155_CanGenerateQualityCertificates",
                    "Generate Quality Certificate",
                    "Operation to generate Quality Certificate",
                    ref result,
                    ref executionToolOperations);

                // Follows 0155.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0160_CanImportQualityCertificates",
                    "Import Quality Certificate",
                    "Operation to import Quality Certificate",
                    ref result,
                    ref executionToolOperations);

                // Last operation of this group in this branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0100_RQAOperations",
                    "OG_0100_ETO_0165_ShowImportedQualityCertificates",
                    "Show Imported Quality Certificates",
                    "Operation to show Imported Quality Certificates",
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region LifeCycleManagementOperations
                // Registers the 24-operation group with literal text.
                AddOperationGroupToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "Life Cycle Management Operations",
                    "This group contains the execution operations to control the Life Cycle Management security permissions.",
                    ref result);

                // Same key as in the resource branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0010_ShowProjectsList",
                    "Show projects list",
                    "Operation to show the project list",
                    ref result,
                    ref executionToolOperations);

                // Literal text passed directly to the helper.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0020_OpenProject",
                    "Open project",
                    "Operation to open a project",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0030_ManageProject",
                    "Manage project",
                    "Operation to manage a project",
                    ref result,
                    ref executionToolOperations);

                // The literal name equals that of key 0200 below; distinct keys keep both entries.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0040_ShowGraphicalInformationInProject",
                    "Show graphical information",
                    "Operation to show graphical information",
                    ref result,
                    ref executionToolOperations);

                // The literal name equals that of key 0220 below.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0050_ViewLogInProject",
                    "View log",
                    "Operation to view the log",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0060_ManageConfigurationInProject",
                    "Manage configuration",
                    "Operation to manage the configuration",
                    ref result,
                    ref executionToolOperations);

                // The literal name equals that of key 0210 below.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0070_ManageVersionInProject",
                    "Manage version",
                    "Operation to manage the version",
                    ref result,
                    ref executionToolOperations);

                // Follows 0070.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0080_SaveProject",
                    "Save project",
                    "Operation to save a project",
                    ref result,
                    ref executionToolOperations);

                // The literal name equals that of key 0240 below.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0100_ManageActivityInProject",
                    "Manage activity",
                    "Operation to manage the activity",
                    ref result,
                    ref executionToolOperations);

                // The literal name is written without a space; stored exactly so.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0110_AssessInProject",
                    "AssessQuality",
                    "Operation to assess quality",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0120_ManageProgressAndState",
                    "Manage progress and state",
                    "Operation to manage the state and progress of a project",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0130_ManageGantt",
                    "Manage gantt",
                    "Operation to manage the gantt chart",
                    ref result,
                    ref executionToolOperations);

                // Follows 0130.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0140_UpdateTechnicalManagementInProject",
                    "Update technical management",
                    "Operation to update the technical management",
                    ref result,
                    ref executionToolOperations);

                // Begins the template run in this branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0150_ShowTemplatesList",
                    "Show templates list",
                    "Operation to show the list of templates",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0160_OpenTemplate",
                    "Open template",
                    "Operation to open a template",
                    ref result,
                    ref executionToolOperations);

                // Follows 0160.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0170_ManageTemplate",
                    "Manage template",
                    "Operation to manage a template",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0180_SaveTemplate",
                    "Save template",
                    "Operation to save a template",
                    ref result,
                    ref executionToolOperations);

                // Stored under its own key.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0190_FinishTemplate",
                    "Finish template",
                    "Operation to finish a template",
                    ref result,
                    ref executionToolOperations);

                // Same display text as key 0040; only the key separates the two entries.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0200_ShowGraphicalInformationInTemplate",
                    "Show graphical information",
                    "Operation to show graphical information",
                    ref result,
                    ref executionToolOperations);

                // Same display text as key 0070.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0210_ManageVersionInTemplate",
                    "Manage version",
                    "Operation to manage the version",
                    ref result,
                    ref executionToolOperations);

                // Same display text as key 0050.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0220_ViewLogInTemplate",
                    "View log",
                    "Operation to view the log",
                    ref result,
                    ref executionToolOperations);

                // Same display text as key 0100.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0240_ManageActivityInTemplate",
                    "Manage activity",
                    "Operation to manage the activity",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0250_ManageNotifications",
                    "Manage Notifications",
                    "Operation to manage notifications",
                    ref result,
                    ref executionToolOperations);

                // Literal name written without a space; last operation of this group in this
                // branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0200_LifeCycleManagementOperations",
                    "OG_0200_ETO_0260_ManageReports",
                    "ManageReports",
                    "Operation to manage reports",
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region RisksAndAlertsOperations
                // Registers the group with literal text containing an ampersand, stored verbatim.
                AddOperationGroupToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "Risks & Alerts Operations",
                    "This group contains the execution operations to control the Risks & Alerts security permissions.",
                    ref result);

                // Same key as in the resource branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "OG_0300_ETO_0010_CanAddAlertPackages",
                    "Add Alert Packages from Engineering Studio",
                    "Operation to Add Alert Packages from Engineering Studio.",
                    ref result,
                    ref executionToolOperations);

                // Follows 0010.
                AddExecutionToolOperationToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "OG_0300_ETO_0020_CanEditAlertPackages",
                    "Edit Alert Packages from Engineering Studio",
                    "Operation to Edit Alert Packages from Engineering Studio.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "OG_0300_ETO_0030_CanRemoveAlertPackages",
                    "Remove Alert Packages from Engineering Studio",
                    "Operation to Remove Alert Packages from Engineering Studio.",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "OG_0300_ETO_0040_CanAddAlerts",
                    "Add Alerts from Engineering Studio",
                    "Operation to Add Alerts from Engineering Studio.",
                    ref result,
                    ref executionToolOperations);

                // Follows 0040.
                AddExecutionToolOperationToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "OG_0300_ETO_0050_CanEditAlerts",
                    "Edit Alerts from Engineering Studio",
                    "Operation to Edit Alerts from Engineering Studio.",
                    ref result,
                    ref executionToolOperations);

                // Stored under its own key.
                AddExecutionToolOperationToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "OG_0300_ETO_0060_CanRemoveAlerts",
                    "Remove Alerts from Engineering Studio",
                    "Operation to Remove Alerts from Engineering Studio.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "OG_0300_ETO_0070_CanCheckAlerts",
                    "Check Alerts from Engineering Studio",
                    "Operation to Check Alerts from Engineering Studio.",
                    ref result,
                    ref executionToolOperations);

                // The literal name and description are worded differently but describe one key.
                AddExecutionToolOperationToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "OG_0300_ETO_0080_CanCRUDGlobalView",
                    "Allow creating, editing, or deleting global alert views",
                    "Operation to Add, edit or delete global views of Alerts from Engineering Studio.",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "OG_0300_ETO_0090_CanCRUDAlertsReport",
                    "Allow creating, editing, or deleting alert reports",
                    "Operation to Add, edit or delete report templates of Alerts from Engineering Studio.",
                    ref result,
                    ref executionToolOperations);

                // Last operation of this group in this branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0300_RisksAndAlertsOperations",
                    "OG_0300_ETO_0100_CanGenerateAlertReport",
                    "Allow generating alert reports by using existing templates",
                    "Operation to generate alert reports from existing templates.",
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region VVOperations
                // Registers the 26-operation group with literal text.
                AddOperationGroupToDictionary(
                    "OG_0400_VVOperations",
                    "V&V Operations",
                    "This group contains the execution operations to control the V&V security permissions.",
                    ref result);

                // Same key as in the resource branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0010_OpenSystemVerificationTemplates",
                    "Open System Verification templates",
                    "Operation to Open System Verification templates.",
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0010.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0015_ManageSystemVerificationTemplates",
                    "Manage System Verification templates",
                    "Operation to Manage System Verification templates.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0020_OpenSystemValidationTemplates",
                    "Open System Validation templates",
                    "Operation to Open System Validation templates.",
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0020.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0025_ManageSystemValidationTemplates",
                    "Manage System Validation templates",
                    "Operation to Manage System Validation templates.",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0030_OpenBlockVerificationTemplates",
                    "Open Block Verification templates",
                    "Operation to Open Block Verification templates.",
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0030.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0035_ManageBlockVerificationTemplates",
                    "Manage Block Verification templates",
                    "Operation to Manage Block Verification templates.",
                    ref result,
                    ref executionToolOperations);

                // Stored under its own key.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0040_OpenBlockValidationTemplates",
                    "Open Block Validation templates",
                    "Operation to Open Block Validation templates.",
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0040.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0045_ManageBlockValidationTemplates",
                    "Manage Block Validation templates",
                    "Operation to Manage Block Validation templates.",
                    ref result,
                    ref executionToolOperations);

                // The literal wording puts Verification before Action, unlike the key; lookups use
                // the key.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0050_OpenActionVerificationTemplates",
                    "Open Verification Action templates",
                    "Operation to Open Verification Action templates.",
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0050.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0055_ManageActionVerificationTemplates",
                    "Manage Verification Action templates",
                    "Operation to Manage Verification Action templates.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0060_OpenActionValidationTemplates",
                    "Open Validation Action templates",
                    "Operation to Open Validation Action templates.",
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0060.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0065_ManageActionValidationTemplates",
                    "Manage Validation Action templates",
                    "Operation to Manage Validation Action templates.",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0070_OpenActionVerification",
                    "Open Verification Actions",
                    "Operation to Open Verification Actions.",
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0070.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0075_ManageActionVerification",
                    "Manage Verification Actions",
                    "Operation to Manage Verification Actions.",
                    ref result,
                    ref executionToolOperations);

                // Stored under its own key.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0080_OpenActionValidation",
                    "Open Validation Actions",
                    "Operation to Open Validation Actions.",
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0080.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0085_ManageActionValidation",
                    "Manage Validation Actions",
                    "Operation to Manage Validation Actions.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0090_EvaluateVerificationAccess",
                    "Evaluate Verification Access",
                    "Operation to Evaluate Verification Access.",
                    ref result,
                    ref executionToolOperations);

                // The literal name uses Evaluate while the key uses Evaluation; only the key is
                // used for lookup.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0095_EvaluationValidationAccess",
                    "Evaluate Validation Access",
                    "Operation to Evaluate Validation Access.",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0100_ReportDocumentVerificationAccess",
                    "Verification Reporting Access",
                    "Operation to Verification Reporting Access.",
                    ref result,
                    ref executionToolOperations);

                // Follows 0100, as in the resource branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0115_ReportDocumentValidationAccess",
                    "Validation Reporting Access",
                    "Operation to Validation Reporting Access.",
                    ref result,
                    ref executionToolOperations);

                // The literal name contains an abbreviation that is not in the key; stored as
                // given.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0120_ReportMatrixVerificationAccess",
                    "Verification RTVM Access",
                    "Operation to Verification RTVM Access.",
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0120.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0125_ReportMatrixValidationAccess",
                    "Validation RTVM Access",
                    "Operation to Validation RTVM Access.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0130_FormGenerationVerificationAccess",
                    "Verification Form Generation Access",
                    "Operation to Verification Form Generation Access.",
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0130.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0135_FormGenerationValidationAccess",
                    "Validation Form Generation Access",
                    "Operation to Validation Form Generation Access.",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0140_FormImportingVerificationAccess",
                    "Verification Form Import Access",
                    "Operation to Verification Form Import Access.",
                    ref result,
                    ref executionToolOperations);

                // Last operation of this group in this branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0400_VVOperations",
                    "OG_0400_ETO_0145_FormImportingValidationAccess",
                    "Validation Form Import Access",
                    "Operation to Validation Form Import Access.",
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region TraceabilityManagementOperations
                // Registers the 17-operation group with literal text.
                AddOperationGroupToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "Traceability Management Operations",
                    "This group contains the execution operations to control the Traceability security permissions.",
                    ref result);

                // Same key as in the resource branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0010_OpenTraceabilityProject",
                    "Open traceability project",
                    "Operation to open a traceability project.",
                    ref result,
                    ref executionToolOperations);

                // Follows 0010.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0015_ManageTraceabilityProjects",
                    "Manage traceability projects",
                    "Operation to manage traceability projects.",
                    ref result,
                    ref executionToolOperations);

                // Literal with a slash, stored verbatim.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0020_LoadUnloadTraceabilityModule",
                    "Load/Unload traceability module",
                    "Operation to load/unload traceability modules.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0025_OpenTraceabilityModule",
                    "Open traceability module",
                    "Operation to open a traceability module.",
                    ref result,
                    ref executionToolOperations);

                // Literal description stored unchanged.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0030_ManageTraceabilityModules",
                    "Manage traceability modules",
                    "Operation to manage traeability modules.",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0035_ShowModuleMapPanel",
                    "Show module map panel",
                    "Operation to show module map panel.",
                    ref result,
                    ref executionToolOperations);

                // Literal description without a trailing period; stored as given.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0040_GenerateReport",
                    "Generate Report",
                    "Operation to generate report",
                    ref result,
                    ref executionToolOperations);

                // Stored under its own key.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0045_ManageTraces",
                    "Manage traces",
                    "Operation to manage traces.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0050_ShowTraceDetails",
                    "Show trace details",
                    "Operation to show trace details.",
                    ref result,
                    ref executionToolOperations);

                // Follows 0050.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0055_ShowImpactAnalysis",
                    "Show impact analysis",
                    "Operation to show impact analysis.",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0060_ChangeTraceState",
                    "Change trace state",
                    "Operation to changes traces to consistent state.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0065_ShowTraceabilityMatrix",
                    "Show Traceability Matrix",
                    "Operation to show Traceability Matrix",
                    ref result,
                    ref executionToolOperations);

                // Follows 0065.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0070_ShowUniversalImpactAnalysis",
                    "Show universal impact analysis",
                    "Operation to show the universal impact analysis.",
                    ref result,
                    ref executionToolOperations);

                // Stored under its own key.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0075_SaveTraces",
                    "Save Traces",
                    "Operation to save Traces.",
                    ref result,
                    ref executionToolOperations);

                // Literal spelled as in the key; stored unchanged.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0080_SyncronizeTraces",
                    "Syncronize Traces",
                    "Operation to syncronize Traces.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0085_ManageSecurityTraceabilityModule",
                    "Manage Traceability Module Security",
                    "Operation to Manage the Security of the Traceability Module.",
                    ref result,
                    ref executionToolOperations);

                // Last operation of this group in this branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0500_TraceabilityManagementOperations",
                    "OG_0500_ETO_0090_ManageSecurityTraceabilityProject",
                    "Manage Traceability Project Security",
                    "Operation to Manage the Security of the Traceability Project.",
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region ContentManagerOperations
                // Registers the 12-operation group with literal text.
                AddOperationGroupToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "Content Manager Operations",
                    "This group contains the execution operations to control the Content Manager security permissions.",
                    ref result);

                // Same key as in the resource branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0010_ManageViews",
                    "Manage views",
                    "Operation to manage CRUD functions on views.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0015_SaveContentManager",
                    "Save content manager",
                    "Operation to save settings and content.",
                    ref result,
                    ref executionToolOperations);

                // Follows 0015.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0020_SaveAsContentManager",
                    "Save as content manager",
                    "Operation to save content and configuration specifically.",
                    ref result,
                    ref executionToolOperations);

                // Literal contains parentheses, stored verbatim.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0025_ModifyGridVisualization",
                    "Modify grid visualization",
                    "Operation to modify the grid display mode (Zone B).",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0030_ModifyAttributesValue",
                    "Modify attributes value",
                    "Operation to modify attribute / property values.",
                    ref result,
                    ref executionToolOperations);

                // Stored under its own key.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0035_ShowMenuBar",
                    "Show menu bar",
                    "Operation to display the menu bar.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0040_ShowDocumentPane",
                    "Show document pane",
                    "Operation to show the documentary area (Zone B).",
                    ref result,
                    ref executionToolOperations);

                // Follows 0040.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0045_ShowContentPane",
                    "Show content pane",
                    "Operation to display the content zone (Zone C).",
                    ref result,
                    ref executionToolOperations);

                // Same display name as key 0015 of group 1100, yet the keys differ, so both
                // remain.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0050_ManageInteroperability",
                    "Manage interoperability",
                    "Operation to manage interoperability (CRUD).",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0055_ManageRowProperties",
                    "Manage row properties",
                    "Operation to manage the properties of a row.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0060_ManageColumnsAndAttributes",
                    "Manage columns and attributes",
                    "Operation to manage CRUD functions on columns and on attributes / properties.",
                    ref result,
                    ref executionToolOperations);

                // Last operation of this group in this branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0600_ContentManagerOperations",
                    "OG_0600_ETO_0065_EditDocumentInPDFViewer",
                    "Edit document in PDF Viewer",
                    "Operation to edit document in PDF viewer when a PDF connection is open.",
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region EngineeringStudioOperations
                // Registers the 24-operation group with literal text.
                AddOperationGroupToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "Engineering Studio Operations",
                    "This group contains the execution operations to control the Engineering Studio security permissions.",
                    ref result);

                // Same key as in the resource branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0015_ManageRolesAndUsers",
                    "Manage roles and users",
                    "Operation to manage roles and users.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0020_ManageSecurity",
                    "Manage security",
                    "Operation to manage security.",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0025_ManageTraceability",
                    "Manage traceability",
                    "Operation to manage traceability.",
                    ref result,
                    ref executionToolOperations);

                // Follows 0025.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0030_ManageReportTemplate",
                    "Manage report template",
                    "Operation to manage report template.",
                    ref result,
                    ref executionToolOperations);

                // Pair with 0040.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0035_OpenConnection",
                    "Open connection",
                    "Operation to open connection.",
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0035.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0040_ManageConnection",
                    "Manage connection",
                    "Operation to manage connection.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0045_ManageModuleConfiguratorLoader",
                    "Manage module configurator loader",
                    "Operation to manage module configurator loader.",
                    ref result,
                    ref executionToolOperations);

                // Literal description lacks a trailing period; stored as given.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0046_CanManageTrustedUrls",
                    "Manage Trusted Urls",
                    "Operation to add and remove trusted URL connections",
                    ref result,
                    ref executionToolOperations);

                // Identical wording in name and description, passed as two separate arguments.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0050_CanAddRequirementEngineering",
                    "Add requirement from Engineering Studio",
                    "Operation to Add requirement from Engineering Studio",
                    ref result,
                    ref executionToolOperations);

                // Same pattern as 0050: identical wording passed twice.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0055_CanEditRequirementEngineering",
                    "Edit requirement from Engineering Studio",
                    "Operation to Edit requirement from Engineering Studio",
                    ref result,
                    ref executionToolOperations);

                // The literal name is shorter than its description; the two strings are
                // independent.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0060_CanRemoveRequirementEngineering",
                    "Remove requirement from Engineering",
                    "Operation to Remove requirement from Engineering Studio",
                    ref result,
                    ref executionToolOperations);

                // Identical wording in name and description.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0061_CanShowModulesConfiguration",
                    "Show Modules Configuration",
                    "Operation to Show Modules Configuration",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0062_CanManageModuleConfiguration",
                    "Manage Module Configuration",
                    "Operation to Manage Module Configuration",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0065_CanManageFormalization",
                    "Manage Formalization",
                    "Operation to Manage Formalization",
                    ref result,
                    ref executionToolOperations);

                // Stored under its own key.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0067_CanManageRolesInAccessLevel",
                    "Manage Roles In Access Level",
                    "Operation to Manage Roles In Access Level",
                    ref result,
                    ref executionToolOperations);

                // Literal with a slash, stored verbatim.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0071_CanManageUseChangeRequest",
                    "Enable/Disable Change Management",
                    "Operation to Enable/Disable Change Management",
                    ref result,
                    ref executionToolOperations);

                // Follows 0071.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0072_CanManageRolesInChangeRequest",
                    "Manage Admin roles of the Change Management",
                    "Operation to Manage Admin roles of the Change Management",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0075_CanManageVisualWorkproductID",
                    "Manage Visual Workproduct ID",
                    "Operation to Manage Visual Workproduct ID",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0079_CanManagePendingChangeRequests",
                    "Manage Pending Change Requests",
                    "Operation to Manage Pending Change Requests",
                    ref result,
                    ref executionToolOperations);

                // Follows 0079.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0080_CanShowChangeRequestsHistory",
                    "Show Change Requests History",
                    "Operation to Show Change Requests History",
                    ref result,
                    ref executionToolOperations);

                // Literal with a slash, stored verbatim.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0083_CanManageResolution",
                    "Approve/Reject individual changes",
                    "Operation to Approve/Reject individual changes",
                    ref result,
                    ref executionToolOperations);

                // The description adds words the name lacks.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0084_CanManageExclusiveAccessLevel",
                    "Manage Exclusive Access Level",
                    "Operation to Manage Exclusive Access Level for modules regardless of the user",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0085_CanDeleteContentInRepository",
                    "Delete content in Repository",
                    "Operation to Delete content in Repository",
                    ref result,
                    ref executionToolOperations);

                // Last operation of this group in this branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0700_EngineeringStudioOperations",
                    "OG_0700_ETO_0090_CanManageCIS",
                    "Manage Changes In Source (CIS)",
                    "Operation to Manage Changes In Source (CIS)",
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region UniversalReportSystemOperations
                // Registers the nine-operation group with literal text.
                AddOperationGroupToDictionary(
                    "OG_0800_UniversalReportSystemOperations",
                    "Universal Report System Operations",
                    "This group contains the execution operations to control the Universal Report System security permissions.",
                    ref result);

                // Same key as in the resource branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0800_UniversalReportSystemOperations",
                    "OG_0800_ETO_0010_CanAddNewDocumentTemplateOperation",
                    "Add new document template",
                    "Operation to add a new document template",
                    ref result,
                    ref executionToolOperations);

                // Follows 0010.
                AddExecutionToolOperationToDictionary(
                    "OG_0800_UniversalReportSystemOperations",
                    "OG_0800_ETO_0015_CanEditDocumentTemplateOperation",
                    "Edit document template",
                    "Operation to edit a document template",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0800_UniversalReportSystemOperations",
                    "OG_0800_ETO_0020_CanRemoveDocumentTemplateOperation",
                    "Remove document template",
                    "Operation to remove a document template",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0800_UniversalReportSystemOperations",
                    "OG_0800_ETO_0025_CanViewTemplateOperation",
                    "View template",
                    "Operation to view a template",
                    ref result,
                    ref executionToolOperations);

                // Pair with 0035.
                AddExecutionToolOperationToDictionary(
                    "OG_0800_UniversalReportSystemOperations",
                    "OG_0800_ETO_0030_CanExportSelectedTemplatesOperation",
                    "Export selected templates",
                    "Operation to export selected templates",
                    ref result,
                    ref executionToolOperations);

                // Follows 0030.
                AddExecutionToolOperationToDictionary(
                    "OG_0800_UniversalReportSystemOperations",
                    "OG_0800_ETO_0035_CanImportTemplatesOperation",
                    "Import templates",
                    "Operation to import templates",
                    ref result,
                    ref executionToolOperations);

                // Stored under its own key.
                AddExecutionToolOperationToDictionary(
                    "OG_0800_UniversalReportSystemOperations",
                    "OG_0800_ETO_0040_CanCreateReportFromTemplate",
                    "Create report from template",
                    "Operation to create a report from template",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0800_UniversalReportSystemOperations",
                    "OG_0800_ETO_0045_CanPersistReportAsME",
                    "Persist report as ME",
                    "Operation to persist report as ME",
                    ref result,
                    ref executionToolOperations);

                // Last operation of this group in this branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0800_UniversalReportSystemOperations",
                    "OG_0800_ETO_0050_CanSaveReportInLocal",
                    "Save report in local",
                    "Operation to save report in local",
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region SVAOperations
                // Registers the two-operation group with literal text.
                AddOperationGroupToDictionary(
                    "OG_0900_SVAOperations",
                    "SVA (Virtual Assistant) Operations",
                    "This group contains the execution operations to control SVA (Virtual Assistant) permissions.",
                    ref result);

                // Same key as in the resource branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0900_SVAOperations",
                    "OG_0900_ETO_0001_ShowSVAChat",
                    "Show SVA (Virtual Assistant) Chat",
                    "Operation to show the SVA (Virtual Assistant) Chat",
                    ref result,
                    ref executionToolOperations);

                // Last operation of this group in this branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0900_SVAOperations",
                    "OG_0900_ETO_0002_CanSendMessage",
                    "Can send Message",
                    "Operation to send a Message",
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region AIOperations
                // Registers the five-operation group with literal text.
                AddOperationGroupToDictionary(
                    "OG_0950_AIOperations",
                    "AI Operations",
                    "Operation group that controls access to AI-related functionality across the application.",
                    ref result);

                // Same key as in the resource branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0950_AIOperations",
                    "OG_0950_ETO_0010_ExecuteAIActions",
                    "Execute AI Actions",
                    "Allows the user to execute predefined AI actions.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_0950_AIOperations",
                    "OG_0950_ETO_0020_ViewNotebooks",
                    "View Notebooks",
                    "Allows the user to view notebook information.",
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0020.
                AddExecutionToolOperationToDictionary(
                    "OG_0950_AIOperations",
                    "OG_0950_ETO_0030_ManageNotebooks",
                    "Manage Notebooks",
                    "Allows the user to create, read, update, and delete notebooks.",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_0950_AIOperations",
                    "OG_0950_ETO_0040_ViewChat",
                    "View chat",
                    "Allows the user to view existing chats and read their content.",
                    ref result,
                    ref executionToolOperations);

                // Last operation of this group in this branch.
                AddExecutionToolOperationToDictionary(
                    "OG_0950_AIOperations",
                    "OG_0950_ETO_0050_ManageChat",
                    "Manage chats",
                    "Allows the user to create, edit, delete, and manage chats.",
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region CustomNotificationOperations
                // Registers the four-operation group with literal text.
                AddOperationGroupToDictionary(
                    "OG_1000_CustomNotificationOperations",
                    "Notifications Module Operations",
                    "This group contains the execution operations to control notifications permissions.",
                    ref result);

                // Same key as in the resource branch.
                AddExecutionToolOperationToDictionary(
                    "OG_1000_CustomNotificationOperations",
                    "OG_1000_ETO_0001_InitializeNotifications",
                    "Initialize Notifications Module",
                    "Operation to manage initialize notifications module",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_1000_CustomNotificationOperations",
                    "OG_1000_ETO_0010_ManageCustomNotifications",
                    "Manage Custom Notifications",
                    "Operation to manage custom notifications for allowed roles",
                    ref result,
                    ref executionToolOperations);

                // Literal with parentheses, stored verbatim.
                AddExecutionToolOperationToDictionary(
                    "OG_1000_CustomNotificationOperations",
                    "OG_1000_ETO_0020_ManageCustomNotificationsGlobal",
                    "Manage Custom Notifications (Global access)",
                    "Operation to manage custom notifications for all roles",
                    ref result,
                    ref executionToolOperations);

                // Last operation of this group in this branch.
                AddExecutionToolOperationToDictionary(
                    "OG_1000_CustomNotificationOperations",
                    "OG_1000_ETO_0030_NotifyWhenSuccess",
                    "Notify when save operation sucess",
                    "Notify when the action has been successfully completed",
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region InteroperabilityOperations
                // Registers the 14-operation group with literal text.
                AddOperationGroupToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "Interoperability Operations",
                    "This group contains the execution operations to control the Interoperability security permissions.",
                    ref result);

                // Same key as in the resource branch.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0010_OpenInteroperability",
                    "Open Interoperability",
                    "Operation that allows opening and displaying interoperability information",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0015_ManageInteroperability",
                    "Manage Interoperability",
                    "Operation that allows managing (creating, editing, and deleting) interoperability",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0020_ExecuteInteroperability",
                    "Execute Interoperability",
                    "Operation that allows executing an interoperability",
                    ref result,
                    ref executionToolOperations);

                // Follows 0020.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0025_ShowInteroperabilityLastExecutionLog",
                    "Show Interoperability Last Execution Log",
                    "Operation that allows displaying the output log of the last interoperability run",
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0025.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0030_ShowInteroperabilityAllExecutionLogs",
                    "Show Interoperability All Execution Logs",
                    "Operation that allows showing all interoperability execution logs",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0035_ManageSourceModuleConfiguration",
                    "Manage Source Module Configuration",
                    "Operation that allows managing (creating, editing, and deleting) source module configuration",
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0035.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0040_OpenSourceModuleConfiguration",
                    "Open Source Module Configuration",
                    "Operation that allows opening and displaying the source module configuration",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0045_ManageSourceConnections",
                    "Manage Source Connections",
                    "Operation that allows managing (creating, editing, and deleting) source connections",
                    ref result,
                    ref executionToolOperations);

                // Follows 0045.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0050_ManageTargetConnections",
                    "Manage Target Connections",
                    "Operation that allows managing (creating, editing, and deleting) target connections",
                    ref result,
                    ref executionToolOperations);

                // Long literal passed as one argument; there is no length limit in the helper.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0055_ManageSpecificParametersConnectionLevelConfiguration",
                    "Manage Specific Parameters Connection Level Configuration",
                    "Operation that allows managing (creating, editing, and deleting) specific parameters connection level configuration",
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0055.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0060_OpenSpecificParametersConnectionLevelConfiguration",
                    "Open Specific Parameters Connection Level Configuration",
                    "Operation that allows opening and displaying specific parameters connection level configuration information",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0065_ManageLevelMapping",
                    "Manage Level Mapping",
                    "Operation that allows managing (creating, editing, and deleting) level mapping",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0070_ManageLevelMappingConfiguration",
                    "Manage Level Mapping Configuration",
                    "Operation that allows managing (creating, editing, and deleting) level mapping configuration",
                    ref result,
                    ref executionToolOperations);

                // Last operation of this group in this branch.
                AddExecutionToolOperationToDictionary(
                    "OG_1100_InteroperabilityOperations",
                    "OG_1100_ETO_0075_OpenLevelMappingConfiguration",
                    "Open Level Mapping Configuration",
                    "Operation that allows opening and displaying level mapping configuration information",
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region UniversalTasksExecutorOperations
                // Registers the 17-operation group with literal text containing parentheses.
                AddOperationGroupToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "Universal Tasks Executor (UTE) Operations",
                    "This group contains the execution operations to control the Universal Tasks Executor (UTE).",
                    ref result);

                // Same key as in the resource branch.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0010_ManageProjects",
                    "Manage projects",
                    "Allows the user to perform basic CRUD (create, read, update, delete) operations on a project.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                   "OG_1200_UniversalTasksExecutorOperations",
                   "OG_1200_ETO_0020_SaveProjects",
                   "Save projects",
                   "Allows the user to save modifications made on a project.",
                   ref result,
                   ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0030_ExecuteProjects",
                    "Execute projects",
                    "Allows the user to start the execution of a project.",
                    ref result,
                    ref executionToolOperations);

                // Stored under its own key.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0040_ManageWorkflows",
                    "Manage workflows",
                    "Allows the user to perform basic CRUD (create, read, update, delete) operations on a workflow.",
                    ref result,
                    ref executionToolOperations);

                // Follows 0040.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0050_SaveWorkflows",
                    "Save workflows",
                    "Allows the user to save modifications made on a workflow.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0060_ImportWorkflows",
                    "Import workflows",
                    "Allows the user to import a workflow from an external source.",
                    ref result,
                    ref executionToolOperations);

                // Follows 0060.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0070_ExportWorkflows",
                    "Export workflows",
                    "Allows the user to export the selected workflow.",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0080_ExecuteWorkflows",
                    "Execute workflows",
                    "Allows the user to start the execution of a workflow.",
                    ref result,
                    ref executionToolOperations);

                // The literal name does not follow the key's wording; only the key is used for
                // lookup.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0090_ExecuteInBatch",
                    "Programmed batch execution",
                    "The user can schedule a programmed execution and execute it.",
                    ref result,
                    ref executionToolOperations);

                // Literal description with parentheses, stored verbatim.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0100_ModifyDiagram",
                    "Add/remove diagram elements",
                    "The user can include new elements or delete existing ones from the diagram, as well as connectors (relationship arrows).",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0110_LinkModelContainerToUteElement",
                    "Linking models",
                    "The user can link a model container to another UTE element.",
                    ref result,
                    ref executionToolOperations);

                // The literal ends with an ellipsis character, which is stored as is.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0120_ConfigureExternalLibrary",
                    "Configure external library",
                    "Allows the user to utilize an external library in various scenarios, such as defining a custom algorithm to use, an external fitness function, a custom interface to display…",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0130_ModifyDataInSpreadsheet",
                    "Modify arriving data",
                    "The user can modify arriving information in a spreadsheet, add or remove data and define formulas, among other operations.",
                    ref result,
                    ref executionToolOperations);

                // Stored under its own key.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0140_CleanExecutionLog",
                    "Clear execution log",
                    "The user can clean the recent history of execution.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0150_SaveInRepository",
                    "Saving processed info in repository",
                    "The user can save processed information from an execution into the repository.",
                    ref result,
                    ref executionToolOperations);

                // Follows 0150.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0160_DeleteModelFromModelContainer",
                    "Deleting models in model container",
                    "The user can delete models from the list of models contained in a UTE model container.",
                    ref result,
                    ref executionToolOperations);

                // Last operation of this group in this branch.
                AddExecutionToolOperationToDictionary(
                    "OG_1200_UniversalTasksExecutorOperations",
                    "OG_1200_ETO_0170_VerifyWorkflowConsistency",
                    "Verify consistency of workflow",
                    "The user can verify the consistency of a workflow's elements.",
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region RemoteAccessConnectionOperations
                // Registers the seven-operation group with literal text.
                AddOperationGroupToDictionary(
                    "OG_1300_RemoteAccessConnectionOperations",
                    "Remote Access Connection Operations",
                    "This group contains execution operations to control Remote Access Connections.",
                    ref result);

                // Same key as in the resource branch.
                AddExecutionToolOperationToDictionary(
                    "OG_1300_RemoteAccessConnectionOperations",
                    "OG_1300_ETO_0010_ManageMergeSyncConfigurations",
                    "Manage Merge-Sync configurations",
                    "This operation controls the permission to manage Merge-Sync settings.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_1300_RemoteAccessConnectionOperations",
                    "OG_1300_ETO_0020_ExecuteMergeSyncConfigurationsFromSource",
                    "Execute Merge-Sync configurations from source",
                    "This operation controls the permission to execute Merge-Sync configurations from source.",
                    ref result,
                    ref executionToolOperations);

                // Follows 0020.
                AddExecutionToolOperationToDictionary(
                    "OG_1300_RemoteAccessConnectionOperations",
                    "OG_1300_ETO_0030_ExecuteMergeSyncConfigurationsToSource",
                    "Execute Merge-Sync configurations to source",
                    "This operation controls the permission to run Merge-Sync configurations to source.",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_1300_RemoteAccessConnectionOperations",
                    "OG_1300_ETO_0040_AllowConfigureRemoteConnection",
                    "Allow configure remote connection",
                    "This operation controls the permission to allow configuring the connection as available for Remote Access.",
                    ref result,
                    ref executionToolOperations);

                // Pair with 0060.
                AddExecutionToolOperationToDictionary(
                    "OG_1300_RemoteAccessConnectionOperations",
                    "OG_1300_ETO_0050_StartRemoteServer",
                    "Allow start SES Remote Server",
                    "Operation to control the SES Remote Server",
                    ref result,
                    ref executionToolOperations);

                // Pair partner of 0050.
                AddExecutionToolOperationToDictionary(
                    "OG_1300_RemoteAccessConnectionOperations",
                    "OG_1300_ETO_0060_ConfigureRemoteServer",
                    "Allow access to SES Remote Server configuration",
                    "Operation to control the SES Remote Server configuration",
                    ref result,
                    ref executionToolOperations);

                // Last operation of this group in this branch.
                AddExecutionToolOperationToDictionary(
                    "OG_1300_RemoteAccessConnectionOperations",
                    "OG_1300_ETO_0070_ManageRemoteConnection",
                    "Allow to manage remote connections (create and edit)",
                    "Operation to control creation and edition of Remote connections",
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region ProjectManagementOperations
                // Registers the four-operation group with literal text.
                AddOperationGroupToDictionary(
                    "OG_1400_ProjectManagementOperations",
                    "Project Management Operations",
                    "Define execution operations for Project Management",
                    ref result);

                // Identical literal for name and description, passed as two arguments.
                AddExecutionToolOperationToDictionary(
                    "OG_1400_ProjectManagementOperations",
                    "OG_1400_ETO_0010_ManageProjects",
                    "Allow to manage projects: create, edit and delete",
                    "Allow to manage projects: create, edit and delete",
                    ref result,
                    ref executionToolOperations);

                // The name and description differ slightly in wording; each is stored as given.
                AddExecutionToolOperationToDictionary(
                    "OG_1400_ProjectManagementOperations",
                    "OG_1400_ETO_0020_ManageProjectDefinition",
                    "Allow to manage project definition: structure.",
                    "Allow to manage project definition: structure and permissions",
                    ref result,
                    ref executionToolOperations);

                // Identical literal for name and description.
                AddExecutionToolOperationToDictionary(
                    "OG_1400_ProjectManagementOperations",
                    "OG_1400_ETO_0030_ManagePerimeters",
                    "Allow to manage project perimeter: create, edit, delete and structure definition.",
                    "Allow to manage project perimeter: create, edit, delete and structure definition.",
                    ref result,
                    ref executionToolOperations);

                // Last operation of this group in this branch.
                AddExecutionToolOperationToDictionary(
                    "OG_1400_ProjectManagementOperations",
                    "OG_1400_ETO_0040_OpenProjects",
                    "Allow to open the project management",
                    "Allow to open the project management panel",
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region MeasurementOperations
                // Registers the three-operation group with literal text.
                AddOperationGroupToDictionary(
                    "OG_1500_MeasurementOperations",
                    "Measurement Operations",
                    "Define execution operations for Measurement",
                    ref result);

                // Identical literal for name and description.
                AddExecutionToolOperationToDictionary(
                    "OG_1500_MeasurementOperations",
                    "OG_1500_ETO_0010_ManageSystemMeasureTemplates",
                    "Allow to manage system measure templates: create, edit and delete",
                    "Allow to manage system measure templates: create, edit and delete",
                    ref result,
                    ref executionToolOperations);

                // Identical literal for name and description.
                AddExecutionToolOperationToDictionary(
                    "OG_1500_MeasurementOperations",
                    "OG_1500_ETO_0020_ManageModuleMeasures",
                    "Allow to manage module measure assignation",
                    "Allow to manage module measure assignation",
                    ref result,
                    ref executionToolOperations);

                // Last operation of this group in this branch.
                AddExecutionToolOperationToDictionary(
                    "OG_1500_MeasurementOperations",
                    "OG_1500_ETO_0030_MeasureEvaluation",
                    "Allow to evaluate measures",
                    "Allow to evaluate measures",
                    ref result,
                    ref executionToolOperations);
                #endregion

                #region SemanticSearchEngine
                // Registers the last group of this branch with literal text.
                AddOperationGroupToDictionary(
                    "OG_1600_SemanticSearchEngine",
                    "Semantic Search Engine",
                    "Allows users to find relevant information by meaning across indexed content.",
                    ref result);

                // Same key as in the resource branch.
                AddExecutionToolOperationToDictionary(
                    "OG_1600_SemanticSearchEngine",
                    "OG_1600_ETO_0000_Search",
                    "Search content",
                    "Allows users to run semantic searches across indexed content.",
                    ref result,
                    ref executionToolOperations);

                // Same group argument.
                AddExecutionToolOperationToDictionary(
                    "OG_1600_SemanticSearchEngine",
                    "OG_1600_ETO_0010_ViewHistorySearch",
                    "View search history",
                    "Allows users to view previous semantic search activity and results history.",
                    ref result,
                    ref executionToolOperations);

                // Same helper path.
                AddExecutionToolOperationToDictionary(
                    "OG_1600_SemanticSearchEngine",
                    "OG_1600_ETO_0020_ManageSearch",
                    "Manage searches",
                    "Allows users to create, update, delete, or configure semantic search definitions and saved searches.",
                    ref result,
                    ref executionToolOperations);

                // Last call of the literal branch.
                AddExecutionToolOperationToDictionary(
                    "OG_1600_SemanticSearchEngine",
                    "OG_1600_ETO_0030_ExecuteIndexation",
                    "Run indexation",
                    "Allows users to start or re-run the indexing process so content becomes available for semantic search.",
                    ref result,
                    ref executionToolOperations);
                #endregion
                #endregion
            }
            // Returns the group dictionary; the caller's operation dictionary has already been
            // updated through the ref parameter.
            return result;
        }

        /// <summary>
        /// Method that adds an operation group in a dictionary using a key.
        /// </summary>
        /// <param name="myIdOperationGroup">The key of the operation group.</param>
        /// <param name="myNameGroup">The translated name of the group.</param>
        /// <param name="myDescriptionGroup">The translated description of the group.</param>
        /// <param name="groupsAndItsExecutionOperation">The operation group dictionary.</param>
        private static void AddOperationGroupToDictionary(
            string myIdOperationGroup, string myNameGroup, string myDescriptionGroup,
            ref Dictionary<string, OperationGroupInfo> groupsAndItsExecutionOperation)
        {
            // Creates a new dictionary when none was given; through ref, the caller's variable
            // then points at it.
            if (groupsAndItsExecutionOperation == null)
            {
                // Replaces a null dictionary so the following ContainsKey cannot throw.
                groupsAndItsExecutionOperation = new Dictionary<string, OperationGroupInfo>();
            }
            // A group key that is already present keeps its first name and description; the later
            // values are dropped without any error.
            if (!groupsAndItsExecutionOperation.ContainsKey(myIdOperationGroup))
            {
                // Built only after the duplicate check, so an existing group is never replaced.
                OperationGroupInfo tempOperationGroupInfo = new OperationGroupInfo(myIdOperationGroup,
                                                                                   myNameGroup,
                                                                                   myDescriptionGroup);
                // Add is safe from a duplicate-key exception here because ContainsKey returned
                // false just before.
                groupsAndItsExecutionOperation.Add(myIdOperationGroup, tempOperationGroupInfo);
            }
        }

        /// <summary>
        /// Method that adds an execution operation in a dictionary using a group key.
        /// </summary>
        /// <param name="myIdOperationGroup">The key of the operation group.</param>
        /// <param name="myIdExecuteToolOperation">The key of the execution operation.</param>
        /// <param name="myNameOperation">The translated name of the operation.</param>
        /// <param name="myDescriptionOperation">The translated description of the operation.</param>
        /// <param name="groupsAndItsExecutionOperation">The operation group dictionary.</param>
        /// <param name="executionToolOperations">The execution operation dictionary.</param>
        private static void AddExecutionToolOperationToDictionary(
            string myIdOperationGroup, string myIdExecuteToolOperation, string myNameOperation, string myDescriptionOperation,
            ref Dictionary<string, OperationGroupInfo> groupsAndItsExecutionOperation, ref Dictionary<string, OperationInfo> executionToolOperations)
        {
            // A null group dictionary makes this method do nothing at all, not even add to the
            // flat dictionary.
            if (groupsAndItsExecutionOperation != null)
            {
                // Constructed once per call; this one instance is used for both the group and the
                // flat dictionary.
                OperationInfo tempExecutionOperationInfo = new OperationInfo(myIdExecuteToolOperation,
                                                                              myNameOperation,
                                                                              myDescriptionOperation);
                // Initialised to null because TryGetValue assigns it in either case.
                OperationGroupInfo groupAux = null;
                // If the group is missing, the operation skips every group but still continues to
                // the flat dictionary below.
                if (groupsAndItsExecutionOperation.TryGetValue(myIdOperationGroup, out groupAux))
                {
                    // This is called even when the key already exists in the flat dictionary, so a
                    // repeated key would reach the group twice.
                    groupAux.AddToolOperation(tempExecutionOperationInfo);
                }
                // Creates the flat dictionary lazily, and the ref chain carries it back to the
                // public caller.
                if (executionToolOperations == null)
                {
                    // Replaces null so ContainsKey below cannot throw.
                    executionToolOperations = new Dictionary<string, OperationInfo>();
                }
                // The first registration of a key wins; a later call with the same key leaves the
                // stored instance unchanged.
                if (!executionToolOperations.ContainsKey(myIdExecuteToolOperation))
                {
                    // Add cannot throw for a duplicate here, because ContainsKey was checked just
                    // before.
                    executionToolOperations.Add(myIdExecuteToolOperation, tempExecutionOperationInfo);
                }
            }
        }
    }
}
