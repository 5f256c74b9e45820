/*
 * Holds an operation's tool identifier, name and description as one settable record.
 */
namespace Core.SecurityEnvironment
{
    public class OperationInfo
	{
		public string ToolOperationId { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }

		/// <summary>
		/// Stores arguments unchecked; nulls pass through.
		/// </summary>
		public OperationInfo(string myToolOperationId, string myName, string myDescription)
		{
			this.ToolOperationId = myToolOperationId;
			this.Name = myName;
			this.Description = myDescription;
		}
	}
}
