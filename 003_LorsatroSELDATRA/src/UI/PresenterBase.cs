/*
 * Presenters keep a view and start work once it is attached: AttachView stores the view and then
 * calls DoStart.
 */
using Lorsatro.UI;

namespace Lorsatro.SELDATRA.UI
{
    public abstract class PresenterBase
    {
        private IView _view;

        public void AttachView(IView view)
        {
            _view = view;
            DoStart();
        }

        protected IView View
        {
            get { return _view; }
        }

        protected virtual void DoStart()
        {
        }
    }

    public abstract class PresenterBase<T> : PresenterBase where T : IView
    {
        public void AttachView(T view)
        {
            // The typed View is set first so that DoStart overrides already see it.
            View = view;
            base.AttachView(view);
        }

        protected new T View
        {
            get;
            private set;
        }
    }
}
