/*
 * Builds the catalogue of access-controlled operations: a dictionary of operation groups keyed by
 * group id, each holding its operations, plus a flat dictionary of every operation keyed by
 * operation id, filled through a ref parameter. The public entry point checks whether the resource
 * texts are embedded and passes that flag to the loader. The loader registers each group first and
 * then its operations through two helpers. The helpers create missing dictionaries and skip
 * duplicate keys.
 */
using Core.SecurityEnvironment.AccessOperationsResources;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Core.SecurityEnvironment
{
    public class AccessOperation
    {
        #region Create Dictionary

        /// <summary>
        /// Gets the operation groups and its accesstoolops.
        /// </summary>
        /// <param name="accessToolOperations">out | acess tools operations</param>
        /// <returns>Dictionary</returns>
        public static Dictionary<string, OperationGroupInfo> GetOperationGroupsAndTheirAccessOperations(ref Dictionary<string, OperationInfo> accessToolOperations)
        {
            // Stays false, which selects the built-in English texts, unless all four resource
            // files below are embedded.
            bool resourcesFileExists = false;

            // The names are read from the assembly that contains this class, whichever assembly
            // made the call.
            string[] resourceNames = Assembly.GetExecutingAssembly().GetManifestResourceNames();

            if ((resourceNames != null) && (resourceNames.Length > 0))
            {
                // The comparisons are exact and case-sensitive, and one missing name counts as all
                // absent, so resource texts and fallback texts are never mixed.
                if (Array.Exists(resourceNames, s => s.Equals("Core.ToolOperationGroupWithAccessModeName.resources")) &&
                    Array.Exists(resourceNames, s => s.Equals("Core.ToolOperationGroupWithAccessModeDecription.resources")) &&
                    Array.Exists(resourceNames, s => s.Equals("Core.ToolOperationWithAccessModeName.resources")) &&
                    Array.Exists(resourceNames, s => s.Equals("Core.ToolOperationWithAccessModeDescription.resources")))
                {
                    resourcesFileExists = true;
                }
            }

            // The caller's operation dictionary is passed on by reference: it is replaced by a new
            // one only if it was null, and entries already in it are kept.
            return LoadDictionaryOperationGroups(resourcesFileExists, ref accessToolOperations);
        }

        /// <summary>
        /// Loads the dictionary operation groups.
        /// </summary>
        /// <param name="resourcesFileExists">if set to <c>true</c>, the manifest resources file exists]; otherwise, <c>false</c>.</param>
        /// <param name="accesssToolOperations">out | access tool operations</param>
        /// <returns>dictionary</returns>
        private static Dictionary<string, OperationGroupInfo> LoadDictionaryOperationGroups(bool resourcesFileExists, ref Dictionary<string, OperationInfo> accesssToolOperations)
        {
            // Created here and never null, so the helpers never replace it through their ref
            // parameter.
            Dictionary<string, OperationGroupInfo> operationGroupsAndSchemaAccessOperations = new Dictionary<string, OperationGroupInfo>();

            // Both branches use the same ids, taken with nameof from the resource members, e.g.
            // the operation key is "OGA_01_ATO_0001_SecurityAccessLevel"; only the display name
            // and description differ.
            if (resourcesFileExists)
            {
                #region OGA_01_AccessControlOperations

                // The group must be registered before its operations, because an operation whose
                // group id is not found is attached to no group.
                AddOperationGroupToDictionary(
                    nameof(ToolOperationGroupWithAccessModeName.OGA_01_AccessControlOperations),
                    ToolOperationGroupWithAccessModeName.OGA_01_AccessControlOperations,
                    ToolOperationGroupWithAccessModeDecription.OGA_01_AccessControlOperations,
                    ref operationGroupsAndSchemaAccessOperations);

                // The name and description come from the static properties of the resource
                // classes.
                AddAccessToolOperationToDictionary(
                    nameof(ToolOperationGroupWithAccessModeName.OGA_01_AccessControlOperations),
                    nameof(ToolOperationWithAccessModeName.OGA_01_ATO_0001_SecurityAccessLevel),
                    ToolOperationWithAccessModeName.OGA_01_ATO_0001_SecurityAccessLevel,
                    ToolOperationWithAccessModeDescription.OGA_01_ATO_0001_SecurityAccessLevel,
                    ref operationGroupsAndSchemaAccessOperations,
                    ref accesssToolOperations);
                #endregion
            }
            else
            {
                #region OGA_01_AccessControlOperations

                // Same group id as in the resource branch, with fixed English text.
                AddOperationGroupToDictionary(
                    nameof(ToolOperationGroupWithAccessModeName.OGA_01_AccessControlOperations),
                    "Access control operations",
                    "The group contains the operations that need access control",
                    ref operationGroupsAndSchemaAccessOperations);

                // Adds the same operation id as the resource branch; an entry already present in
                // the operation dictionary is left as it is.
                AddAccessToolOperationToDictionary(
                    nameof(ToolOperationGroupWithAccessModeName.OGA_01_AccessControlOperations),
                    nameof(ToolOperationWithAccessModeName.OGA_01_ATO_0001_SecurityAccessLevel),
                    "Security access level",
                    "The operation defines the access level of the users",
                    ref operationGroupsAndSchemaAccessOperations,
                    ref accesssToolOperations);
                #endregion
            }

            // Only the groups are returned; the flat operation dictionary reaches the caller
            // through the ref parameter.
            return operationGroupsAndSchemaAccessOperations;
        }

        /// <summary>
        /// Adds the operation group to dictionary.
        /// </summary>
        /// <param name="myIdOperationGroup">My operation id group.</param>
        /// <param name="myNameGroup">My name schema group.</param>
        /// <param name="myDescriptionGroup">My name table group.</param>
        /// <param name="groupsAndItsAccessOperation">out | groups and it access operation</param>
        private static void AddOperationGroupToDictionary(string myIdOperationGroup, string myNameGroup,
            string myDescriptionGroup, ref Dictionary<string, OperationGroupInfo> groupsAndItsAccessOperation)
        {
            // A null dictionary is replaced by a new one, which the caller sees because it is
            // passed by ref.
            if (groupsAndItsAccessOperation == null)
            {
                groupsAndItsAccessOperation = new Dictionary<string, OperationGroupInfo>();
            }

            // A repeated group id is ignored, so the first name and description are kept.
            if (!groupsAndItsAccessOperation.ContainsKey(myIdOperationGroup))
            {
                var operationGroup = new OperationGroupInfo(myIdOperationGroup, myNameGroup, myDescriptionGroup);
                groupsAndItsAccessOperation.Add(myIdOperationGroup, operationGroup);
            }
        }

        /// <summary>
        /// Adds the access tool operation to dictionary.
        /// </summary>
        /// <param name="myIdOperationGroup">My operation id group.</param>
        /// <param name="myIdAccessToolOperation">My OperationId of the table operation.</param>
        /// <param name="myNameOperation">My name operation given by the user.</param>
        /// <param name="myDescriptionOperation"> The description operation.</param>
        /// <param name="groupsAndItsAccessOperation">out | groups and its access operation</param>
        /// <param name="accessToolOperations">out | access tool operations</param>
        private static void AddAccessToolOperationToDictionary(string myIdOperationGroup,
            string myIdAccessToolOperation, string myNameOperation, string myDescriptionOperation,
            ref Dictionary<string, OperationGroupInfo> groupsAndItsAccessOperation,
            ref Dictionary<string, OperationInfo> accessToolOperations)
        {
            // With no group dictionary nothing is recorded, not even in the flat operation
            // dictionary.
            if (groupsAndItsAccessOperation != null)
            {
                // The same OperationInfo instance goes both into the group and into the flat
                // dictionary.
                var op = new OperationInfo(myIdAccessToolOperation, myNameOperation, myDescriptionOperation);
                OperationGroupInfo operationGroup = null;

                // If the group id is unknown, the operation joins no group but is still added to
                // the flat dictionary below.
                if (groupsAndItsAccessOperation.TryGetValue(myIdOperationGroup, out operationGroup))
                {
                    operationGroup.AddToolOperation(op);
                }

                // Created on first use, so a caller may pass null.
                if (accessToolOperations == null)
                {
                    accessToolOperations = new Dictionary<string, OperationInfo>();
                }

                // A repeated operation id keeps the earlier entry, even though the new instance
                // may already have been attached to the group above.
                if (!accessToolOperations.ContainsKey(myIdAccessToolOperation))
                {
                    accessToolOperations.Add(myIdAccessToolOperation, op);
                }
            }
        }

        #endregion
    }
}
