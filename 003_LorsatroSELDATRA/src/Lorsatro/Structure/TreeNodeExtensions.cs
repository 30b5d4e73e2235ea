/*
 * Flattens a tree lazily in depth-first pre-order.
 */
using System.Collections.Generic;


namespace Lorsatro.Structure
{
    public static class TreeNodeExtensions
    {
        #region Methods

        /// <summary>
        /// Example: root R with children A (which has child A1) and B gives R, A, A1, B when
        /// includeRootNode is true, and A, A1, B otherwise.
        /// </summary>
        public static IEnumerable<ITreeNode> FlattenTree(this ITreeNode node, bool includeRootNode)
        {
            if (includeRootNode)
            {
                yield return node;
            }

            foreach (ITreeNode n in GetChildrenNodes(node))
            {
                yield return n;
            }
        }

        private static IEnumerable<ITreeNode> GetChildrenNodes(ITreeNode node)
        {
            foreach (ITreeNode n in node.Children)
            {
                yield return n;
                // Recursion depth grows with tree depth, and each level adds one nested iterator.
                foreach (ITreeNode childNode in GetChildrenNodes(n))
                {
                    yield return childNode;
                }
            }
        }

        #endregion
    }
}
