using System.Collections.Generic;

namespace Lorsatro.Structure
{
	/// <summary>
	/// Defines a node of a tree structure
	/// </summary>
	public interface ITreeNode
	{
		ICollection<ITreeNode> Children { get; }

		void AddChild(ITreeNode node);
		void RemoveChild(ITreeNode node);

		/// <summary>
		/// Parent has its own setter, and nothing here ties it to AddChild or RemoveChild.
		/// </summary>
		ITreeNode Parent { get; set; }

		object Tag { get; set; }
	}
}
