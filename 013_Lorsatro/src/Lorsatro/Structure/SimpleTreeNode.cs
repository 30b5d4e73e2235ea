/*
 * A tree node whose parent link and its parent's child list are kept in step by the Parent setter,
 * which both AddChild and RemoveChild go through.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Lorsatro.Structure
{
    public class SimpleTreeNode : ITreeNode
    {
        private readonly ICollection<ITreeNode> _children;
        private ITreeNode _parent;
        private object _tag;

        public SimpleTreeNode()
        {
            _children = new Collection<ITreeNode>();
        }

        /// <summary>
        /// Adding straight to this collection does not set the child's Parent; only the Parent
        /// setter links both sides.
        /// </summary>
        public ICollection<ITreeNode> Children
        {
            get
            {
                return _children;
            }
        }

        public ITreeNode Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                // Le parent vient de changer?
                if (_parent != value)
                {
                    // The node is detached from its old parent before it is attached to the new
                    // one, and the equality guard above keeps a repeated assignment from adding it
                    // twice to the same Children list.
                    if (_parent != null)
                    {
                        _parent.Children.Remove(this);
                    }
                    if (value != null)
                    {
                        value.Children.Add(this);
                    }
                    _parent = value;
                }
            }
        }

        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public void AddChild(ITreeNode node)
        {
            if (node != null)
            {
                node.Parent = this;
            }
        }

        public void RemoveChild(ITreeNode node)
        {
            if (node != null)
            {
                node.Parent = null;
            }
        }
    }
}
