/*
 * Holds one named operation group and keeps its operations in a dictionary keyed by operation id.
 * Whichever AddToolOperation overload runs first creates that dictionary, so it stays null after
 * construction until an operation is added. Both overloads refuse duplicate ids and report whether
 * they inserted, and the lookup method reads the same dictionary.
 */
using System.Collections.Generic;

namespace Core.SecurityEnvironment
{
    public class OperationGroupInfo
    {
        public string ToolOperationGroupId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        // Encapsulates the ToolOperationIdAndItsToolOperationInfo
        public Dictionary<string, OperationInfo> ToolOperationIdAndItsToolOperationInfo { get; set; }

        /// <summary>
        /// Only the three descriptive values are set here; the operation dictionary is left null.
        /// </summary>
        public OperationGroupInfo(string myToolOperationGroupId, string myName, string myDescription)
        {
            this.ToolOperationGroupId = myToolOperationGroupId;
            this.Name = myName;
            this.Description = myDescription;
        }

        /// <summary>
        /// Add new operation for this Operation group
        /// </summary>
        /// <param name="exectionOperation"></param>
        /// <returns></returns>
        internal bool AddToolOperation(OperationInfo exectionOperation)
        {
            bool myResult = false;
            // The other overload creates the dictionary the same way, so a group fresh from the
            // constructor has none yet.
            if (ToolOperationIdAndItsToolOperationInfo == null)
            {
                ToolOperationIdAndItsToolOperationInfo = new Dictionary<string, OperationInfo>();
            }

            // A duplicate id leaves the existing entry in place and returns false; adding two
            // operations with id "X" stores the first and returns true, then false. A null
            // ToolOperationId makes ContainsKey throw ArgumentNullException.
            if (!ToolOperationIdAndItsToolOperationInfo.ContainsKey(exectionOperation.ToolOperationId))
            {
                // Add the operation
                ToolOperationIdAndItsToolOperationInfo.Add(exectionOperation.ToolOperationId, exectionOperation);
                myResult = true;
            }

            return myResult;
        }


        /// <summary>
        /// Add new operation for this Operation group
        /// </summary>
        /// <param name="myExecuteToolOperationId"></param>
        /// <param name="myNameOperation"></param>
        /// <param name="myDescriptionOperation"></param>
        /// <returns></returns>
        internal bool AddToolOperation(string myExecuteToolOperationId, string myNameOperation, string myDescriptionOperation)
        {
            bool myResult = false;
            if (ToolOperationIdAndItsToolOperationInfo == null)
            {
                ToolOperationIdAndItsToolOperationInfo = new Dictionary<string, OperationInfo>();
            }

            // Same duplicate rule as the other overload, but the OperationInfo is built only when
            // the id is new.
            if (!ToolOperationIdAndItsToolOperationInfo.ContainsKey(myExecuteToolOperationId))
            {
                // Add the operation
                ToolOperationIdAndItsToolOperationInfo.Add(myExecuteToolOperationId, new OperationInfo(myExecuteToolOperationId, myNameOperation, myDescriptionOperation));
                myResult = true;
            }

            return myResult;
        }

        /// <summary>
        /// Return the execution operation for an operation Id
        /// </summary>
        /// <param name="toolOperationId"></param>
        /// <returns></returns>
        public OperationInfo GetExecutionOperationInfoById(string toolOperationId)
        {
            OperationInfo myExecutionOperationInfo = null;
            // Before any add the dictionary is null and this returns null; once it exists, an
            // unknown id throws KeyNotFoundException from the indexer instead of returning null.
            if (ToolOperationIdAndItsToolOperationInfo != null)
            {
                myExecutionOperationInfo = ToolOperationIdAndItsToolOperationInfo[toolOperationId];
            }

            return myExecutionOperationInfo;
        }
    }
}
