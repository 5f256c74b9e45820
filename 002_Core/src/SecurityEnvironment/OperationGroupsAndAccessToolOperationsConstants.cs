/*
 * Internal string constants naming the access control operation group and its security access
 * level operation, each as an id, a display name and a description.
 */
namespace Core.SecurityEnvironment
{
    public class OperationGroupsAndAccessToolOperationsConstants
    {
        //////////////////////////////////
        /// OGA_01_AccessControlOperations  
        ////////////////////////////////

        internal const string OGA_01_AccessControlOperationsId = "OGA_01_AccessControlOperations";

        /// <summary>
        /// Display name and description paired with the group id above.
        /// </summary>
        internal const string OGA_01_AccessControlOperationsName = "Access control operations";

        internal const string OGA_01_AccessControlOperationsDescription = "The group contains the operations that need access control";


        /////////////////////////////////
        /// OGA_01_ATO_0001_SecurityAccessLevel 
        /////////////////////////////////
        internal const string OGA_01_ATO_0001_SecurityAccessLevelId = "OGA_01_ATO_0001_SecurityAccessLevel";

        /// <summary>
        /// Name and description for the operation whose id, declared just above, starts with the
        /// group's "OGA_01" prefix.
        /// </summary>
        internal const string OGA_01_ATO_0001_SecurityAccessLevelName = "Security access level";

        internal const string OGA_01_ATO_0001_SecurityAccessLevelDescription = "The operation defines the access level of the users";
    }
}
