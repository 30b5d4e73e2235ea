using System;

namespace Lorsatro.SELDATRA.API.Processing
{
	/// <summary>
	///  Classes or interfaces with this attribute must accept API calls across processes
	///  and HAVE TO BE EXPOSED as a ProgId and a Guid (COM API).
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public class WorkItemTypeAttribute
		: Attribute
	{
		/// <summary>
		/// Records which work item type the decorated class handles; only one per class, and
		/// subclasses do not inherit it.
		/// </summary>
		public WorkItemTypeAttribute(ComWorkItemType workItemType)
		{
			ItemType = workItemType;
		}

		public ComWorkItemType ItemType { get; private set; }
	}
}
