/*
 * Checks the built-in operation catalogues: each Get method returns groups keyed by group id and
 * fills the ref dictionary with every operation keyed by its id. The same OperationInfo objects
 * must be reachable both ways.
 */
using System.Collections.Generic;
using System.Linq;
using Core.SecurityEnvironment;
using Xunit;

namespace Core.Tests
{
    public class OperationCatalogueTests
    {
        [Fact]
        public void ExecutionOperations_Has19GroupsOf226OperationsEachUnderItsOwnGroup()
        {
            // Passed in as null; the method fills it through the ref parameter.
            Dictionary<string, OperationInfo> operations = null;

            Dictionary<string, OperationGroupInfo> groups = ExecutionOperationsByDefault.GetOperationGroupsAndTheirExecutionOperations(ref operations);

            Assert.Equal(19, groups.Count);
            Assert.Equal(226, operations.Count);
            // Group totals must add up to the flat count, so no operation sits in two groups or is
            // left out of every group.
            Assert.Equal(226, groups.Values.Sum(g => g.ToolOperationIdAndItsToolOperationInfo.Count));
            // Each operation id must start with the first eight characters of its group's id; a
            // group id shorter than eight characters would make Substring throw.
            Assert.All(groups.Values, g => Assert.All(g.ToolOperationIdAndItsToolOperationInfo.Keys, id => Assert.StartsWith(g.ToolOperationGroupId.Substring(0, 8), id)));
            OperationInfo manageRoles = groups[OperationGroupsAndExecutionToolOperationsConstants.OG_0000_SecurityManagementOperationsId]
                .GetExecutionOperationInfoById(OperationGroupsAndExecutionToolOperationsConstants.OG_0000_ETO_0020_ManageRolesId);
            Assert.Equal("Manage roles", manageRoles.Name);
            // Assert.Same checks the identical instance, not an equal copy.
            Assert.Same(manageRoles, operations[manageRoles.ToolOperationId]);
        }

        [Fact]
        public void AccessOperations_HaveTheSecurityAccessLevelOperation()
        {
            Dictionary<string, OperationInfo> operations = null;

            Dictionary<string, OperationGroupInfo> groups = AccessOperation.GetOperationGroupsAndTheirAccessOperations(ref operations);

            // The nested Assert.Single calls require exactly one group holding exactly one
            // operation.
            OperationInfo accessLevel = Assert.Single(Assert.Single(groups.Values).ToolOperationIdAndItsToolOperationInfo.Values);
            Assert.Equal("OGA_01_ATO_0001_SecurityAccessLevel", accessLevel.ToolOperationId);
            Assert.Equal("Security access level", accessLevel.Name);
            Assert.Same(accessLevel, Assert.Single(operations.Values));
        }
    }
}
