/*
 * Defines the fixed strings that identify, label and describe permission operations and the
 * operation groups that hold them, for the security environment this namespace names. Each entry
 * is a triple of constants sharing one stem: a public Id that other assemblies can reference, and
 * an internal Name and Description that only code in this assembly can read. A group Id has the
 * form OG_nnnn_Suffix, and an operation Id adds ETO_nnnn after the same OG_nnnn prefix, so the
 * first seven characters of any operation Id name its group. The class has no methods or state;
 * every member is a compile-time constant.
 */
namespace Core.SecurityEnvironment
{
    /// <summary>
    /// Holds only const fields, which C# treats as static, so members are read through the type
    /// name, for example
    /// OperationGroupsAndExecutionToolOperationsConstants.OG_0000_ETO_0020_ManageRolesId. The class
    /// is not marked static and can be instantiated, but an instance exposes none of these values.
    /// Public const strings are copied into the compiled code of every assembly that references
    /// them, so a changed Id value reaches those assemblies only after they are rebuilt. Being
    /// constants, the Ids can also serve as switch case labels and attribute arguments.
    /// </summary>
    public class OperationGroupsAndExecutionToolOperationsConstants
    {
        #region Security Management Operations

        /// <summary>
        /// In every Id constant in this class, the value equals the constant's name without its
        /// trailing Id, so a text search for the stem finds both the symbol and any literal that
        /// spells the same string. Every Id, group or operation, uses only letters, digits and
        /// underscores. The six operations that follow all begin with this group's OG_0000 prefix.
        /// </summary>
        public const string OG_0000_SecurityManagementOperationsId = "OG_0000_SecurityManagementOperations";
        /// <summary>
        /// Name and Description are internal, so other assemblies can reach only the Id of each
        /// triple. The Name can be reworded without touching the Id string that identifies the
        /// group.
        /// </summary>
        internal const string OG_0000_SecurityManagementOperationsName = "Security Management Operations";
        /// <summary>
        /// Most groups in this class open their Description with "This group contains"; the AI,
        /// Project Management, Measurement and Semantic Search groups use other wording. Nothing
        /// here relies on that shared opening.
        /// </summary>
        internal const string OG_0000_SecurityManagementOperationsDescription = "This group contains the execution operations to control the Security Management permissions.";

        /// <summary>
        /// Worked split of this Id: group part OG_0000, operation part ETO_0010, then the suffix
        /// ManageSecurityModules. Operation numbers in this group run from 0010 to 0060 in steps of
        /// ten, so numbers such as 0015 are still unused between neighbours.
        /// </summary>
        public const string OG_0000_ETO_0010_ManageSecurityModulesId = "OG_0000_ETO_0010_ManageSecurityModules";
        internal const string OG_0000_ETO_0010_ManageSecurityModulesName = "Manage security modules";
        internal const string OG_0000_ETO_0010_ManageSecurityModulesDescription = "Operation to manage security modules.";

        /// <summary>
        /// This Id and OG_0700_ETO_0015_ManageRolesAndUsers further down are different strings in
        /// different groups. Nothing in this class links the two, so one does not stand in for the
        /// other.
        /// </summary>
        public const string OG_0000_ETO_0020_ManageRolesId = "OG_0000_ETO_0020_ManageRoles";
        internal const string OG_0000_ETO_0020_ManageRolesName = "Manage roles";
        internal const string OG_0000_ETO_0020_ManageRolesDescription = "Operation to manage roles.";

        /// <summary>
        /// Users and roles are managed through separate Ids here (0030 and 0020), unlike the single
        /// combined operation in the Engineering Studio group.
        /// </summary>
        public const string OG_0000_ETO_0030_ManageUsersId = "OG_0000_ETO_0030_ManageUsers";
        internal const string OG_0000_ETO_0030_ManageUsersName = "Manage users";
        internal const string OG_0000_ETO_0030_ManageUsersDescription = "Operation to manage users.";

        /// <summary>
        /// The Name uses lower-case "active directory" while the Description capitalises it. Both
        /// are display text only; the Id suffix spells it as ManageActiveDirectoryRules.
        /// </summary>
        public const string OG_0000_ETO_0040_ManageActiveDirectoryRulesId = "OG_0000_ETO_0040_ManageActiveDirectoryRules";
        internal const string OG_0000_ETO_0040_ManageActiveDirectoryRulesName = "Manage active directory rules";
        internal const string OG_0000_ETO_0040_ManageActiveDirectoryRulesDescription = "Operation to manage Active Directory Rules.";

        /// <summary>
        /// According to its Description, this operation covers linking a role to an execution
        /// operation, that is, to one of the operation Ids declared in this class, in either
        /// direction (assign or unassign) under one Id.
        /// </summary>
        public const string OG_0000_ETO_0050_AssignOrUnassignRoleId = "OG_0000_ETO_0050_AssignOrUnassignRole";
        internal const string OG_0000_ETO_0050_AssignOrUnassignRoleName = "Assign or unassign role";
        internal const string OG_0000_ETO_0050_AssignOrUnassignRoleDescription = "Operation to assign or unassign role to execution operation.";

        /// <summary>
        /// Saving a security module has its own Id, separate from ManageSecurityModules (0010).
        /// Nothing in this class makes one of these two strings imply the other.
        /// </summary>
        public const string OG_0000_ETO_0060_SaveSecurityModuleId = "OG_0000_ETO_0060_SaveSecurityModule";
        internal const string OG_0000_ETO_0060_SaveSecurityModuleName = "Save security module";
        internal const string OG_0000_ETO_0060_SaveSecurityModuleDescription = "Operation to save a security module.";
        #endregion Security Management Operations

        #region Application Execution Operations

        /// <summary>
        /// Group numbers are four-digit and zero-padded, so an ordinal sort of group Ids follows
        /// numeric order. For example, OG_0050 sorts before OG_0100 because the fifth character is
        /// '0' in one and '1' in the other. Groups 0050 and 0950 are the only group numbers here
        /// that are not multiples of 100.
        /// </summary>
        public const string OG_0050_ApplicationExecutionOperationsId = "OG_0050_ApplicationExecutionOperations";
        internal const string OG_0050_ApplicationExecutionOperationsName = "Application Execution Operations";
        internal const string OG_0050_ApplicationExecutionOperationsDescription = "This group contains the operations to control the security permissions for the execution of the applications.";

        /// <summary>
        /// Operations in this group step by five (0010, 0015, up to 0035) rather than by ten. Per
        /// the Descriptions, each one controls the execution of one application.
        /// </summary>
        public const string OG_0050_ETO_0010_SESServerExecutionId = "OG_0050_ETO_0010_SESServerExecution";
        internal const string OG_0050_ETO_0010_SESServerExecutionName = "SES Server Execution";
        internal const string OG_0050_ETO_0010_SESServerExecutionDescription = "Operation to control the execution of the SES Server";

        public const string OG_0050_ETO_0015_KMExecutionId = "OG_0050_ETO_0015_KMExecution";
        internal const string OG_0050_ETO_0015_KMExecutionName = "KM Execution";
        internal const string OG_0050_ETO_0015_KMExecutionDescription = "Operation to control the execution of the KM";

        /// <summary>
        /// The upper-case words in this suffix (SESENGINEERING) are part of the Id value exactly as
        /// written. Under an ordinal, case-sensitive comparison, a string with different casing is
        /// a different value.
        /// </summary>
        public const string OG_0050_ETO_0020_SESENGINEERINGStudioExecutionId = "OG_0050_ETO_0020_SESENGINEERINGStudioExecution";
        internal const string OG_0050_ETO_0020_SESENGINEERINGStudioExecutionName = "SES ENGINEERING Studio Execution";
        internal const string OG_0050_ETO_0020_SESENGINEERINGStudioExecutionDescription = "Operation to control the execution of the SES ENGINEERING Studio";

        /// <summary>
        /// The Name contains " - " between RQA and Quality Studio, but the Id suffix drops the
        /// separator and spaces: SESRQAQualityStudioExecution.
        /// </summary>
        public const string OG_0050_ETO_0025_SESRQAQualityStudioExecutionId = "OG_0050_ETO_0025_SESRQAQualityStudioExecution";
        internal const string OG_0050_ETO_0025_SESRQAQualityStudioExecutionName = "SES RQA - Quality Studio Execution";
        internal const string OG_0050_ETO_0025_SESRQAQualityStudioExecutionDescription = "Operation to control the execution of the SES RQA - Quality Studio";

        public const string OG_0050_ETO_0030_SESTRACEABILITYStudioExecutionId = "OG_0050_ETO_0030_SESTRACEABILITYStudioExecution";
        internal const string OG_0050_ETO_0030_SESTRACEABILITYStudioExecutionName = "SES TRACEABILITY Studio Execution";
        internal const string OG_0050_ETO_0030_SESTRACEABILITYStudioExecutionDescription = "Operation to control the execution of the SES TRACEABILITY Studio";

        public const string OG_0050_ETO_0035_SESVVStudioExecutionId = "OG_0050_ETO_0035_SESVVStudioExecution";
        /// <summary>
        /// The ampersand in "V&amp;V" is a plain character in a C# string literal. Nothing in this
        /// class escapes it, so any escaping a display format needs is left to whatever reads the
        /// Name.
        /// </summary>
        internal const string OG_0050_ETO_0035_SESVVStudioExecutionName = "SES V&V Studio Execution";
        internal const string OG_0050_ETO_0035_SESVVStudioExecutionDescription = "Operation to control the execution of the SES V&V Studio";

        #endregion Application Execution Operations

        #region Requirements Quality Analyzer Operations

        // Identifier = OperationGroup part + "_" + ExecutionToolOperation part
        public const string OG_0100_RQAOperationsId = "OG_0100_RQAOperations";
        /// <summary>
        /// The RQA group is the largest in this class: 32 operations numbered 0010 to 0165 in steps
        /// of five, with no number skipped. The group Id starts with the same OG_0100 prefix as its
        /// operations but has no ETO part.
        /// </summary>
        internal const string OG_0100_RQAOperationsName = "RQA Operations";
        internal const string OG_0100_RQAOperationsDescription = "This group contains the execution operations to control the RQA security permissions.";

        /// <summary>
        /// Worked example of the identifier rule: OG_0100 plus "_" plus ETO_0010_GenerateReport.
        /// The same suffix GenerateReport also appears as OG_0500_ETO_0040_GenerateReport, and the
        /// differing group prefix and number keep the two Ids distinct.
        /// </summary>
        public const string OG_0100_ETO_0010_GenerateReportId = "OG_0100_ETO_0010_GenerateReport";
        internal const string OG_0100_ETO_0010_GenerateReportName = "Generate report";
        internal const string OG_0100_ETO_0010_GenerateReportDescription = "Operation to generate report.";

        /// <summary>
        /// AssessQuality (0015) and AssessQualityScalability (0020) are separate Ids. The 0020 Name
        /// adds "with scalability platform" so the two can be told apart in a list of Names.
        /// </summary>
        public const string OG_0100_ETO_0015_AssessQualityId = "OG_0100_ETO_0015_AssessQuality";
        internal const string OG_0100_ETO_0015_AssessQualityName = "Assess quality";
        internal const string OG_0100_ETO_0015_AssessQualityDescription = "Operation to asses quality.";

        public const string OG_0100_ETO_0020_AssessQualityScalabilityId = "OG_0100_ETO_0020_AssessQualityScalability";
        internal const string OG_0100_ETO_0020_AssessQualityScalabilityName = "Assess quality with scalability platform";
        internal const string OG_0100_ETO_0020_AssessQualityScalabilityDescription = "Operation to assess quality with scalability platform.";

        /// <summary>
        /// The suffix writes Workproduct as one word, and the Name and Description do the same. The
        /// Engineering Studio group uses the same spelling in CanManageVisualWorkproductID.
        /// </summary>
        public const string OG_0100_ETO_0025_AuthorWorkproductId = "OG_0100_ETO_0025_AuthorWorkproduct";
        internal const string OG_0100_ETO_0025_AuthorWorkproductName = "Author workproduct";
        internal const string OG_0100_ETO_0025_AuthorWorkproductDescription = "Operation to author workproduct.";

        public const string OG_0100_ETO_0030_CreateSnapshotId = "OG_0100_ETO_0030_CreateSnapshot";
        internal const string OG_0100_ETO_0030_CreateSnapshotName = "Create snapshot";
        internal const string OG_0100_ETO_0030_CreateSnapshotDescription = "Operation to create snapshot.";

        public const string OG_0100_ETO_0035_ShowQualityEvolutionId = "OG_0100_ETO_0035_ShowQualityEvolution";
        internal const string OG_0100_ETO_0035_ShowQualityEvolutionName = "Show quality evolution";
        internal const string OG_0100_ETO_0035_ShowQualityEvolutionDescription = "Operation to show quality evolution.";

        /// <summary>
        /// "Of the active user" separates this operation from ManageProjectSuggestions (0070). The
        /// two are different Id strings, one scoped to the active user's suggestions and one to the
        /// project's, as their Descriptions state.
        /// </summary>
        public const string OG_0100_ETO_0040_ManageSuggestionsOfTheActiveUserId = "OG_0100_ETO_0040_ManageSuggestionsOfTheActiveUser";
        internal const string OG_0100_ETO_0040_ManageSuggestionsOfTheActiveUserName = "Manage suggestions of the active user";
        internal const string OG_0100_ETO_0040_ManageSuggestionsOfTheActiveUserDescription = "Operation to manage suggestions of the active user.";

        public const string OG_0100_ETO_0045_ManageAggregatedSpecificationsId = "OG_0100_ETO_0045_ManageAggregatedSpecifications";
        internal const string OG_0100_ETO_0045_ManageAggregatedSpecificationsName = "Manage aggregated specifications";
        internal const string OG_0100_ETO_0045_ManageAggregatedSpecificationsDescription = "Operation to manage aggregated specifications.";

        /// <summary>
        /// Correctness (0050), completeness (0055) and consistency (0060) metrics each have their
        /// own Id. Holding the string for one metric family says nothing about the other two.
        /// </summary>
        public const string OG_0100_ETO_0050_ManageCorrectnessMetricsId = "OG_0100_ETO_0050_ManageCorrectnessMetrics";
        internal const string OG_0100_ETO_0050_ManageCorrectnessMetricsName = "Manage correctness metrics";
        internal const string OG_0100_ETO_0050_ManageCorrectnessMetricsDescription = "Operation to manage correctness metrics.";

        public const string OG_0100_ETO_0055_ManageCompletenessMetricsId = "OG_0100_ETO_0055_ManageCompletenessMetrics";
        internal const string OG_0100_ETO_0055_ManageCompletenessMetricsName = "Manage completeness metrics";
        internal const string OG_0100_ETO_0055_ManageCompletenessMetricsDescription = "Operation to manage completeness metrics.";

        public const string OG_0100_ETO_0060_ManageConsistencyMetricsId = "OG_0100_ETO_0060_ManageConsistencyMetrics";
        internal const string OG_0100_ETO_0060_ManageConsistencyMetricsName = "Manage consistency metrics";
        internal const string OG_0100_ETO_0060_ManageConsistencyMetricsDescription = "Operation to manage consistency metrics.";

        /// <summary>
        /// The Id suffix says AuthoringPatternsGroups while the Name and Description speak of
        /// formalization pattern groups and patterns. Only the Id is visible outside this assembly,
        /// so the display wording can differ from it without effect on references.
        /// </summary>
        public const string OG_0100_ETO_0065_ManageAuthoringPatternsGroupsId = "OG_0100_ETO_0065_ManageAuthoringPatternsGroups";
        internal const string OG_0100_ETO_0065_ManageAuthoringPatternsGroupsName = "Manage formalization pattern groups and patterns";
        internal const string OG_0100_ETO_0065_ManageAuthoringPatternsGroupsDescription = "Operation to manage formalization pattern groups and patterns.";

        public const string OG_0100_ETO_0070_ManageProjectSuggestionsId = "OG_0100_ETO_0070_ManageProjectSuggestions";
        internal const string OG_0100_ETO_0070_ManageProjectSuggestionsName = "Manage project suggestions";
        internal const string OG_0100_ETO_0070_ManageProjectSuggestionsDescription = "Operation to manage project suggestions.";

        public const string OG_0100_ETO_0075_ManageProjectConfigurationId = "OG_0100_ETO_0075_ManageProjectConfiguration";
        internal const string OG_0100_ETO_0075_ManageProjectConfigurationName = "Manage project configuration";
        internal const string OG_0100_ETO_0075_ManageProjectConfigurationDescription = "Operation to manage project configuration.";

        /// <summary>
        /// Custom code reports (0080) and custom code metrics (0085) are separate Ids, adjacent in
        /// number.
        /// </summary>
        public const string OG_0100_ETO_0080_ManageCustomCodeReportsId = "OG_0100_ETO_0080_ManageCustomCodeReports";
        internal const string OG_0100_ETO_0080_ManageCustomCodeReportsName = "Manage custom code reports";
        internal const string OG_0100_ETO_0080_ManageCustomCodeReportsDescription = "Operation to manage custom code reports.";

        public const string OG_0100_ETO_0085_ManageCustomCodeMetricsId = "OG_0100_ETO_0085_ManageCustomCodeMetrics";
        internal const string OG_0100_ETO_0085_ManageCustomCodeMetricsName = "Manage custom code metrics";
        internal const string OG_0100_ETO_0085_ManageCustomCodeMetricsDescription = "Operation to manage custom code metrics.";

        /// <summary>
        /// Both RQA Batch operations (0090 and 0095) start their Names with "RQA Batch - " and
        /// their suffixes with RQABatch. A list sorted by Name or by Id therefore keeps the two
        /// together.
        /// </summary>
        public const string OG_0100_ETO_0090_RQABatchCreateCustomReportId = "OG_0100_ETO_0090_RQABatchCreateCustomReport";
        internal const string OG_0100_ETO_0090_RQABatchCreateCustomReportName = "RQA Batch - Create custom report";
        internal const string OG_0100_ETO_0090_RQABatchCreateCustomReportDescription = "Operation to create custom report as an additional output of the RQA Batch process.";

        /// <summary>
        /// Per its Description, this operation covers setting the credentials the RQA Batch process
        /// uses for the current project. The Id suffix shortens this to RQABatchProjectCredentials.
        /// </summary>
        public const string OG_0100_ETO_0095_RQABatchProjectCredentialsId = "OG_0100_ETO_0095_RQABatchProjectCredentials";
        internal const string OG_0100_ETO_0095_RQABatchProjectCredentialsName = "RQA Batch - Manage project credentials";
        internal const string OG_0100_ETO_0095_RQABatchProjectCredentialsDescription = "Operation to set project credentials to execute the RQA Batch process for the current project.";

        /// <summary>
        /// This RQA-group Id and OG_0700_ETO_0045_ManageModuleConfiguratorLoader in the Engineering
        /// Studio group have different suffixes (Configuration versus Configurator) as well as
        /// different prefixes. They are unrelated strings.
        /// </summary>
        public const string OG_0100_ETO_0100_ManageModuleConfigurationLoaderId = "OG_0100_ETO_0100_ManageModuleConfigurationLoader";
        internal const string OG_0100_ETO_0100_ManageModuleConfigurationLoaderName = "Manage module configuration loader";
        internal const string OG_0100_ETO_0100_ManageModuleConfigurationLoaderDescription = "Operation to manage module configuration loader";


        /// <summary>
        /// Numbering continues at 0105 after 0100. The extra blank line above has no effect on the
        /// constants.
        /// </summary>
        public const string OG_0100_ETO_0105_ManageMetricsSetBaselinesId = "OG_0100_ETO_0105_ManageMetricsSetBaselines";
        internal const string OG_0100_ETO_0105_ManageMetricsSetBaselinesName = "Manage metrics set baselines";
        internal const string OG_0100_ETO_0105_ManageMetricsSetBaselinesDescription = "Operation to manage metrics set baselines";

        public const string OG_0100_ETO_0110_ManageDefaultMagnitudesId = "OG_0100_ETO_0110_ManageDefaultMagnitudes";
        internal const string OG_0100_ETO_0110_ManageDefaultMagnitudesName = "Manage default magnitudes";
        internal const string OG_0100_ETO_0110_ManageDefaultMagnitudesDescription = "Operation to manage default magnitudes";

        public const string OG_0100_ETO_0115_ManageSpecialSentencesId = "OG_0100_ETO_0115_ManageSpecialSentences";
        internal const string OG_0100_ETO_0115_ManageSpecialSentencesName = "Manage special sentences";
        internal const string OG_0100_ETO_0115_ManageSpecialSentencesDescription = "Operation to manage special sentences";

        /// <summary>
        /// Ontology nouns (0120) and verbs (0125) have separate Ids. The recalculation of
        /// dictionaries at 0140 is a further, separate Id.
        /// </summary>
        public const string OG_0100_ETO_0120_ManageOntologyNounsId = "OG_0100_ETO_0120_ManageOntologyNouns";
        internal const string OG_0100_ETO_0120_ManageOntologyNounsName = "Manage ontology nouns";
        internal const string OG_0100_ETO_0120_ManageOntologyNounsDescription = "Operation to manage ontology nouns";

        public const string OG_0100_ETO_0125_ManageOntologyVerbsId = "OG_0100_ETO_0125_ManageOntologyVerbs";
        internal const string OG_0100_ETO_0125_ManageOntologyVerbsName = "Manage ontology verbs";
        internal const string OG_0100_ETO_0125_ManageOntologyVerbsDescription = "Operation to manage ontology verbs";

        /// <summary>
        /// Whitelist (0130) and blacklist (0135) management are two separate Ids, not one combined
        /// list permission.
        /// </summary>
        public const string OG_0100_ETO_0130_ManageWhitelistManagerId = "OG_0100_ETO_0130_ManageWhitelistManager";
        internal const string OG_0100_ETO_0130_ManageWhitelistManagerName = "Manage whitelist manager";
        internal const string OG_0100_ETO_0130_ManageWhitelistManagerDescription = "Operation to manage whitelist manager";

        public const string OG_0100_ETO_0135_ManageBlacklistManagerId = "OG_0100_ETO_0135_ManageBlacklistManager";
        internal const string OG_0100_ETO_0135_ManageBlacklistManagerName = "Manage blacklist manager";
        internal const string OG_0100_ETO_0135_ManageBlacklistManagerDescription = "Operation to manage blacklist manager";

        public const string OG_0100_ETO_0140_RecalculateDictionariesId = "OG_0100_ETO_0140_RecalculateDictionaries";
        internal const string OG_0100_ETO_0140_RecalculateDictionariesName = "Recalculate dictionaries";
        internal const string OG_0100_ETO_0140_RecalculateDictionariesDescription = "Operation to recalculate dictionaries";

        public const string OG_0100_ETO_0145_ManageSpellcheckerSettingsId = "OG_0100_ETO_0145_ManageSpellcheckerSettings";
        internal const string OG_0100_ETO_0145_ManageSpellcheckerSettingsName = "Manage spellchecker settings";
        internal const string OG_0100_ETO_0145_ManageSpellcheckerSettingsDescription = "Operation to manage spellchecker settings";

        /// <summary>
        /// The Description narrows the Name to system-level quality levels; that distinction is
        /// carried only in the Description text, not in the Id.
        /// </summary>
        public const string OG_0100_ETO_0150_ManageQualityLevelsId = "OG_0100_ETO_0150_ManageQualityLevels";
        internal const string OG_0100_ETO_0150_ManageQualityLevelsName = "Manage quality levels";
        internal const string OG_0100_ETO_0150_ManageQualityLevelsDescription = "Operation to manage system level quality levels";

        /// <summary>
        /// The "Can" prefix in this suffix and in 0160 is part of the Id value. A string without it
        /// would not match what other assemblies compiled against this constant use.
        /// </summary>
        public const string OG_0100_ETO_0155_CanGenerateQualityCertificatesId = "OG_0100_ETO_0155_CanGenerateQualityCertificates";
        internal const string OG_0100_ETO_0155_CanGenerateQualityCertificatesName = "Generate Quality Certificate";
        internal const string OG_0100_ETO_0155_CanGenerateQualityCertificatesDescription = "Operation to generate Quality Certificate";

        public const string OG_0100_ETO_0160_CanImportQualityCertificatesId = "OG_0100_ETO_0160_CanImportQualityCertificates";
        internal const string OG_0100_ETO_0160_CanImportQualityCertificatesName = "Import Quality Certificate";
        internal const string OG_0100_ETO_0160_CanImportQualityCertificatesDescription = "Operation to import Quality Certificate";

        /// <summary>
        /// This is the highest number in the group (0165). A further operation needs an unused
        /// four-digit number, which keeps ordinal order the same as numeric order within the group.
        /// </summary>
        public const string OG_0100_ETO_0165_ShowImportedQualityCertificatesId = "OG_0100_ETO_0165_ShowImportedQualityCertificates";
        internal const string OG_0100_ETO_0165_ShowImportedQualityCertificatesName = "Show Imported Quality Certificates";
        internal const string OG_0100_ETO_0165_ShowImportedQualityCertificatesDescription = "Operation to show Imported Quality Certificates";

        #endregion Requirements Quality Analyzer Operations

        #region Life Cycle Management Operations

        /// <summary>
        /// This group has 24 operations numbered in tens from 0010 to 0260, with 0090 and 0230
        /// unused. The suffixes containing Project lie between 0010 and 0140, and those containing
        /// Template between 0150 and 0240. Notifications (0250) and reports (0260) come last.
        /// </summary>
        public const string OG_0200_LifeCycleManagementOperationsId = "OG_0200_LifeCycleManagementOperations";
        internal const string OG_0200_LifeCycleManagementOperationsName = "Life Cycle Management Operations";
        internal const string OG_0200_LifeCycleManagementOperationsDescription = "This group contains the execution operations to control the Life Cycle Management security permissions.";

        /// <summary>
        /// Seeing the list of projects (0010), opening one (0020) and managing one (0030) are three
        /// separate Id strings, so each can be referenced on its own.
        /// </summary>
        public const string OG_0200_ETO_0010_ShowProjectsListId = "OG_0200_ETO_0010_ShowProjectsList";
        internal const string OG_0200_ETO_0010_ShowProjectsListName = "Show projects list";
        internal const string OG_0200_ETO_0010_ShowProjectsListDescription = "Operation to show the project list";

        public const string OG_0200_ETO_0020_OpenProjectId = "OG_0200_ETO_0020_OpenProject";
        internal const string OG_0200_ETO_0020_OpenProjectName = "Open project";
        internal const string OG_0200_ETO_0020_OpenProjectDescription = "Operation to open a project";

        public const string OG_0200_ETO_0030_ManageProjectId = "OG_0200_ETO_0030_ManageProject";
        internal const string OG_0200_ETO_0030_ManageProjectName = "Manage project";
        internal const string OG_0200_ETO_0030_ManageProjectDescription = "Operation to manage a project";

        /// <summary>
        /// The Names "Show graphical information", "View log", "Manage version" and "Manage
        /// activity" each appear twice in this group, once for projects and once for templates,
        /// with identical Descriptions too. Only the Id, through its InProject or InTemplate suffix
        /// and its number, tells the pair apart, so a list of Names alone shows duplicates.
        /// </summary>
        public const string OG_0200_ETO_0040_ShowGraphicalInformationInProjectId = "OG_0200_ETO_0040_ShowGraphicalInformationInProject";
        internal const string OG_0200_ETO_0040_ShowGraphicalInformationInProjectName = "Show graphical information";
        internal const string OG_0200_ETO_0040_ShowGraphicalInformationInProjectDescription = "Operation to show graphical information";

        public const string OG_0200_ETO_0050_ViewLogInProjectId = "OG_0200_ETO_0050_ViewLogInProject";
        internal const string OG_0200_ETO_0050_ViewLogInProjectName = "View log";
        internal const string OG_0200_ETO_0050_ViewLogInProjectDescription = "Operation to view the log";

        public const string OG_0200_ETO_0060_ManageConfigurationInProjectId = "OG_0200_ETO_0060_ManageConfigurationInProject";
        internal const string OG_0200_ETO_0060_ManageConfigurationInProjectName = "Manage configuration";
        internal const string OG_0200_ETO_0060_ManageConfigurationInProjectDescription = "Operation to manage the configuration";

        /// <summary>
        /// Compare with 0210 ManageVersionInTemplate: same Name and Description, different Id.
        /// </summary>
        public const string OG_0200_ETO_0070_ManageVersionInProjectId = "OG_0200_ETO_0070_ManageVersionInProject";
        internal const string OG_0200_ETO_0070_ManageVersionInProjectName = "Manage version";
        internal const string OG_0200_ETO_0070_ManageVersionInProjectDescription = "Operation to manage the version";

        public const string OG_0200_ETO_0080_SaveProjectId = "OG_0200_ETO_0080_SaveProject";
        internal const string OG_0200_ETO_0080_SaveProjectName = "Save project";
        internal const string OG_0200_ETO_0080_SaveProjectDescription = "Operation to save a project";

        /// <summary>
        /// Numbering jumps from 0080 to 0100; 0090 is not used in this group.
        /// </summary>
        public const string OG_0200_ETO_0100_ManageActivityInProjectId = "OG_0200_ETO_0100_ManageActivityInProject";
        internal const string OG_0200_ETO_0100_ManageActivityInProjectName = "Manage activity";
        internal const string OG_0200_ETO_0100_ManageActivityInProjectDescription = "Operation to manage the activity";

        /// <summary>
        /// This Id differs from OG_0100_ETO_0015_AssessQuality in the RQA group. Both Descriptions
        /// mention assessing quality, but they are separate strings in separate groups.
        /// </summary>
        public const string OG_0200_ETO_0110_AssessInProjectId = "OG_0200_ETO_0110_AssessInProject";
        internal const string OG_0200_ETO_0110_AssessInProjectName = "AssessQuality";
        internal const string OG_0200_ETO_0110_AssessInProjectDescription = "Operation to assess quality";

        /// <summary>
        /// The Description lists state before progress while the Name and suffix list progress
        /// first; the Id value is ManageProgressAndState.
        /// </summary>
        public const string OG_0200_ETO_0120_ManageProgressAndStateId = "OG_0200_ETO_0120_ManageProgressAndState";
        internal const string OG_0200_ETO_0120_ManageProgressAndStateName = "Manage progress and state";
        internal const string OG_0200_ETO_0120_ManageProgressAndStateDescription = "Operation to manage the state and progress of a project";

        public const string OG_0200_ETO_0130_ManageGanttId = "OG_0200_ETO_0130_ManageGantt";
        internal const string OG_0200_ETO_0130_ManageGanttName = "Manage gantt";
        internal const string OG_0200_ETO_0130_ManageGanttDescription = "Operation to manage the gantt chart";

        public const string OG_0200_ETO_0140_UpdateTechnicalManagementInProjectId = "OG_0200_ETO_0140_UpdateTechnicalManagementInProject";
        internal const string OG_0200_ETO_0140_UpdateTechnicalManagementInProjectName = "Update technical management";
        internal const string OG_0200_ETO_0140_UpdateTechnicalManagementInProjectDescription = "Operation to update the technical management";

        /// <summary>
        /// Template operations start here. ShowTemplatesList, OpenTemplate and ManageTemplate
        /// mirror the project trio at 0010 to 0030.
        /// </summary>
        public const string OG_0200_ETO_0150_ShowTemplatesListId = "OG_0200_ETO_0150_ShowTemplatesList";
        internal const string OG_0200_ETO_0150_ShowTemplatesListName = "Show templates list";
        internal const string OG_0200_ETO_0150_ShowTemplatesListDescription = "Operation to show the list of templates";

        public const string OG_0200_ETO_0160_OpenTemplateId = "OG_0200_ETO_0160_OpenTemplate";
        internal const string OG_0200_ETO_0160_OpenTemplateName = "Open template";
        internal const string OG_0200_ETO_0160_OpenTemplateDescription = "Operation to open a template";

        public const string OG_0200_ETO_0170_ManageTemplateId = "OG_0200_ETO_0170_ManageTemplate";
        internal const string OG_0200_ETO_0170_ManageTemplateName = "Manage template";
        internal const string OG_0200_ETO_0170_ManageTemplateDescription = "Operation to manage a template";

        public const string OG_0200_ETO_0180_SaveTemplateId = "OG_0200_ETO_0180_SaveTemplate";
        internal const string OG_0200_ETO_0180_SaveTemplateName = "Save template";
        internal const string OG_0200_ETO_0180_SaveTemplateDescription = "Operation to save a template";

        /// <summary>
        /// FinishTemplate has no project counterpart in this group; the project set has no Finish
        /// operation.
        /// </summary>
        public const string OG_0200_ETO_0190_FinishTemplateId = "OG_0200_ETO_0190_FinishTemplate";
        internal const string OG_0200_ETO_0190_FinishTemplateName = "Finish template";
        internal const string OG_0200_ETO_0190_FinishTemplateDescription = "Operation to finish a template";

        /// <summary>
        /// Same Name and Description text as 0040. The suffix InTemplate versus InProject, present
        /// only in the Id, is the one difference.
        /// </summary>
        public const string OG_0200_ETO_0200_ShowGraphicalInformationInTemplateId = "OG_0200_ETO_0200_ShowGraphicalInformationInTemplate";
        internal const string OG_0200_ETO_0200_ShowGraphicalInformationInTemplateName = "Show graphical information";
        internal const string OG_0200_ETO_0200_ShowGraphicalInformationInTemplateDescription = "Operation to show graphical information";

        public const string OG_0200_ETO_0210_ManageVersionInTemplateId = "OG_0200_ETO_0210_ManageVersionInTemplate";
        internal const string OG_0200_ETO_0210_ManageVersionInTemplateName = "Manage version";
        internal const string OG_0200_ETO_0210_ManageVersionInTemplateDescription = "Operation to manage the version";

        public const string OG_0200_ETO_0220_ViewLogInTemplateId = "OG_0200_ETO_0220_ViewLogInTemplate";
        internal const string OG_0200_ETO_0220_ViewLogInTemplateName = "View log";
        internal const string OG_0200_ETO_0220_ViewLogInTemplateDescription = "Operation to view the log";

        /// <summary>
        /// 0230 is unused; numbering goes from 0220 straight to 0240.
        /// </summary>
        public const string OG_0200_ETO_0240_ManageActivityInTemplateId = "OG_0200_ETO_0240_ManageActivityInTemplate";
        internal const string OG_0200_ETO_0240_ManageActivityInTemplateName = "Manage activity";
        internal const string OG_0200_ETO_0240_ManageActivityInTemplateDescription = "Operation to manage the activity";

        /// <summary>
        /// This Life Cycle notifications operation and the operations in the Notifications group
        /// (1000) are separate Ids with no link declared in this class.
        /// </summary>
        public const string OG_0200_ETO_0250_ManageNotificationsId = "OG_0200_ETO_0250_ManageNotifications";
        internal const string OG_0200_ETO_0250_ManageNotificationsName = "Manage Notifications";
        internal const string OG_0200_ETO_0250_ManageNotificationsDescription = "Operation to manage notifications";

        public const string OG_0200_ETO_0260_ManageReportsId = "OG_0200_ETO_0260_ManageReports";
        internal const string OG_0200_ETO_0260_ManageReportsName = "ManageReports";
        internal const string OG_0200_ETO_0260_ManageReportsDescription = "Operation to manage reports";

        #endregion Life Cycle Management Operations

        #region Risks And Alerts Operations

        /// <summary>
        /// Ten operations numbered in tens from 0010 to 0100. Per their Names, each acts on alerts
        /// or alert artefacts from Engineering Studio. The ampersand in the Name is a plain
        /// character, as in the V&amp;V Names.
        /// </summary>
        public const string OG_0300_RisksAndAlertsOperationsId = "OG_0300_RisksAndAlertsOperations";
        internal const string OG_0300_RisksAndAlertsOperationsName = "Risks & Alerts Operations";
        internal const string OG_0300_RisksAndAlertsOperationsDescription = "This group contains the execution operations to control the Risks & Alerts security permissions.";

        /// <summary>
        /// Alert packages get an add/edit/remove triple (0010 to 0030), and alerts themselves
        /// repeat the same triple at 0040 to 0060.
        /// </summary>
        public const string OG_0300_ETO_0010_CanAddAlertPackagesId = "OG_0300_ETO_0010_CanAddAlertPackages";
        internal const string OG_0300_ETO_0010_CanAddAlertPackagesName = "Add Alert Packages from Engineering Studio";
        internal const string OG_0300_ETO_0010_CanAddAlertPackagesDescription = "Operation to Add Alert Packages from Engineering Studio.";

        public const string OG_0300_ETO_0020_CanEditAlertPackagesId = "OG_0300_ETO_0020_CanEditAlertPackages";
        internal const string OG_0300_ETO_0020_CanEditAlertPackagesName = "Edit Alert Packages from Engineering Studio";
        internal const string OG_0300_ETO_0020_CanEditAlertPackagesDescription = "Operation to Edit Alert Packages from Engineering Studio.";

        public const string OG_0300_ETO_0030_CanRemoveAlertPackagesId = "OG_0300_ETO_0030_CanRemoveAlertPackages";
        internal const string OG_0300_ETO_0030_CanRemoveAlertPackagesName = "Remove Alert Packages from Engineering Studio";
        internal const string OG_0300_ETO_0030_CanRemoveAlertPackagesDescription = "Operation to Remove Alert Packages from Engineering Studio.";

        public const string OG_0300_ETO_0040_CanAddAlertsId = "OG_0300_ETO_0040_CanAddAlerts";
        internal const string OG_0300_ETO_0040_CanAddAlertsName = "Add Alerts from Engineering Studio";
        internal const string OG_0300_ETO_0040_CanAddAlertsDescription = "Operation to Add Alerts from Engineering Studio.";

        public const string OG_0300_ETO_0050_CanEditAlertsId = "OG_0300_ETO_0050_CanEditAlerts";
        internal const string OG_0300_ETO_0050_CanEditAlertsName = "Edit Alerts from Engineering Studio";
        internal const string OG_0300_ETO_0050_CanEditAlertsDescription = "Operation to Edit Alerts from Engineering Studio.";

        public const string OG_0300_ETO_0060_CanRemoveAlertsId = "OG_0300_ETO_0060_CanRemoveAlerts";
        internal const string OG_0300_ETO_0060_CanRemoveAlertsName = "Remove Alerts from Engineering Studio";
        internal const string OG_0300_ETO_0060_CanRemoveAlertsDescription = "Operation to Remove Alerts from Engineering Studio.";

        /// <summary>
        /// Checking alerts (0070) is separate from editing them (0050), so the Id for one does not
        /// carry the other.
        /// </summary>
        public const string OG_0300_ETO_0070_CanCheckAlertsId = "OG_0300_ETO_0070_CanCheckAlerts";
        internal const string OG_0300_ETO_0070_CanCheckAlertsName = "Check Alerts from Engineering Studio";
        internal const string OG_0300_ETO_0070_CanCheckAlertsDescription = "Operation to Check Alerts from Engineering Studio.";

        /// <summary>
        /// CRUD in the suffix matches "creating, editing, or deleting" in the Name. A single Id
        /// covers all three actions on global views, unlike alerts, which have separate add, edit
        /// and remove Ids.
        /// </summary>
        public const string OG_0300_ETO_0080_CanCRUDGlobalViewId = "OG_0300_ETO_0080_CanCRUDGlobalView";
        internal const string OG_0300_ETO_0080_CanCRUDGlobalViewName = "Allow creating, editing, or deleting global alert views";
        internal const string OG_0300_ETO_0080_CanCRUDGlobalViewDescription = "Operation to Add, edit or delete global views of Alerts from Engineering Studio.";

        public const string OG_0300_ETO_0090_CanCRUDAlertsReportId = "OG_0300_ETO_0090_CanCRUDAlertsReport";
        internal const string OG_0300_ETO_0090_CanCRUDAlertsReportName = "Allow creating, editing, or deleting alert reports";
        internal const string OG_0300_ETO_0090_CanCRUDAlertsReportDescription = "Operation to Add, edit or delete report templates of Alerts from Engineering Studio.";

        /// <summary>
        /// Generating a report from existing templates (0100) has its own Id, apart from creating,
        /// editing or deleting those templates (0090).
        /// </summary>
        public const string OG_0300_ETO_0100_CanGenerateAlertReportId = "OG_0300_ETO_0100_CanGenerateAlertReport";
        internal const string OG_0300_ETO_0100_CanGenerateAlertReportName = "Allow generating alert reports by using existing templates";
        internal const string OG_0300_ETO_0100_CanGenerateAlertReportDescription = "Operation to generate alert reports from existing templates.";

        #endregion Risks And Alerts Operations

        #region V&V Operations

        /// <summary>
        /// This group has 26 operations numbered in fives from 0010 to 0145, with 0105 and 0110
        /// unused. Its Ids pair verification with validation throughout.
        /// </summary>
        public const string OG_0400_VVOperationsId = "OG_0400_VVOperations";
        internal const string OG_0400_VVOperationsName = "V&V Operations";
        internal const string OG_0400_VVOperationsDescription = "This group contains the execution operations to control the V&V security permissions.";

        /// <summary>
        /// Operations 0010 to 0065 form Open/Manage pairs for each template level (System, Block,
        /// Action) and each kind (Verification, Validation), with the Open Id one step lower. For
        /// example, 0010 opens and 0015 manages System Verification templates, and 0020/0025 do the
        /// same for System Validation.
        /// </summary>
        public const string OG_0400_ETO_0010_OpenSystemVerificationTemplatesId = "OG_0400_ETO_0010_OpenSystemVerificationTemplates";
        internal const string OG_0400_ETO_0010_OpenSystemVerificationTemplatesName = "Open System Verification templates";
        internal const string OG_0400_ETO_0010_OpenSystemVerificationTemplatesDescription = "Operation to Open System Verification templates.";

        public const string OG_0400_ETO_0015_ManageSystemVerificationTemplatesId = "OG_0400_ETO_0015_ManageSystemVerificationTemplates";
        internal const string OG_0400_ETO_0015_ManageSystemVerificationTemplatesName = "Manage System Verification templates";
        internal const string OG_0400_ETO_0015_ManageSystemVerificationTemplatesDescription = "Operation to Manage System Verification templates.";

        public const string OG_0400_ETO_0020_OpenSystemValidationTemplatesId = "OG_0400_ETO_0020_OpenSystemValidationTemplates";
        internal const string OG_0400_ETO_0020_OpenSystemValidationTemplatesName = "Open System Validation templates";
        internal const string OG_0400_ETO_0020_OpenSystemValidationTemplatesDescription = "Operation to Open System Validation templates.";

        public const string OG_0400_ETO_0025_ManageSystemValidationTemplatesId = "OG_0400_ETO_0025_ManageSystemValidationTemplates";
        internal const string OG_0400_ETO_0025_ManageSystemValidationTemplatesName = "Manage System Validation templates";
        internal const string OG_0400_ETO_0025_ManageSystemValidationTemplatesDescription = "Operation to Manage System Validation templates.";

        /// <summary>
        /// Block-level pairs: 0030/0035 for verification and 0040/0045 for validation templates.
        /// </summary>
        public const string OG_0400_ETO_0030_OpenBlockVerificationTemplatesId = "OG_0400_ETO_0030_OpenBlockVerificationTemplates";
        internal const string OG_0400_ETO_0030_OpenBlockVerificationTemplatesName = "Open Block Verification templates";
        internal const string OG_0400_ETO_0030_OpenBlockVerificationTemplatesDescription = "Operation to Open Block Verification templates.";

        public const string OG_0400_ETO_0035_ManageBlockVerificationTemplatesId = "OG_0400_ETO_0035_ManageBlockVerificationTemplates";
        internal const string OG_0400_ETO_0035_ManageBlockVerificationTemplatesName = "Manage Block Verification templates";
        internal const string OG_0400_ETO_0035_ManageBlockVerificationTemplatesDescription = "Operation to Manage Block Verification templates.";

        public const string OG_0400_ETO_0040_OpenBlockValidationTemplatesId = "OG_0400_ETO_0040_OpenBlockValidationTemplates";
        internal const string OG_0400_ETO_0040_OpenBlockValidationTemplatesName = "Open Block Validation templates";
        internal const string OG_0400_ETO_0040_OpenBlockValidationTemplatesDescription = "Operation to Open Block Validation templates.";

        public const string OG_0400_ETO_0045_ManageBlockValidationTemplatesId = "OG_0400_ETO_0045_ManageBlockValidationTemplates";
        internal const string OG_0400_ETO_0045_ManageBlockValidationTemplatesName = "Manage Block Validation templates";
        internal const string OG_0400_ETO_0045_ManageBlockValidationTemplatesDescription = "Operation to Manage Block Validation templates.";

        /// <summary>
        /// For the Action level, the suffix puts Action first (OpenActionVerificationTemplates)
        /// while the Name puts it after the kind ("Open Verification Action templates"). The Id and
        /// display text need not share word order.
        /// </summary>
        public const string OG_0400_ETO_0050_OpenActionVerificationTemplatesId = "OG_0400_ETO_0050_OpenActionVerificationTemplates";
        internal const string OG_0400_ETO_0050_OpenActionVerificationTemplatesName = "Open Verification Action templates";
        internal const string OG_0400_ETO_0050_OpenActionVerificationTemplatesDescription = "Operation to Open Verification Action templates.";

        public const string OG_0400_ETO_0055_ManageActionVerificationTemplatesId = "OG_0400_ETO_0055_ManageActionVerificationTemplates";
        internal const string OG_0400_ETO_0055_ManageActionVerificationTemplatesName = "Manage Verification Action templates";
        internal const string OG_0400_ETO_0055_ManageActionVerificationTemplatesDescription = "Operation to Manage Verification Action templates.";

        public const string OG_0400_ETO_0060_OpenActionValidationTemplatesId = "OG_0400_ETO_0060_OpenActionValidationTemplates";
        internal const string OG_0400_ETO_0060_OpenActionValidationTemplatesName = "Open Validation Action templates";
        internal const string OG_0400_ETO_0060_OpenActionValidationTemplatesDescription = "Operation to Open Validation Action templates.";

        public const string OG_0400_ETO_0065_ManageActionValidationTemplatesId = "OG_0400_ETO_0065_ManageActionValidationTemplates";
        internal const string OG_0400_ETO_0065_ManageActionValidationTemplatesName = "Manage Validation Action templates";
        internal const string OG_0400_ETO_0065_ManageActionValidationTemplatesDescription = "Operation to Manage Validation Action templates.";

        /// <summary>
        /// 0070 to 0085 repeat the Open/Manage pairing for the actions themselves rather than their
        /// templates: 0070/0075 for verification actions and 0080/0085 for validation actions.
        /// </summary>
        public const string OG_0400_ETO_0070_OpenActionVerificationId = "OG_0400_ETO_0070_OpenActionVerification";
        internal const string OG_0400_ETO_0070_OpenActionVerificationName = "Open Verification Actions";
        internal const string OG_0400_ETO_0070_OpenActionVerificationDescription = "Operation to Open Verification Actions.";

        public const string OG_0400_ETO_0075_ManageActionVerificationId = "OG_0400_ETO_0075_ManageActionVerification";
        internal const string OG_0400_ETO_0075_ManageActionVerificationName = "Manage Verification Actions";
        internal const string OG_0400_ETO_0075_ManageActionVerificationDescription = "Operation to Manage Verification Actions.";

        public const string OG_0400_ETO_0080_OpenActionValidationId = "OG_0400_ETO_0080_OpenActionValidation";
        internal const string OG_0400_ETO_0080_OpenActionValidationName = "Open Validation Actions";
        internal const string OG_0400_ETO_0080_OpenActionValidationDescription = "Operation to Open Validation Actions.";

        public const string OG_0400_ETO_0085_ManageActionValidationId = "OG_0400_ETO_0085_ManageActionValidation";
        internal const string OG_0400_ETO_0085_ManageActionValidationName = "Manage Validation Actions";
        internal const string OG_0400_ETO_0085_ManageActionValidationDescription = "Operation to Manage Validation Actions.";

        /// <summary>
        /// From 0090 on, each capability has a verification Id followed by a validation Id:
        /// evaluation 0090/0095, document reporting 0100/0115, RTVM 0120/0125, form generation
        /// 0130/0135 and form import 0140/0145.
        /// </summary>
        public const string OG_0400_ETO_0090_EvaluateVerificationAccessId = "OG_0400_ETO_0090_EvaluateVerificationAccess";
        internal const string OG_0400_ETO_0090_EvaluateVerificationAccessName = "Evaluate Verification Access";
        internal const string OG_0400_ETO_0090_EvaluateVerificationAccessDescription = "Operation to Evaluate Verification Access.";

        public const string OG_0400_ETO_0095_EvaluationValidationAccessId = "OG_0400_ETO_0095_EvaluationValidationAccess";
        internal const string OG_0400_ETO_0095_EvaluationValidationAccessName = "Evaluate Validation Access";
        internal const string OG_0400_ETO_0095_EvaluationValidationAccessDescription = "Operation to Evaluate Validation Access.";

        public const string OG_0400_ETO_0100_ReportDocumentVerificationAccessId = "OG_0400_ETO_0100_ReportDocumentVerificationAccess";
        internal const string OG_0400_ETO_0100_ReportDocumentVerificationAccessName = "Verification Reporting Access";
        internal const string OG_0400_ETO_0100_ReportDocumentVerificationAccessDescription = "Operation to Verification Reporting Access.";

        /// <summary>
        /// The step from 0100 to 0115 leaves 0105 and 0110 unused. This is the only gap in the
        /// group.
        /// </summary>
        public const string OG_0400_ETO_0115_ReportDocumentValidationAccessId = "OG_0400_ETO_0115_ReportDocumentValidationAccess";
        internal const string OG_0400_ETO_0115_ReportDocumentValidationAccessName = "Validation Reporting Access";
        internal const string OG_0400_ETO_0115_ReportDocumentValidationAccessDescription = "Operation to Validation Reporting Access.";

        /// <summary>
        /// The Name shows RTVM, while the Id suffix uses ReportMatrix for the same operation; only
        /// the suffix is part of the Id value.
        /// </summary>
        public const string OG_0400_ETO_0120_ReportMatrixVerificationAccessId = "OG_0400_ETO_0120_ReportMatrixVerificationAccess";
        internal const string OG_0400_ETO_0120_ReportMatrixVerificationAccessName = "Verification RTVM Access";
        internal const string OG_0400_ETO_0120_ReportMatrixVerificationAccessDescription = "Operation to Verification RTVM Access.";

        public const string OG_0400_ETO_0125_ReportMatrixValidationAccessId = "OG_0400_ETO_0125_ReportMatrixValidationAccess";
        internal const string OG_0400_ETO_0125_ReportMatrixValidationAccessName = "Validation RTVM Access";
        internal const string OG_0400_ETO_0125_ReportMatrixValidationAccessDescription = "Operation to Validation RTVM Access.";

        public const string OG_0400_ETO_0130_FormGenerationVerificationAccessId = "OG_0400_ETO_0130_FormGenerationVerificationAccess";
        internal const string OG_0400_ETO_0130_FormGenerationVerificationAccessName = "Verification Form Generation Access";
        internal const string OG_0400_ETO_0130_FormGenerationVerificationAccessDescription = "Operation to Verification Form Generation Access.";

        public const string OG_0400_ETO_0135_FormGenerationValidationAccessId = "OG_0400_ETO_0135_FormGenerationValidationAccess";
        internal const string OG_0400_ETO_0135_FormGenerationValidationAccessName = "Validation Form Generation Access";
        internal const string OG_0400_ETO_0135_FormGenerationValidationAccessDescription = "Operation to Validation Form Generation Access.";

        public const string OG_0400_ETO_0140_FormImportingVerificationAccessId = "OG_0400_ETO_0140_FormImportingVerificationAccess";
        internal const string OG_0400_ETO_0140_FormImportingVerificationAccessName = "Verification Form Import Access";
        internal const string OG_0400_ETO_0140_FormImportingVerificationAccessDescription = "Operation to Verification Form Import Access.";

        public const string OG_0400_ETO_0145_FormImportingValidationAccessId = "OG_0400_ETO_0145_FormImportingValidationAccess";
        internal const string OG_0400_ETO_0145_FormImportingValidationAccessName = "Validation Form Import Access";
        internal const string OG_0400_ETO_0145_FormImportingValidationAccessDescription = "Operation to Validation Form Import Access.";

        #endregion V&V Operations

        #region Traceability Management Operations

        /// <summary>
        /// This group has 17 operations numbered in fives from 0010 to 0090 with no gaps. Project
        /// operations come first, then module operations, then trace operations.
        /// </summary>
        public const string OG_0500_TraceabilityManagementOperationsId = "OG_0500_TraceabilityManagementOperations";
        internal const string OG_0500_TraceabilityManagementOperationsName = "Traceability Management Operations";
        internal const string OG_0500_TraceabilityManagementOperationsDescription = "This group contains the execution operations to control the Traceability security permissions.";

        /// <summary>
        /// Opening a traceability project (0010) and managing projects (0015) are separate Ids.
        /// Modules follow the same split at 0025 and 0030.
        /// </summary>
        public const string OG_0500_ETO_0010_OpenTraceabilityProjectId = "OG_0500_ETO_0010_OpenTraceabilityProject";
        internal const string OG_0500_ETO_0010_OpenTraceabilityProjectName = "Open traceability project";
        internal const string OG_0500_ETO_0010_OpenTraceabilityProjectDescription = "Operation to open a traceability project.";

        public const string OG_0500_ETO_0015_ManageTraceabilityProjectsId = "OG_0500_ETO_0015_ManageTraceabilityProjects";
        internal const string OG_0500_ETO_0015_ManageTraceabilityProjectsName = "Manage traceability projects";
        internal const string OG_0500_ETO_0015_ManageTraceabilityProjectsDescription = "Operation to manage traceability projects.";

        /// <summary>
        /// One Id covers both loading and unloading a module. The slash appears only in the Name
        /// and Description, since Ids here use only letters, digits and underscores.
        /// </summary>
        public const string OG_0500_ETO_0020_LoadUnloadTraceabilityModuleId = "OG_0500_ETO_0020_LoadUnloadTraceabilityModule";
        internal const string OG_0500_ETO_0020_LoadUnloadTraceabilityModuleName = "Load/Unload traceability module";
        internal const string OG_0500_ETO_0020_LoadUnloadTraceabilityModuleDescription = "Operation to load/unload traceability modules.";

        public const string OG_0500_ETO_0025_OpenTraceabilityModuleId = "OG_0500_ETO_0025_OpenTraceabilityModule";
        internal const string OG_0500_ETO_0025_OpenTraceabilityModuleName = "Open traceability module";
        internal const string OG_0500_ETO_0025_OpenTraceabilityModuleDescription = "Operation to open a traceability module.";

        public const string OG_0500_ETO_0030_ManageTraceabilityModulesId = "OG_0500_ETO_0030_ManageTraceabilityModules";
        internal const string OG_0500_ETO_0030_ManageTraceabilityModulesName = "Manage traceability modules";
        internal const string OG_0500_ETO_0030_ManageTraceabilityModulesDescription = "Operation to manage traeability modules.";

        public const string OG_0500_ETO_0035_ShowModuleMapPanelId = "OG_0500_ETO_0035_ShowModuleMapPanel";
        internal const string OG_0500_ETO_0035_ShowModuleMapPanelName = "Show module map panel";
        internal const string OG_0500_ETO_0035_ShowModuleMapPanelDescription = "Operation to show module map panel.";

        /// <summary>
        /// The Name here is "Generate Report" with a capital R, while the RQA group's 0010 uses
        /// "Generate report". The Names differ only by case, and the Ids differ by group and
        /// number.
        /// </summary>
        public const string OG_0500_ETO_0040_GenerateReportId = "OG_0500_ETO_0040_GenerateReport";
        internal const string OG_0500_ETO_0040_GenerateReportName = "Generate Report";
        internal const string OG_0500_ETO_0040_GenerateReportDescription = "Operation to generate report";


        public const string OG_0500_ETO_0045_ManageTracesId = "OG_0500_ETO_0045_ManageTraces";
        internal const string OG_0500_ETO_0045_ManageTracesName = "Manage traces";
        internal const string OG_0500_ETO_0045_ManageTracesDescription = "Operation to manage traces.";

        public const string OG_0500_ETO_0050_ShowTraceDetailsId = "OG_0500_ETO_0050_ShowTraceDetails";
        internal const string OG_0500_ETO_0050_ShowTraceDetailsName = "Show trace details";
        internal const string OG_0500_ETO_0050_ShowTraceDetailsDescription = "Operation to show trace details.";

        /// <summary>
        /// Impact analysis (0055) and universal impact analysis (0070) are two separate Ids.
        /// Neither implies the other through anything in this class.
        /// </summary>
        public const string OG_0500_ETO_0055_ShowImpactAnalysisId = "OG_0500_ETO_0055_ShowImpactAnalysis";
        internal const string OG_0500_ETO_0055_ShowImpactAnalysisName = "Show impact analysis";
        internal const string OG_0500_ETO_0055_ShowImpactAnalysisDescription = "Operation to show impact analysis.";

        public const string OG_0500_ETO_0060_ChangeTraceStateId = "OG_0500_ETO_0060_ChangeTraceState";
        internal const string OG_0500_ETO_0060_ChangeTraceStateName = "Change trace state";
        internal const string OG_0500_ETO_0060_ChangeTraceStateDescription = "Operation to changes traces to consistent state.";

        public const string OG_0500_ETO_0065_ShowTraceabilityMatrixId = "OG_0500_ETO_0065_ShowTraceabilityMatrix";
        internal const string OG_0500_ETO_0065_ShowTraceabilityMatrixName = "Show Traceability Matrix";
        internal const string OG_0500_ETO_0065_ShowTraceabilityMatrixDescription = "Operation to show Traceability Matrix";

        public const string OG_0500_ETO_0070_ShowUniversalImpactAnalysisId = "OG_0500_ETO_0070_ShowUniversalImpactAnalysis";
        internal const string OG_0500_ETO_0070_ShowUniversalImpactAnalysisName = "Show universal impact analysis";
        internal const string OG_0500_ETO_0070_ShowUniversalImpactAnalysisDescription = "Operation to show the universal impact analysis.";

        /// <summary>
        /// Saving traces (0075) and synchronising them (0080) have separate Ids. The 0080 suffix is
        /// spelled exactly as in its value, and other code must use the same spelling to match.
        /// </summary>
        public const string OG_0500_ETO_0075_SaveTracesId = "OG_0500_ETO_0075_SaveTraces";
        internal const string OG_0500_ETO_0075_SaveTracesName = "Save Traces";
        internal const string OG_0500_ETO_0075_SaveTracesDescription = "Operation to save Traces.";

        public const string OG_0500_ETO_0080_SyncronizeTracesId = "OG_0500_ETO_0080_SyncronizeTraces";
        internal const string OG_0500_ETO_0080_SyncronizeTracesName = "Syncronize Traces";
        internal const string OG_0500_ETO_0080_SyncronizeTracesDescription = "Operation to syncronize Traces.";

        /// <summary>
        /// Module-level security (0085) and project-level security (0090) are distinct Ids,
        /// adjacent in number.
        /// </summary>
        public const string OG_0500_ETO_0085_ManageSecurityTraceabilityModuleId = "OG_0500_ETO_0085_ManageSecurityTraceabilityModule";
        internal const string OG_0500_ETO_0085_ManageSecurityTraceabilityModuleName = "Manage Traceability Module Security";
        internal const string OG_0500_ETO_0085_ManageSecurityTraceabilityModuleDescription = "Operation to Manage the Security of the Traceability Module.";

        public const string OG_0500_ETO_0090_ManageSecurityTraceabilityProjectId = "OG_0500_ETO_0090_ManageSecurityTraceabilityProject";
        internal const string OG_0500_ETO_0090_ManageSecurityTraceabilityProjectName = "Manage Traceability Project Security";
        internal const string OG_0500_ETO_0090_ManageSecurityTraceabilityProjectDescription = "Operation to Manage the Security of the Traceability Project.";

        #endregion Traceability Management Operations

        #region Content Manager Operations

        /// <summary>
        /// This group has 12 operations numbered in fives from 0010 to 0065 with no gaps.
        /// </summary>
        public const string OG_0600_ContentManagerOperationsId = "OG_0600_ContentManagerOperations";
        internal const string OG_0600_ContentManagerOperationsName = "Content Manager Operations";
        internal const string OG_0600_ContentManagerOperationsDescription = "This group contains the execution operations to control the Content Manager security permissions.";

        public const string OG_0600_ETO_0010_ManageViewsId = "OG_0600_ETO_0010_ManageViews";
        internal const string OG_0600_ETO_0010_ManageViewsName = "Manage views";
        internal const string OG_0600_ETO_0010_ManageViewsDescription = "Operation to manage CRUD functions on views.";

        /// <summary>
        /// Save (0015) and Save as (0020) are separate Ids. Per their Descriptions, one saves
        /// settings and content, and the other saves content and configuration specifically.
        /// </summary>
        public const string OG_0600_ETO_0015_SaveContentManagerId = "OG_0600_ETO_0015_SaveContentManager";
        internal const string OG_0600_ETO_0015_SaveContentManagerName = "Save content manager";
        internal const string OG_0600_ETO_0015_SaveContentManagerDescription = "Operation to save settings and content.";

        public const string OG_0600_ETO_0020_SaveAsContentManagerId = "OG_0600_ETO_0020_SaveAsContentManager";
        internal const string OG_0600_ETO_0020_SaveAsContentManagerName = "Save as content manager";
        internal const string OG_0600_ETO_0020_SaveAsContentManagerDescription = "Operation to save content and configuration specifically.";

        /// <summary>
        /// The zone letters appear only in Descriptions: 0025 and 0040 both refer to Zone B, and
        /// 0045 to Zone C. No Id or Name carries them.
        /// </summary>
        public const string OG_0600_ETO_0025_ModifyGridVisualizationId = "OG_0600_ETO_0025_ModifyGridVisualization";
        internal const string OG_0600_ETO_0025_ModifyGridVisualizationName = "Modify grid visualization";
        internal const string OG_0600_ETO_0025_ModifyGridVisualizationDescription = "Operation to modify the grid display mode (Zone B).";

        public const string OG_0600_ETO_0030_ModifyAttributesValueId = "OG_0600_ETO_0030_ModifyAttributesValue";
        internal const string OG_0600_ETO_0030_ModifyAttributesValueName = "Modify attributes value";
        internal const string OG_0600_ETO_0030_ModifyAttributesValueDescription = "Operation to modify attribute / property values.";

        public const string OG_0600_ETO_0035_ShowMenuBarId = "OG_0600_ETO_0035_ShowMenuBar";
        internal const string OG_0600_ETO_0035_ShowMenuBarName = "Show menu bar";
        internal const string OG_0600_ETO_0035_ShowMenuBarDescription = "Operation to display the menu bar.";

        public const string OG_0600_ETO_0040_ShowDocumentPaneId = "OG_0600_ETO_0040_ShowDocumentPane";
        internal const string OG_0600_ETO_0040_ShowDocumentPaneName = "Show document pane";
        internal const string OG_0600_ETO_0040_ShowDocumentPaneDescription = "Operation to show the documentary area (Zone B).";

        public const string OG_0600_ETO_0045_ShowContentPaneId = "OG_0600_ETO_0045_ShowContentPane";
        internal const string OG_0600_ETO_0045_ShowContentPaneName = "Show content pane";
        internal const string OG_0600_ETO_0045_ShowContentPaneDescription = "Operation to display the content zone (Zone C).";

        /// <summary>
        /// This content-manager Id and OG_1100_ETO_0015_ManageInteroperability share the suffix
        /// ManageInteroperability. Their group prefixes and numbers make them different strings.
        /// </summary>
        public const string OG_0600_ETO_0050_ManageInteroperabilityId = "OG_0600_ETO_0050_ManageInteroperability";
        internal const string OG_0600_ETO_0050_ManageInteroperabilityName = "Manage interoperability";
        internal const string OG_0600_ETO_0050_ManageInteroperabilityDescription = "Operation to manage interoperability (CRUD).";

        public const string OG_0600_ETO_0055_ManageRowPropertiesId = "OG_0600_ETO_0055_ManageRowProperties";
        internal const string OG_0600_ETO_0055_ManageRowPropertiesName = "Manage row properties";
        internal const string OG_0600_ETO_0055_ManageRowPropertiesDescription = "Operation to manage the properties of a row.";

        public const string OG_0600_ETO_0060_ManageColumnsAndAttributesId = "OG_0600_ETO_0060_ManageColumnsAndAttributes";
        internal const string OG_0600_ETO_0060_ManageColumnsAndAttributesName = "Manage columns and attributes";
        internal const string OG_0600_ETO_0060_ManageColumnsAndAttributesDescription = "Operation to manage CRUD functions on columns and on attributes / properties.";

        /// <summary>
        /// Per its Description, this operation applies only while a PDF connection is open. That
        /// condition is text here and is not enforced by this class.
        /// </summary>
        public const string OG_0600_ETO_0065_EditDocumentInPDFViewerId = "OG_0600_ETO_0065_EditDocumentInPDFViewer";
        internal const string OG_0600_ETO_0065_EditDocumentInPDFViewerName = "Edit document in PDF Viewer";
        internal const string OG_0600_ETO_0065_EditDocumentInPDFViewerDescription = "Operation to edit document in PDF viewer when a PDF connection is open.";

        #endregion Content Manager Operations

        #region Engineering Studio

        /// <summary>
        /// This group's operations span this region and the five regions after it (Requirements
        /// management, Access Levels, Change Management, Repository, Changes In Source). None of
        /// those regions declares a group Id of its own; every Id in them starts with OG_0700_,
        /// which places them in this group. There are 24 operations, numbered from 0015 to 0090.
        /// </summary>
        public const string OG_0700_EngineeringStudioOperationsId = "OG_0700_EngineeringStudioOperations";
        internal const string OG_0700_EngineeringStudioOperationsName = "Engineering Studio Operations";
        internal const string OG_0700_EngineeringStudioOperationsDescription = "This group contains the execution operations to control the Engineering Studio security permissions.";

        /// <summary>
        /// Numbering in this group starts at 0015 rather than 0010.
        /// </summary>
        public const string OG_0700_ETO_0015_ManageRolesAndUsersId = "OG_0700_ETO_0015_ManageRolesAndUsers";
        internal const string OG_0700_ETO_0015_ManageRolesAndUsersName = "Manage roles and users";
        internal const string OG_0700_ETO_0015_ManageRolesAndUsersDescription = "Operation to manage roles and users.";

        public const string OG_0700_ETO_0020_ManageSecurityId = "OG_0700_ETO_0020_ManageSecurity";
        internal const string OG_0700_ETO_0020_ManageSecurityName = "Manage security";
        internal const string OG_0700_ETO_0020_ManageSecurityDescription = "Operation to manage security.";

        public const string OG_0700_ETO_0025_ManageTraceabilityId = "OG_0700_ETO_0025_ManageTraceability";
        internal const string OG_0700_ETO_0025_ManageTraceabilityName = "Manage traceability";
        internal const string OG_0700_ETO_0025_ManageTraceabilityDescription = "Operation to manage traceability.";

        public const string OG_0700_ETO_0030_ManageReportTemplateId = "OG_0700_ETO_0030_ManageReportTemplate";
        internal const string OG_0700_ETO_0030_ManageReportTemplateName = "Manage report template";
        internal const string OG_0700_ETO_0030_ManageReportTemplateDescription = "Operation to manage report template.";

        public const string OG_0700_ETO_0035_OpenConnectionId = "OG_0700_ETO_0035_OpenConnection";
        internal const string OG_0700_ETO_0035_OpenConnectionName = "Open connection";
        internal const string OG_0700_ETO_0035_OpenConnectionDescription = "Operation to open connection.";

        public const string OG_0700_ETO_0040_ManageConnectionId = "OG_0700_ETO_0040_ManageConnection";
        internal const string OG_0700_ETO_0040_ManageConnectionName = "Manage connection";
        internal const string OG_0700_ETO_0040_ManageConnectionDescription = "Operation to manage connection.";

        public const string OG_0700_ETO_0045_ManageModuleConfiguratorLoaderId = "OG_0700_ETO_0045_ManageModuleConfiguratorLoader";
        internal const string OG_0700_ETO_0045_ManageModuleConfiguratorLoaderName = "Manage module configurator loader";
        internal const string OG_0700_ETO_0045_ManageModuleConfiguratorLoaderDescription = "Operation to manage module configurator loader.";

        /// <summary>
        /// 0046 breaks the step of five. Numbers in this group also include 0061, 0062, 0067, 0071,
        /// 0072, 0079, 0083 and 0084, so the only pattern an Id keeps is a unique four-digit number
        /// within its group.
        /// </summary>
        public const string OG_0700_ETO_0046_CanManageTrustedUrlsId = "OG_0700_ETO_0046_CanManageTrustedUrls";
        internal const string OG_0700_ETO_0046_CanManageTrustedUrlsName = "Manage Trusted Urls";
        internal const string OG_0700_ETO_0046_CanManageTrustedUrlsDescription = "Operation to add and remove trusted URL connections";
        #endregion Engineering Studio

        #region Requirements management

        /// <summary>
        /// #region lines only fold source in an editor and have no effect on the compiled
        /// constants. This Id continues OG_0700 numbering at 0050, directly after 0046.
        /// </summary>
        public const string OG_0700_ETO_0050_CanAddRequirementEngineeringId = "OG_0700_ETO_0050_CanAddRequirementEngineering";
        internal const string OG_0700_ETO_0050_CanAddRequirementEngineeringName = "Add requirement from Engineering Studio";
        internal const string OG_0700_ETO_0050_CanAddRequirementEngineeringDescription = "Operation to Add requirement from Engineering Studio";

        public const string OG_0700_ETO_0055_CanEditRequirementEngineeringId = "OG_0700_ETO_0055_CanEditRequirementEngineering";
        internal const string OG_0700_ETO_0055_CanEditRequirementEngineeringName = "Edit requirement from Engineering Studio";
        internal const string OG_0700_ETO_0055_CanEditRequirementEngineeringDescription = "Operation to Edit requirement from Engineering Studio";

        public const string OG_0700_ETO_0060_CanRemoveRequirementEngineeringId = "OG_0700_ETO_0060_CanRemoveRequirementEngineering";
        internal const string OG_0700_ETO_0060_CanRemoveRequirementEngineeringName = "Remove requirement from Engineering";
        internal const string OG_0700_ETO_0060_CanRemoveRequirementEngineeringDescription = "Operation to Remove requirement from Engineering Studio";

        /// <summary>
        /// Showing module configuration (0061) and managing it (0062) are separate Ids. Neither is
        /// linked to OG_0100_ETO_0100_ManageModuleConfigurationLoader.
        /// </summary>
        public const string OG_0700_ETO_0061_CanShowModulesConfigurationId = "OG_0700_ETO_0061_CanShowModulesConfiguration";
        internal const string OG_0700_ETO_0061_CanShowModulesConfigurationName = "Show Modules Configuration";
        internal const string OG_0700_ETO_0061_CanShowModulesConfigurationDescription = "Operation to Show Modules Configuration";

        public const string OG_0700_ETO_0062_CanManageModuleConfigurationId = "OG_0700_ETO_0062_CanManageModuleConfiguration";
        internal const string OG_0700_ETO_0062_CanManageModuleConfigurationName = "Manage Module Configuration";
        internal const string OG_0700_ETO_0062_CanManageModuleConfigurationDescription = "Operation to Manage Module Configuration";

        public const string OG_0700_ETO_0065_CanManageFormalizationId = "OG_0700_ETO_0065_CanManageFormalization";
        internal const string OG_0700_ETO_0065_CanManageFormalizationName = "Manage Formalization";
        internal const string OG_0700_ETO_0065_CanManageFormalizationDescription = "Operation to Manage Formalization";

        #endregion Requirements management

        #region Access Levels

        /// <summary>
        /// This is the only operation in the Access Levels region. Its number, 0067, falls between
        /// 0065 above and 0071 below.
        /// </summary>
        public const string OG_0700_ETO_0067_CanManageRolesInAccessLevelId = "OG_0700_ETO_0067_CanManageRolesInAccessLevel";
        internal const string OG_0700_ETO_0067_CanManageRolesInAccessLevelName = "Manage Roles In Access Level";
        internal const string OG_0700_ETO_0067_CanManageRolesInAccessLevelDescription = "Operation to Manage Roles In Access Level";

        #endregion Access Levels

        #region Change Management

        /// <summary>
        /// Per the Names, 0071 switches change management on or off as a whole, while 0072 manages
        /// its admin roles. They are two separate Ids.
        /// </summary>
        public const string OG_0700_ETO_0071_CanManageUseChangeRequestId = "OG_0700_ETO_0071_CanManageUseChangeRequest";
        internal const string OG_0700_ETO_0071_CanManageUseChangeRequestName = "Enable/Disable Change Management";
        internal const string OG_0700_ETO_0071_CanManageUseChangeRequestDescription = "Operation to Enable/Disable Change Management";

        public const string OG_0700_ETO_0072_CanManageRolesInChangeRequestId = "OG_0700_ETO_0072_CanManageRolesInChangeRequest";
        internal const string OG_0700_ETO_0072_CanManageRolesInChangeRequestName = "Manage Admin roles of the Change Management";
        internal const string OG_0700_ETO_0072_CanManageRolesInChangeRequestDescription = "Operation to Manage Admin roles of the Change Management";

        /// <summary>
        /// This Id sits in the Change Management region although its suffix concerns the visual
        /// workproduct Id. Regions do not affect group membership, which comes only from the
        /// OG_0700 prefix.
        /// </summary>
        public const string OG_0700_ETO_0075_CanManageVisualWorkproductIDId = "OG_0700_ETO_0075_CanManageVisualWorkproductID";
        internal const string OG_0700_ETO_0075_CanManageVisualWorkproductIDName = "Manage Visual Workproduct ID";
        internal const string OG_0700_ETO_0075_CanManageVisualWorkproductIDDescription = "Operation to Manage Visual Workproduct ID";

        /// <summary>
        /// Pending change requests (0079), their history (0080) and approving or rejecting
        /// individual changes (0083) each have their own Id.
        /// </summary>
        public const string OG_0700_ETO_0079_CanManagePendingChangeRequestsId = "OG_0700_ETO_0079_CanManagePendingChangeRequests";
        internal const string OG_0700_ETO_0079_CanManagePendingChangeRequestsName = "Manage Pending Change Requests";
        internal const string OG_0700_ETO_0079_CanManagePendingChangeRequestsDescription = "Operation to Manage Pending Change Requests";

        public const string OG_0700_ETO_0080_CanShowChangeRequestsHistoryId = "OG_0700_ETO_0080_CanShowChangeRequestsHistory";
        internal const string OG_0700_ETO_0080_CanShowChangeRequestsHistoryName = "Show Change Requests History";
        internal const string OG_0700_ETO_0080_CanShowChangeRequestsHistoryDescription = "Operation to Show Change Requests History";

        public const string OG_0700_ETO_0083_CanManageResolutionId = "OG_0700_ETO_0083_CanManageResolution";
        internal const string OG_0700_ETO_0083_CanManageResolutionName = "Approve/Reject individual changes";
        internal const string OG_0700_ETO_0083_CanManageResolutionDescription = "Operation to Approve/Reject individual changes";
        #endregion Change Management

        #region Repository

        /// <summary>
        /// Per its Description, this access-level operation applies to modules regardless of the
        /// user. It is separate from CanManageRolesInAccessLevel (0067).
        /// </summary>
        public const string OG_0700_ETO_0084_CanManageExclusiveAccessLevelId = "OG_0700_ETO_0084_CanManageExclusiveAccessLevel";
        internal const string OG_0700_ETO_0084_CanManageExclusiveAccessLevelName = "Manage Exclusive Access Level";
        internal const string OG_0700_ETO_0084_CanManageExclusiveAccessLevelDescription = "Operation to Manage Exclusive Access Level for modules regardless of the user";

        /// <summary>
        /// Deleting repository content (0085) is the only delete-specific Id in the Repository
        /// region.
        /// </summary>
        public const string OG_0700_ETO_0085_CanDeleteContentInRepositoryId = "OG_0700_ETO_0085_CanDeleteContentInRepository";
        internal const string OG_0700_ETO_0085_CanDeleteContentInRepositoryName = "Delete content in Repository";
        internal const string OG_0700_ETO_0085_CanDeleteContentInRepositoryDescription = "Operation to Delete content in Repository";

        #endregion Repository

        #region Changes In Source

        /// <summary>
        /// CIS appears in the suffix as CanManageCIS and is spelled out only in the Name and
        /// Description.
        /// </summary>
        public const string OG_0700_ETO_0090_CanManageCISId = "OG_0700_ETO_0090_CanManageCIS";
        internal const string OG_0700_ETO_0090_CanManageCISName = "Manage Changes In Source (CIS)";
        internal const string OG_0700_ETO_0090_CanManageCISDescription = "Operation to Manage Changes In Source (CIS)";

        #endregion Changes

        #region Universal Report System Operations

        /// <summary>
        /// This group has nine operations numbered in fives from 0010 to 0050. The suffixes for
        /// 0010 to 0035 end in Operation, and those for 0040 to 0050 do not; the values follow the
        /// names exactly either way.
        /// </summary>
        public const string OG_0800_UniversalReportSystemOperationsId = "OG_0800_UniversalReportSystemOperations";
        internal const string OG_0800_UniversalReportSystemOperationsName = "Universal Report System Operations";
        internal const string OG_0800_UniversalReportSystemOperationsDescription = "This group contains the execution operations to control the Universal Report System security permissions.";

        /// <summary>
        /// Adding (0010), editing (0015) and removing (0020) document templates are three separate
        /// Ids, followed by viewing (0025), exporting (0030) and importing (0035).
        /// </summary>
        public const string OG_0800_ETO_0010_CanAddNewDocumentTemplateOperationId = "OG_0800_ETO_0010_CanAddNewDocumentTemplateOperation";
        internal const string OG_0800_ETO_0010_CanAddNewDocumentTemplateOperationName = "Add new document template";
        internal const string OG_0800_ETO_0010_CanAddNewDocumentTemplateOperationDescription = "Operation to add a new document template";

        public const string OG_0800_ETO_0015_CanEditDocumentTemplateOperationId = "OG_0800_ETO_0015_CanEditDocumentTemplateOperation";
        internal const string OG_0800_ETO_0015_CanEditDocumentTemplateOperationName = "Edit document template";
        internal const string OG_0800_ETO_0015_CanEditDocumentTemplateOperationDescription = "Operation to edit a document template";

        public const string OG_0800_ETO_0020_CanRemoveDocumentTemplateOperationId = "OG_0800_ETO_0020_CanRemoveDocumentTemplateOperation";
        internal const string OG_0800_ETO_0020_CanRemoveDocumentTemplateOperationName = "Remove document template";
        internal const string OG_0800_ETO_0020_CanRemoveDocumentTemplateOperationDescription = "Operation to remove a document template";

        public const string OG_0800_ETO_0025_CanViewTemplateOperationId = "OG_0800_ETO_0025_CanViewTemplateOperation";
        internal const string OG_0800_ETO_0025_CanViewTemplateOperationName = "View template";
        internal const string OG_0800_ETO_0025_CanViewTemplateOperationDescription = "Operation to view a template";

        public const string OG_0800_ETO_0030_CanExportSelectedTemplatesOperationId = "OG_0800_ETO_0030_CanExportSelectedTemplatesOperation";
        internal const string OG_0800_ETO_0030_CanExportSelectedTemplatesOperationName = "Export selected templates";
        internal const string OG_0800_ETO_0030_CanExportSelectedTemplatesOperationDescription = "Operation to export selected templates";

        public const string OG_0800_ETO_0035_CanImportTemplatesOperationId = "OG_0800_ETO_0035_CanImportTemplatesOperation";
        internal const string OG_0800_ETO_0035_CanImportTemplatesOperationName = "Import templates";
        internal const string OG_0800_ETO_0035_CanImportTemplatesOperationDescription = "Operation to import templates";

        /// <summary>
        /// Creating a report from a template (0040) is separate from the two ways of keeping the
        /// result: 0045 and saving locally at 0050.
        /// </summary>
        public const string OG_0800_ETO_0040_CanCreateReportFromTemplateId = "OG_0800_ETO_0040_CanCreateReportFromTemplate";
        internal const string OG_0800_ETO_0040_CanCreateReportFromTemplateName = "Create report from template";
        internal const string OG_0800_ETO_0040_CanCreateReportFromTemplateDescription = "Operation to create a report from template";

        public const string OG_0800_ETO_0045_CanPersistReportAsMEId = "OG_0800_ETO_0045_CanPersistReportAsME";
        internal const string OG_0800_ETO_0045_CanPersistReportAsMEName = "Persist report as ME";
        internal const string OG_0800_ETO_0045_CanPersistReportAsMEDescription = "Operation to persist report as ME";

        public const string OG_0800_ETO_0050_CanSaveReportInLocalId = "OG_0800_ETO_0050_CanSaveReportInLocal";
        internal const string OG_0800_ETO_0050_CanSaveReportInLocalName = "Save report in local";
        internal const string OG_0800_ETO_0050_CanSaveReportInLocalDescription = "Operation to save report in local";

        #endregion Universal Report System Operations

        #region SVA (Virtual Assistant) Operations
        public const string OG_0900_SVAOperationsId = "OG_0900_SVAOperations";
        /// <summary>
        /// This group has two operations numbered 0001 and 0002, stepping by one, unlike the tens
        /// and fives used by most groups.
        /// </summary>
        internal const string OG_0900_SVAOperationsName = "SVA (Virtual Assistant) Operations";
        internal const string OG_0900_SVAOperationsDescription = "This group contains the execution operations to control SVA (Virtual Assistant) permissions.";

        public const string OG_0900_ETO_0001_ShowSVAChatId = "OG_0900_ETO_0001_ShowSVAChat";
        internal const string OG_0900_ETO_0001_ShowSVAChatName = "Show SVA (Virtual Assistant) Chat";
        internal const string OG_0900_ETO_0001_ShowSVAChatDescription = "Operation to show the SVA (Virtual Assistant) Chat";

        /// <summary>
        /// Sending a message (0002) is a separate Id from showing the chat (0001). Either string
        /// can be referenced without the other.
        /// </summary>
        public const string OG_0900_ETO_0002_CanSendMessageId = "OG_0900_ETO_0002_CanSendMessage";
        internal const string OG_0900_ETO_0002_CanSendMessageName = "Can send Message";
        internal const string OG_0900_ETO_0002_CanSendMessageDescription = "Operation to send a Message";
        #endregion

        #region AI Operations
        // Group ID
        public const string OG_0950_AIOperationsId = "OG_0950_AIOperations";
        /// <summary>
        /// Group 0950 sits between 0900 and 1000. Its Id is preceded by the "Group ID" comment and
        /// its operations by "Operation IDs".
        /// </summary>
        internal const string OG_0950_AIOperationsName = "AI Operations";
        internal const string OG_0950_AIOperationsDescription = "Operation group that controls access to AI-related functionality across the application.";

        // Operation IDs
        public const string OG_0950_ETO_0010_ExecuteAIActionsId = "OG_0950_ETO_0010_ExecuteAIActions";
        /// <summary>
        /// Five operations numbered in tens from 0010 to 0050. Executing predefined AI actions
        /// comes first, then notebooks, then chats.
        /// </summary>
        internal const string OG_0950_ETO_0010_ExecuteAIActionsName = "Execute AI Actions";
        internal const string OG_0950_ETO_0010_ExecuteAIActionsDescription = "Allows the user to execute predefined AI actions.";

        /// <summary>
        /// Notebooks and chats each have a view Id (0020, 0040) and a manage Id (0030, 0050). The
        /// manage Descriptions also mention reading or managing content, yet the view Ids remain
        /// separate strings.
        /// </summary>
        public const string OG_0950_ETO_0020_ViewNotebooksId = "OG_0950_ETO_0020_ViewNotebooks";
        internal const string OG_0950_ETO_0020_ViewNotebooksName = "View Notebooks";
        internal const string OG_0950_ETO_0020_ViewNotebooksDescription = "Allows the user to view notebook information.";

        public const string OG_0950_ETO_0030_ManageNotebooksId = "OG_0950_ETO_0030_ManageNotebooks";
        internal const string OG_0950_ETO_0030_ManageNotebooksName = "Manage Notebooks";
        internal const string OG_0950_ETO_0030_ManageNotebooksDescription = "Allows the user to create, read, update, and delete notebooks.";

        public const string OG_0950_ETO_0040_ViewChatId = "OG_0950_ETO_0040_ViewChat";
        internal const string OG_0950_ETO_0040_ViewChatName = "View chat";
        internal const string OG_0950_ETO_0040_ViewChatDescription = "Allows the user to view existing chats and read their content.";

        public const string OG_0950_ETO_0050_ManageChatId = "OG_0950_ETO_0050_ManageChat";
        internal const string OG_0950_ETO_0050_ManageChatName = "Manage chats";
        internal const string OG_0950_ETO_0050_ManageChatDescription = "Allows the user to create, edit, delete, and manage chats.";
        #endregion

        #region Notifications Operations

        public const string OG_1000_CustomNotificationOperationsId = "OG_1000_CustomNotificationOperations";
        /// <summary>
        /// The Name says "Notifications Module Operations" while the Id suffix says
        /// CustomNotificationOperations. Only the Id is visible to other assemblies.
        /// </summary>
        internal const string OG_1000_CustomNotificationOperationsName = "Notifications Module Operations";
        internal const string OG_1000_CustomNotificationOperationsDescription = "This group contains the execution operations to control notifications permissions.";

        /// <summary>
        /// Numbering here runs 0001, 0010, 0020, 0030; the first step is one, and the rest are ten.
        /// </summary>
        public const string OG_1000_ETO_0001_InitializeNotificationsId = "OG_1000_ETO_0001_InitializeNotifications";
        internal const string OG_1000_ETO_0001_InitializeNotificationsName = "Initialize Notifications Module";
        internal const string OG_1000_ETO_0001_InitializeNotificationsDescription = "Operation to manage initialize notifications module";

        /// <summary>
        /// Per the Descriptions, 0010 covers custom notifications for allowed roles and 0020
        /// extends the same to all roles. The Global suffix is the only difference in the Id.
        /// </summary>
        public const string OG_1000_ETO_0010_ManageCustomNotificationsId = "OG_1000_ETO_0010_ManageCustomNotifications";
        internal const string OG_1000_ETO_0010_ManageCustomNotificationsName = "Manage Custom Notifications";
        internal const string OG_1000_ETO_0010_ManageCustomNotificationsDescription = "Operation to manage custom notifications for allowed roles";

        public const string OG_1000_ETO_0020_ManageCustomNotificationsGlobalId = "OG_1000_ETO_0020_ManageCustomNotificationsGlobal";
        internal const string OG_1000_ETO_0020_ManageCustomNotificationsGlobalName = "Manage Custom Notifications (Global access)";
        internal const string OG_1000_ETO_0020_ManageCustomNotificationsGlobalDescription = "Operation to manage custom notifications for all roles";

        /// <summary>
        /// Unlike its neighbours, this Description describes a notification sent after a successful
        /// action rather than an action the user performs.
        /// </summary>
        public const string OG_1000_ETO_0030_NotifyWhenSuccessId = "OG_1000_ETO_0030_NotifyWhenSuccess";
        internal const string OG_1000_ETO_0030_NotifyWhenSuccessName = "Notify when save operation sucess";
        internal const string OG_1000_ETO_0030_NotifyWhenSuccessDescription = "Notify when the action has been successfully completed";

        #endregion

        #region Interoperability

        public const string OG_1100_InteroperabilityOperationsId = "OG_1100_InteroperabilityOperations";
        /// <summary>
        /// This group has 14 operations numbered in fives from 0010 to 0075 with no gaps.
        /// </summary>
        internal const string OG_1100_InteroperabilityOperationsName = "Interoperability Operations";
        internal const string OG_1100_InteroperabilityOperationsDescription = "This group contains the execution operations to control the Interoperability security permissions.";

        /// <summary>
        /// Opening (0010), managing (0015) and executing (0020) interoperability are three separate
        /// Ids. Each Description states which action it allows.
        /// </summary>
        public const string OG_1100_ETO_0010_OpenInteroperabilityId = "OG_1100_ETO_0010_OpenInteroperability";
        internal const string OG_1100_ETO_0010_OpenInteroperabilityName = "Open Interoperability";
        internal const string OG_1100_ETO_0010_OpenInteroperabilityDescription = "Operation that allows opening and displaying interoperability information";

        public const string OG_1100_ETO_0015_ManageInteroperabilityId = "OG_1100_ETO_0015_ManageInteroperability";
        internal const string OG_1100_ETO_0015_ManageInteroperabilityName = "Manage Interoperability";
        internal const string OG_1100_ETO_0015_ManageInteroperabilityDescription = "Operation that allows managing (creating, editing, and deleting) interoperability";

        public const string OG_1100_ETO_0020_ExecuteInteroperabilityId = "OG_1100_ETO_0020_ExecuteInteroperability";
        internal const string OG_1100_ETO_0020_ExecuteInteroperabilityName = "Execute Interoperability";
        internal const string OG_1100_ETO_0020_ExecuteInteroperabilityDescription = "Operation that allows executing an interoperability";

        /// <summary>
        /// The last execution log (0025) and all execution logs (0030) are separate Ids, so access
        /// to one log does not come from the Id of the other.
        /// </summary>
        public const string OG_1100_ETO_0025_ShowInteroperabilityLastExecutionLogId = "OG_1100_ETO_0025_ShowInteroperabilityLastExecutionLog";
        internal const string OG_1100_ETO_0025_ShowInteroperabilityLastExecutionLogName = "Show Interoperability Last Execution Log";
        internal const string OG_1100_ETO_0025_ShowInteroperabilityLastExecutionLogDescription = "Operation that allows displaying the output log of the last interoperability run";

        public const string OG_1100_ETO_0030_ShowInteroperabilityAllExecutionLogsId = "OG_1100_ETO_0030_ShowInteroperabilityAllExecutionLogs";
        internal const string OG_1100_ETO_0030_ShowInteroperabilityAllExecutionLogsName = "Show Interoperability All Execution Logs";
        internal const string OG_1100_ETO_0030_ShowInteroperabilityAllExecutionLogsDescription = "Operation that allows showing all interoperability execution logs";

        /// <summary>
        /// For source module configuration, the Manage Id (0035) comes before the Open Id (0040),
        /// the reverse of 0010/0015 above. Numbers do not encode which of the pair is which.
        /// </summary>
        public const string OG_1100_ETO_0035_ManageSourceModuleConfigurationId = "OG_1100_ETO_0035_ManageSourceModuleConfiguration";
        internal const string OG_1100_ETO_0035_ManageSourceModuleConfigurationName = "Manage Source Module Configuration";
        internal const string OG_1100_ETO_0035_ManageSourceModuleConfigurationDescription = "Operation that allows managing (creating, editing, and deleting) source module configuration";

        public const string OG_1100_ETO_0040_OpenSourceModuleConfigurationId = "OG_1100_ETO_0040_OpenSourceModuleConfiguration";
        internal const string OG_1100_ETO_0040_OpenSourceModuleConfigurationName = "Open Source Module Configuration";
        internal const string OG_1100_ETO_0040_OpenSourceModuleConfigurationDescription = "Operation that allows opening and displaying the source module configuration";

        /// <summary>
        /// Source connections (0045) and target connections (0050) are managed through separate
        /// Ids.
        /// </summary>
        public const string OG_1100_ETO_0045_ManageSourceConnectionsId = "OG_1100_ETO_0045_ManageSourceConnections";
        internal const string OG_1100_ETO_0045_ManageSourceConnectionsName = "Manage Source Connections";
        internal const string OG_1100_ETO_0045_ManageSourceConnectionsDescription = "Operation that allows managing (creating, editing, and deleting) source connections";

        public const string OG_1100_ETO_0050_ManageTargetConnectionsId = "OG_1100_ETO_0050_ManageTargetConnections";
        internal const string OG_1100_ETO_0050_ManageTargetConnectionsName = "Manage Target Connections";
        internal const string OG_1100_ETO_0050_ManageTargetConnectionsDescription = "Operation that allows managing (creating, editing, and deleting) target connections";

        /// <summary>
        /// This is the longest suffix in the group. 0055 manages and 0060 opens the
        /// specific-parameters connection-level configuration, again with Manage numbered first.
        /// </summary>
        public const string OG_1100_ETO_0055_ManageSpecificParametersConnectionLevelConfigurationId = "OG_1100_ETO_0055_ManageSpecificParametersConnectionLevelConfiguration";
        internal const string OG_1100_ETO_0055_ManageSpecificParametersConnectionLevelConfigurationName = "Manage Specific Parameters Connection Level Configuration";
        internal const string OG_1100_ETO_0055_ManageSpecificParametersConnectionLevelConfigurationDescription = "Operation that allows managing (creating, editing, and deleting) specific parameters connection level configuration";

        public const string OG_1100_ETO_0060_OpenSpecificParametersConnectionLevelConfigurationId = "OG_1100_ETO_0060_OpenSpecificParametersConnectionLevelConfiguration";
        internal const string OG_1100_ETO_0060_OpenSpecificParametersConnectionLevelConfigurationName = "Open Specific Parameters Connection Level Configuration";
        internal const string OG_1100_ETO_0060_OpenSpecificParametersConnectionLevelConfigurationDescription = "Operation that allows opening and displaying specific parameters connection level configuration information";

        /// <summary>
        /// Level mapping has three Ids: managing mappings (0065), managing their configuration
        /// (0070) and opening that configuration (0075).
        /// </summary>
        public const string OG_1100_ETO_0065_ManageLevelMappingId = "OG_1100_ETO_0065_ManageLevelMapping";
        internal const string OG_1100_ETO_0065_ManageLevelMappingName = "Manage Level Mapping";
        internal const string OG_1100_ETO_0065_ManageLevelMappingDescription = "Operation that allows managing (creating, editing, and deleting) level mapping";

        public const string OG_1100_ETO_0070_ManageLevelMappingConfigurationId = "OG_1100_ETO_0070_ManageLevelMappingConfiguration";
        internal const string OG_1100_ETO_0070_ManageLevelMappingConfigurationName = "Manage Level Mapping Configuration";
        internal const string OG_1100_ETO_0070_ManageLevelMappingConfigurationDescription = "Operation that allows managing (creating, editing, and deleting) level mapping configuration";

        public const string OG_1100_ETO_0075_OpenLevelMappingConfigurationId = "OG_1100_ETO_0075_OpenLevelMappingConfiguration";
        internal const string OG_1100_ETO_0075_OpenLevelMappingConfigurationName = "Open Level Mapping Configuration";
        internal const string OG_1100_ETO_0075_OpenLevelMappingConfigurationDescription = "Operation that allows opening and displaying level mapping configuration information";

        #endregion Interoperability

        #region UTE related operations
        // Group ID
        // Identifier = OperationGroup part + "_" + ExecutionToolOperation part
        public const string OG_1200_UniversalTasksExecutorOperationsId = "OG_1200_UniversalTasksExecutorOperations";
        /// <summary>
        /// This group has 17 operations numbered in tens from 0010 to 0170 with no gaps. Project
        /// operations come first (0010 to 0030), followed by workflow operations and then
        /// finer-grained actions.
        /// </summary>
        internal const string OG_1200_UniversalTasksExecutorOperationsName = "Universal Tasks Executor (UTE) Operations";
        internal const string OG_1200_UniversalTasksExecutorOperationsDescription = "This group contains the execution operations to control the Universal Tasks Executor (UTE).";

        /// <summary>
        /// For projects, managing (0010), saving (0020) and executing (0030) are separate Ids.
        /// Workflows repeat manage, save and execute at 0040, 0050 and 0080, with import (0060) and
        /// export (0070) in between.
        /// </summary>
        public const string OG_1200_ETO_0010_ManageProjectsId = "OG_1200_ETO_0010_ManageProjects";
        internal const string OG_1200_ETO_0010_ManageProjectsName = "Manage projects";
        internal const string OG_1200_ETO_0010_ManageProjectsDescription = "Allows the user to perform basic CRUD (create, read, update, delete) operations on a project.";

        public const string OG_1200_ETO_0020_SaveProjectsId = "OG_1200_ETO_0020_SaveProjects";
        internal const string OG_1200_ETO_0020_SaveProjectsName = "Save projects";
        internal const string OG_1200_ETO_0020_SaveProjectsDescription = "Allows the user to save modifications made on a project.";

        public const string OG_1200_ETO_0030_ExecuteProjectsId = "OG_1200_ETO_0030_ExecuteProjects";
        internal const string OG_1200_ETO_0030_ExecuteProjectsName = "Execute projects";
        internal const string OG_1200_ETO_0030_ExecuteProjectsDescription = "Allows the user to start the execution of a project.";

        public const string OG_1200_ETO_0040_ManageWorkflowsId = "OG_1200_ETO_0040_ManageWorkflows";
        internal const string OG_1200_ETO_0040_ManageWorkflowsName = "Manage workflows";
        internal const string OG_1200_ETO_0040_ManageWorkflowsDescription = "Allows the user to perform basic CRUD (create, read, update, delete) operations on a workflow.";

        public const string OG_1200_ETO_0050_SaveWorkflowsId = "OG_1200_ETO_0050_SaveWorkflows";
        internal const string OG_1200_ETO_0050_SaveWorkflowsName = "Save workflows";
        internal const string OG_1200_ETO_0050_SaveWorkflowsDescription = "Allows the user to save modifications made on a workflow.";

        public const string OG_1200_ETO_0060_ImportWorkflowsId = "OG_1200_ETO_0060_ImportWorkflows";
        internal const string OG_1200_ETO_0060_ImportWorkflowsName = "Import workflows";
        internal const string OG_1200_ETO_0060_ImportWorkflowsDescription = "Allows the user to import a workflow from an external source.";

        public const string OG_1200_ETO_0070_ExportWorkflowsId = "OG_1200_ETO_0070_ExportWorkflows";
        internal const string OG_1200_ETO_0070_ExportWorkflowsName = "Export workflows";
        internal const string OG_1200_ETO_0070_ExportWorkflowsDescription = "Allows the user to export the selected workflow.";

        public const string OG_1200_ETO_0080_ExecuteWorkflowsId = "OG_1200_ETO_0080_ExecuteWorkflows";
        internal const string OG_1200_ETO_0080_ExecuteWorkflowsName = "Execute workflows";
        internal const string OG_1200_ETO_0080_ExecuteWorkflowsDescription = "Allows the user to start the execution of a workflow.";

        /// <summary>
        /// Per its Description, programmed batch execution covers both scheduling and running. It
        /// is separate from ExecuteProjects (0030) and ExecuteWorkflows (0080).
        /// </summary>
        public const string OG_1200_ETO_0090_ExecuteInBatchId = "OG_1200_ETO_0090_ExecuteInBatch";
        internal const string OG_1200_ETO_0090_ExecuteInBatchName = "Programmed batch execution";
        internal const string OG_1200_ETO_0090_ExecuteInBatchDescription = "The user can schedule a programmed execution and execute it.";

        /// <summary>
        /// Per its Description, one Id covers both adding and removing diagram elements, connectors
        /// included.
        /// </summary>
        public const string OG_1200_ETO_0100_ModifyDiagramId = "OG_1200_ETO_0100_ModifyDiagram";
        internal const string OG_1200_ETO_0100_ModifyDiagramName = "Add/remove diagram elements";
        internal const string OG_1200_ETO_0100_ModifyDiagramDescription = "The user can include new elements or delete existing ones from the diagram, as well as connectors (relationship arrows).";

        public const string OG_1200_ETO_0110_LinkModelContainerToUteElementId = "OG_1200_ETO_0110_LinkModelContainerToUteElement";
        internal const string OG_1200_ETO_0110_LinkModelContainerToUteElementName = "Linking models";
        internal const string OG_1200_ETO_0110_LinkModelContainerToUteElementDescription = "The user can link a model container to another UTE element.";

        public const string OG_1200_ETO_0120_ConfigureExternalLibraryId = "OG_1200_ETO_0120_ConfigureExternalLibrary";
        internal const string OG_1200_ETO_0120_ConfigureExternalLibraryName = "Configure external library";
        /// <summary>
        /// The Description ends with "…", which is a single Unicode character, not three full
        /// stops, so it counts as one character in the string's length.
        /// </summary>
        internal const string OG_1200_ETO_0120_ConfigureExternalLibraryDescription = "Allows the user to utilize an external library in various scenarios, such as defining a custom algorithm to use, an external fitness function, a custom interface to display…";

        public const string OG_1200_ETO_0130_ModifyDataInSpreadsheetId = "OG_1200_ETO_0130_ModifyDataInSpreadsheet";
        internal const string OG_1200_ETO_0130_ModifyDataInSpreadsheetName = "Modify arriving data";
        internal const string OG_1200_ETO_0130_ModifyDataInSpreadsheetDescription = "The user can modify arriving information in a spreadsheet, add or remove data and define formulas, among other operations.";

        /// <summary>
        /// The Id suffix says CleanExecutionLog while the Name says "Clear execution log"; only the
        /// suffix is part of the Id value.
        /// </summary>
        public const string OG_1200_ETO_0140_CleanExecutionLogId = "OG_1200_ETO_0140_CleanExecutionLog";
        internal const string OG_1200_ETO_0140_CleanExecutionLogName = "Clear execution log";
        internal const string OG_1200_ETO_0140_CleanExecutionLogDescription = "The user can clean the recent history of execution.";

        public const string OG_1200_ETO_0150_SaveInRepositoryId = "OG_1200_ETO_0150_SaveInRepository";
        internal const string OG_1200_ETO_0150_SaveInRepositoryName = "Saving processed info in repository";
        internal const string OG_1200_ETO_0150_SaveInRepositoryDescription = "The user can save processed information from an execution into the repository.";

        /// <summary>
        /// Per its Description, deleting models applies to the list inside a UTE model container.
        /// It is separate from linking a container at 0110.
        /// </summary>
        public const string OG_1200_ETO_0160_DeleteModelFromModelContainerId = "OG_1200_ETO_0160_DeleteModelFromModelContainer";
        internal const string OG_1200_ETO_0160_DeleteModelFromModelContainerName = "Deleting models in model container";
        internal const string OG_1200_ETO_0160_DeleteModelFromModelContainerDescription = "The user can delete models from the list of models contained in a UTE model container.";

        public const string OG_1200_ETO_0170_VerifyWorkflowConsistencyId = "OG_1200_ETO_0170_VerifyWorkflowConsistency";
        internal const string OG_1200_ETO_0170_VerifyWorkflowConsistencyName = "Verify consistency of workflow";
        internal const string OG_1200_ETO_0170_VerifyWorkflowConsistencyDescription = "The user can verify the consistency of a workflow's elements.";

        #endregion UTE related operations

        #region REMOTE

        // Group ID
        public const string OG_1300_RemoteAccessConnectionOperationsId = "OG_1300_RemoteAccessConnectionOperations";
        /// <summary>
        /// This group has seven operations numbered in tens from 0010 to 0070 with no gaps.
        /// </summary>
        internal const string OG_1300_RemoteAccessConnectionOperationsName = "Remote Access Connection Operations";
        internal const string OG_1300_RemoteAccessConnectionOperationsDescription = "This group contains execution operations to control Remote Access Connections.";

        /// <summary>
        /// Managing Merge-Sync configurations (0010) is separate from running them. Running has two
        /// Ids by direction: from source (0020) and to source (0030).
        /// </summary>
        public const string OG_1300_ETO_0010_ManageMergeSyncConfigurationsId = "OG_1300_ETO_0010_ManageMergeSyncConfigurations";
        internal const string OG_1300_ETO_0010_ManageMergeSyncConfigurationsName = "Manage Merge-Sync configurations";
        internal const string OG_1300_ETO_0010_ManageMergeSyncConfigurationsDescription = "This operation controls the permission to manage Merge-Sync settings.";

        public const string OG_1300_ETO_0020_ExecuteMergeSyncConfigurationsFromSourceId = "OG_1300_ETO_0020_ExecuteMergeSyncConfigurationsFromSource";
        internal const string OG_1300_ETO_0020_ExecuteMergeSyncConfigurationsFromSourceName = "Execute Merge-Sync configurations from source";
        internal const string OG_1300_ETO_0020_ExecuteMergeSyncConfigurationsFromSourceDescription = "This operation controls the permission to execute Merge-Sync configurations from source.";

        public const string OG_1300_ETO_0030_ExecuteMergeSyncConfigurationsToSourceId = "OG_1300_ETO_0030_ExecuteMergeSyncConfigurationsToSource";
        internal const string OG_1300_ETO_0030_ExecuteMergeSyncConfigurationsToSourceName = "Execute Merge-Sync configurations to source";
        internal const string OG_1300_ETO_0030_ExecuteMergeSyncConfigurationsToSourceDescription = "This operation controls the permission to run Merge-Sync configurations to source.";

        /// <summary>
        /// Per its Description, this operation covers marking a connection as available for remote
        /// access. It is separate from creating and editing remote connections at 0070.
        /// </summary>
        public const string OG_1300_ETO_0040_AllowConfigureRemoteConnectionId = "OG_1300_ETO_0040_AllowConfigureRemoteConnection";
        internal const string OG_1300_ETO_0040_AllowConfigureRemoteConnectionName = "Allow configure remote connection";
        internal const string OG_1300_ETO_0040_AllowConfigureRemoteConnectionDescription = "This operation controls the permission to allow configuring the connection as available for Remote Access.";

        /// <summary>
        /// Starting the SES Remote Server (0050) and accessing its configuration (0060) are
        /// separate Ids.
        /// </summary>
        public const string OG_1300_ETO_0050_StartRemoteServerId = "OG_1300_ETO_0050_StartRemoteServer";
        internal const string OG_1300_ETO_0050_StartRemoteServerName = "Allow start SES Remote Server";
        internal const string OG_1300_ETO_0050_StartRemoteServerDescription = "Operation to control the SES Remote Server";

        public const string OG_1300_ETO_0060_ConfigureRemoteServerId = "OG_1300_ETO_0060_ConfigureRemoteServer";
        internal const string OG_1300_ETO_0060_ConfigureRemoteServerName = "Allow access to SES Remote Server configuration";
        internal const string OG_1300_ETO_0060_ConfigureRemoteServerDescription = "Operation to control the SES Remote Server configuration";

        public const string OG_1300_ETO_0070_ManageRemoteConnectionId = "OG_1300_ETO_0070_ManageRemoteConnection";
        internal const string OG_1300_ETO_0070_ManageRemoteConnectionName = "Allow to manage remote connections (create and edit)";
        internal const string OG_1300_ETO_0070_ManageRemoteConnectionDescription = "Operation to control creation and edition of Remote connections";

        #endregion REMOTE

        #region PROJECT MANAGEMENT (KM)

        // Group ID
        public const string OG_1400_ProjectManagementOperationsId = "OG_1400_ProjectManagementOperations";
        /// <summary>
        /// This group has four operations numbered in tens from 0010 to 0040.
        /// </summary>
        internal const string OG_1400_ProjectManagementOperationsName = "Project Management Operations";
        internal const string OG_1400_ProjectManagementOperationsDescription = "Define execution operations for Project Management";

        public const string OG_1400_ETO_0010_ManageProjectsId = "OG_1400_ETO_0010_ManageProjects";
        /// <summary>
        /// For this operation and 0030, the Name and Description hold identical text. For 0020 and
        /// 0040, the Description adds words such as "and permissions" or "panel".
        /// </summary>
        internal const string OG_1400_ETO_0010_ManageProjectsName = "Allow to manage projects: create, edit and delete";
        internal const string OG_1400_ETO_0010_ManageProjectsDescription = "Allow to manage projects: create, edit and delete";

        public const string OG_1400_ETO_0020_ManageProjectDefinitionId = "OG_1400_ETO_0020_ManageProjectDefinition";
        internal const string OG_1400_ETO_0020_ManageProjectDefinitionName = "Allow to manage project definition: structure.";
        internal const string OG_1400_ETO_0020_ManageProjectDefinitionDescription = "Allow to manage project definition: structure and permissions";

        public const string OG_1400_ETO_0030_ManagePerimetersId = "OG_1400_ETO_0030_ManagePerimeters";
        internal const string OG_1400_ETO_0030_ManagePerimetersName = "Allow to manage project perimeter: create, edit, delete and structure definition.";
        internal const string OG_1400_ETO_0030_ManagePerimetersDescription = "Allow to manage project perimeter: create, edit, delete and structure definition.";

        public const string OG_1400_ETO_0040_OpenProjectsId = "OG_1400_ETO_0040_OpenProjects";
        internal const string OG_1400_ETO_0040_OpenProjectsName = "Allow to open the project management";
        internal const string OG_1400_ETO_0040_OpenProjectsDescription = "Allow to open the project management panel";

        #endregion PROJECT MANAGEMENT (KM)

        #region MEASURE (KM)

        // Group ID
        public const string OG_1500_MeasurementOperationsId = "OG_1500_MeasurementOperations";
        /// <summary>
        /// This group has three operations, 0010 to 0030. Each one's Name and Description hold
        /// identical text.
        /// </summary>
        internal const string OG_1500_MeasurementOperationsName = "Measurement Operations";
        internal const string OG_1500_MeasurementOperationsDescription = "Define execution operations for Measurement";

        public const string OG_1500_ETO_0010_ManageSystemMeasureTemplatesId = "OG_1500_ETO_0010_ManageSystemMeasureTemplates";
        internal const string OG_1500_ETO_0010_ManageSystemMeasureTemplatesName = "Allow to manage system measure templates: create, edit and delete";
        internal const string OG_1500_ETO_0010_ManageSystemMeasureTemplatesDescription = "Allow to manage system measure templates: create, edit and delete";

        /// <summary>
        /// Per its Name, this operation covers assigning measures to modules. Managing the system
        /// templates those measures come from is 0010.
        /// </summary>
        public const string OG_1500_ETO_0020_ManageModuleMeasuresId = "OG_1500_ETO_0020_ManageModuleMeasures";
        internal const string OG_1500_ETO_0020_ManageModuleMeasuresName = "Allow to manage module measure assignation";
        internal const string OG_1500_ETO_0020_ManageModuleMeasuresDescription = "Allow to manage module measure assignation";

        public const string OG_1500_ETO_0030_MeasureEvaluationId = "OG_1500_ETO_0030_MeasureEvaluation";
        internal const string OG_1500_ETO_0030_MeasureEvaluationName = "Allow to evaluate measures";
        internal const string OG_1500_ETO_0030_MeasureEvaluationDescription = "Allow to evaluate measures";

        #endregion MEASURE (KM)

        #region Semantic Search Engine

        /// <summary>
        /// This is the only group Id in this class whose suffix does not end in Operations; the
        /// value still follows the rule of name minus trailing Id.
        /// </summary>
        public const string OG_1600_SemanticSearchEngineId = "OG_1600_SemanticSearchEngine";
        internal const string OG_1600_SemanticSearchEngineName = "Semantic Search Engine";
        internal const string OG_1600_SemanticSearchEngineDescription = "Allows users to find relevant information by meaning across indexed content.";

        /// <summary>
        /// 0000 is the only operation number of zero in this class. An ordinal sort therefore puts
        /// it before 0010 within the group.
        /// </summary>
        public const string OG_1600_ETO_0000_SearchId = "OG_1600_ETO_0000_Search";
        internal const string OG_1600_ETO_0000_SearchName = "Search content";
        internal const string OG_1600_ETO_0000_SearchDescription = "Allows users to run semantic searches across indexed content.";

        /// <summary>
        /// Viewing search history (0010) is separate from running searches (0000) and from managing
        /// saved searches (0020).
        /// </summary>
        public const string OG_1600_ETO_0010_ViewHistorySearchId = "OG_1600_ETO_0010_ViewHistorySearch";
        internal const string OG_1600_ETO_0010_ViewHistorySearchName = "View search history";
        internal const string OG_1600_ETO_0010_ViewHistorySearchDescription = "Allows users to view previous semantic search activity and results history.";

        public const string OG_1600_ETO_0020_ManageSearchId = "OG_1600_ETO_0020_ManageSearch";
        internal const string OG_1600_ETO_0020_ManageSearchName = "Manage searches";
        internal const string OG_1600_ETO_0020_ManageSearchDescription = "Allows users to create, update, delete, or configure semantic search definitions and saved searches.";

        /// <summary>
        /// Per its Description, running indexation makes content available to semantic search. It
        /// has its own Id, apart from the search operations above.
        /// </summary>
        public const string OG_1600_ETO_0030_ExecuteIndexationId = "OG_1600_ETO_0030_ExecuteIndexation";
        internal const string OG_1600_ETO_0030_ExecuteIndexationName = "Run indexation";
        internal const string OG_1600_ETO_0030_ExecuteIndexationDescription = "Allows users to start or re-run the indexing process so content becomes available for semantic search.";

        #endregion Semantic Search Engine
    }
}
