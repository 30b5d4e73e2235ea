using System.Collections.Generic;

namespace Lorsatro.Structure
{
    /// <summary>
    /// Tree node with a parent link, children and a free Tag object.
    /// </summary>
    public interface ITreeNode
    {
        /// <summary>
        /// Liste des noeuds enfants.
        /// </summary>
        ICollection<ITreeNode> Children { get; }

        /// <summary>
        /// Noeud parent. Null si la racine.
        /// </summary>
        ITreeNode Parent { get; set; }

        /// <summary>
        /// Objet libre.
        /// </summary>
        object Tag { get; set; }

        /// <summary>
        /// Expected to keep Parent and Children consistent, as SimpleTreeNode does.
        /// </summary>
        void AddChild(ITreeNode node);

        void RemoveChild(ITreeNode node);
    }
}
