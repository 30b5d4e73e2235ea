/*
 * An immutable value that pairs the import stage to move to with a flag marking the transition as
 * a cancellation; the flag is false unless given.
 */
namespace Lorsatro.SELDATRA.Processing.UI.Import2
{
    internal class ImportStageTransition
    {
        private readonly bool _cancel;
        private readonly ImportStage _stage;

        public ImportStageTransition(ImportStage stage, bool cancel = false)
        {
            _stage = stage;
            _cancel = cancel;
        }

        public ImportStage Stage
        {
            get { return _stage; }
        }

        public bool Cancel
        {
            get { return _cancel; }
        }
    }
}
