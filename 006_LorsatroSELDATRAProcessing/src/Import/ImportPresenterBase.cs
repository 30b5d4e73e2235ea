/*
 * Serves as the base for import-stage presenters that work on an ImportContext, turning protected
 * calls from subclasses into internal events a host can subscribe to. ApplyChanges and
 * CancelChanges forward to the subclass's DoApplyChanges and DoCancelChanges. Subclasses wrap slow
 * work between StartLongRunningProcess and StopLongRunningProcess, which raise
 * OnWorkingStateChanged with true and then false, and call NotifyStageFinished to raise
 * StageFinished.
 */
using System;
using Lorsatro.SELDATRA.UI;

namespace Lorsatro.SELDATRA.Processing.Import {
    public abstract class ImportPresenterBase : PresenterBase {

        bool _canContinue;

        protected ImportPresenterBase(ImportContext context){
            Context = context;
            // A new presenter starts able to continue, so the first assignment of false counts as
            // a change.
            _canContinue = true;
        }

        public abstract bool CanShowTitle { get; }
        public abstract bool HasOptions { get; }

        public virtual bool CanContinue {
            get { return _canContinue; }
            protected set {
                // Assigning the current value returns early, so OnCanContinueChanged fires only on
                // a real change, such as true to false.
                if (_canContinue == value) return;
                _canContinue = value;
                if(OnCanContinueChanged != null) OnCanContinueChanged(this, EventArgs.Empty);
            }
        }

        protected ImportContext Context { get; private set; }

        public void ApplyChanges() {
            DoApplyChanges();
        }

        public void CancelChanges() {
            DoCancelChanges();
        }

        protected void NotifyStageFinished(){
            OnStageFinished();
        }

        protected void StartLongRunningProcess() {
            if (OnWorkingStateChanged != null)
                OnWorkingStateChanged(this, new WorkingStateChangedEventArgs(true));
        }

        protected void StopLongRunningProcess() {
            if (OnWorkingStateChanged != null)
                OnWorkingStateChanged(this, new WorkingStateChangedEventArgs(false));
        }

        protected abstract void DoApplyChanges();

        protected abstract void DoCancelChanges();

        internal event EventHandler OnCanContinueChanged;

        internal void OnStageFinished(){
            var handler = StageFinished;
            if (handler != null) handler(this, new EventArgs());
        }

        internal event EventHandler<WorkingStateChangedEventArgs> OnWorkingStateChanged;

        internal event EventHandler StageFinished;
    }
}
