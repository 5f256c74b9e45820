namespace Core.SecurityEnvironment.AccessOperationsResources
{
    /// <summary>
    /// Names of the access operation groups.
    /// </summary>
    public static class ToolOperationGroupWithAccessModeName
    {
        public static string OGA_01_AccessControlOperations => OperationGroupsAndAccessToolOperationsConstants.OGA_01_AccessControlOperationsName;
    }

    /// <summary>
    /// Descriptions of the access operation groups.
    /// </summary>
    public static class ToolOperationGroupWithAccessModeDecription
    {
        public static string OGA_01_AccessControlOperations => OperationGroupsAndAccessToolOperationsConstants.OGA_01_AccessControlOperationsDescription;
    }

    /// <summary>
    /// Names of the access operations.
    /// </summary>
    public static class ToolOperationWithAccessModeName
    {
        public static string OGA_01_ATO_0001_SecurityAccessLevel => OperationGroupsAndAccessToolOperationsConstants.OGA_01_ATO_0001_SecurityAccessLevelName;
    }

    /// <summary>
    /// Descriptions of the access operations.
    /// </summary>
    public static class ToolOperationWithAccessModeDescription
    {
        public static string OGA_01_ATO_0001_SecurityAccessLevel => OperationGroupsAndAccessToolOperationsConstants.OGA_01_ATO_0001_SecurityAccessLevelDescription;
    }
}
