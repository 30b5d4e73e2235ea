/*
 * Event arguments carrying the tree node an event concerns, set once at construction.
 */
using System;

namespace Lorsatro.Structure
{
    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(ITreeNode node)
        {
            Node = node;
        }

        public ITreeNode Node { get; private set; }
    }
}
