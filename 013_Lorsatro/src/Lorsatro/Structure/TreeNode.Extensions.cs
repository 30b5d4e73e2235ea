using System.Collections.Generic;

namespace Lorsatro.Structure
{
	/// <summary>
	/// Provides extension methods for abstract treenodes.
	/// </summary>
	public static class TreeNodeExtensions
    {
        /// <summary>
        /// Flattens the tree and returns the sequence with actual nodes.
        /// </summary>
        /// <param name="node">The root node.</param>
        /// <param name="includeRootNode">if set to <c>true</c> [include root node].</param>
        /// <returns>The sequence of nodes.</returns>
        public static IEnumerable<ITreeNode> FlattenTree(this ITreeNode node, bool includeRootNode)
		{
			// Nodes come in pre-order: each node before its descendants, with children in their
			// Children order.
			if (includeRootNode)
			{
				yield return node;
			}

			foreach (ITreeNode childNode in GetChildrenNodes(node))
			{
				yield return childNode;
			}
		}


        /// <summary>
        /// Gets the children nodes and returns the sequence if resulting nodes.
        /// </summary>
        /// <param name="node">The parent node.</param>
        /// <returns>The sequence of all descendant nodes.</returns>
		private static IEnumerable<ITreeNode> GetChildrenNodes(ITreeNode node)
		{
            foreach (ITreeNode n in node.Children)
            {
                yield return n;
                // Each level nests another iterator, so yielding a node costs time in proportion
                // to its depth. A cycle in Children never ends.
                foreach (ITreeNode child in GetChildrenNodes(n))
                {
                    yield return child;
                }
            }
        }
    }
}
