/*
 * Base for controllers that pair a model with a view: Initialize stores both, pushes state to the
 * view through SetViewState, then wires event handlers, and Dispose unwires them again.
 */
using System;

namespace Evvelia.BusinessLogic.ServiceController.Controllers
{
    public abstract class ControllerBase<TModel, TView> : IDisposable
    {
        protected TView view;
        protected TModel model;

        protected abstract void WireEvents();
        protected abstract void UnwireEvents();
        protected abstract void SetViewState();

        public virtual void Initialize(TModel model, TView view)
        {
            // On a repeated Initialize, the handlers for the previous pair are removed before the
            // fields are replaced.
            if (this.model != null || this.view != null)
            {
                UnwireEvents();
            }

            this.model = model;
            this.view = view;

            // SetViewState runs before WireEvents, so no handlers are attached while the view's
            // state is being set.
            SetViewState();

            WireEvents();
        }

        public TModel Model
        {
            get { return model; }
        }

        public TView View
        {
            get { return view; }
        }

        public void Dispose()
        {
            UnwireEvents();
        }
    }
}
