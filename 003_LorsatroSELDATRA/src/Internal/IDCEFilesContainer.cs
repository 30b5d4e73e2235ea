/*
 * Per-deal container of DCE documents: each Has flag pairs with the IDocument property of the same
 * name, across six document kinds.
 */
using Lorsatro.SELDATRA.Storage;

namespace Lorsatro.SELDATRA.Internal
{
    /// <summary>
    /// Service interne destiné à l' Integration
    /// </summary>
    public interface IDCEFilesContainer
    {
        /// <summary>
        /// Identifies the deal whose documents this container holds.
        /// </summary>
        int DealId { get; }

        bool HasAvisDocument { get; }

        bool HasAvisRectificatifDocument { get; }

        bool HasDETDocument { get; }

        bool HasBPUDocument { get; }

        bool HasRCDocument { get; }

        bool HasCCDocument { get; }

        IDocument AvisDocument { get; }

        IDocument AvisRectificatifDocument { get; }

        IDocument DETDocument { get; }

        IDocument BPUDocument { get; }

        IDocument RCDocument { get; }

        IDocument CCDocument { get; }
    }
}
