/*
 * Connects a verse document view to its view model: selection and navigation requests from the
 * view change the library, book, chapter and verse ids on the model's view state. The selection
 * and navigation handlers edit the state object in place, so the model raises no PropertyChanged
 * for them; only a whole-state request replaces Model.ViewState. The controller accepts the
 * ViewState notification without further action and throws for any other property name. Wiring
 * happens through the base class Initialize and is undone in UnwireEvents with the same names and
 * handlers.
 */
using System;
using System.ComponentModel;
using Evvelia.BusinessLogic.ServiceController.Models;
using Evvelia.Common.Interfaces.Events;
using Evvelia.Common.Interfaces.Views;
using Evvelia.Backend.DataAccess;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.BusinessLogic.ServiceController.Controllers
{
    public class VerseController : ControllerBase<VerseViewModel, IDocumentView<Verse>>
    {
        public VerseController(VerseViewModel model, IDocumentView<Verse> view)
        {
            // This is set before Initialize wires the handler, so no notification reaches this
            // controller here.
            model.ViewState = view.ViewState;

            Initialize(model, view);
        }

        #region Initialize, etc.

        protected override void WireEvents()
        {
            Model.PropertyChanged += Model_PropertyChanged;
            View.RegisterChangRequestListener<IViewState>("ViewState", View_OnViewStateChangeRequest);

            // Selection requests carry a byte id; the navigation requests below carry a bool that
            // the handlers ignore.
            View.RegisterChangRequestListener<byte>("OnSelectLibraryId", View_OnSelectLibraryId);
            View.RegisterChangRequestListener<byte>("OnSelectBookId", View_OnSelectBookId);
            View.RegisterChangRequestListener<byte>("OnSelectChapterId", View_OnSelectChapterId);
            View.RegisterChangRequestListener<byte>("OnSelectVerseId", View_OnSelectVerseId);

            View.RegisterChangRequestListener<bool>("OnNextChapter", View_OnNextChapter);
            View.RegisterChangRequestListener<bool>("OnNextVerse", View_OnNextVerse);
            View.RegisterChangRequestListener<bool>("OnPreviousChapter", View_OnPreviousChapter);
            View.RegisterChangRequestListener<bool>("OnPreviousVerse", View_OnPreviousVerse);

            View.RegisterChangRequestListener<string>("OnSavePage", View_OnSavePage);
            View.RegisterChangRequestListener<bool>("OnRefreshPage", View_OnRefreshPage);
        }
        
        protected override void UnwireEvents()
        {
            Model.PropertyChanged  -= Model_PropertyChanged;            
            // Every registration in WireEvents has a matching removal here; the names and handler
            // methods must stay identical for each removal to find its listener.
            View.UnRegisterChangRequestListener<IViewState>("ViewState", View_OnViewStateChangeRequest);

            View.UnRegisterChangRequestListener<byte>("OnSelectLibraryId", View_OnSelectLibraryId);
            View.UnRegisterChangRequestListener<byte>("OnSelectBookId", View_OnSelectBookId);
            View.UnRegisterChangRequestListener<byte>("OnSelectChapterId", View_OnSelectChapterId);
            View.UnRegisterChangRequestListener<byte>("OnSelectVerseId", View_OnSelectVerseId);

            View.UnRegisterChangRequestListener<bool>("OnNextChapter", View_OnNextChapter);
            View.UnRegisterChangRequestListener<bool>("OnNextVerse", View_OnNextVerse);
            View.UnRegisterChangRequestListener<bool>("OnPreviousChapter", View_OnPreviousChapter);
            View.UnRegisterChangRequestListener<bool>("OnPreviousVerse", View_OnPreviousVerse);

            View.UnRegisterChangRequestListener<string>("OnSavePage", View_OnSavePage);
            View.UnRegisterChangRequestListener<bool>("OnRefreshPage", View_OnRefreshPage);
        }

        #endregion
        #region Event Handlers from View

        private void View_OnViewStateChangeRequest(object sender, ViewTriggeredEventArgs<IViewState> args)
        {
            // VerseViewModel only notifies when the new reference differs, so a request that
            // carries the current state object raises nothing.
            Model.ViewState = args.RequestedValue;
        }

        private void View_OnSelectLibraryId(object sender, ViewTriggeredEventArgs<byte> args)
        {
            // Writes through the field into the existing state object; the model's ViewState
            // setter is not called, so no PropertyChanged is raised.
            model.ViewState.LibraryId = args.RequestedValue;
        }

        private void View_OnSelectBookId(object sender, ViewTriggeredEventArgs<byte> args)
        {
            model.ViewState.BookId = args.RequestedValue;
        }

        private void View_OnSelectChapterId(object sender, ViewTriggeredEventArgs<byte> args)
        {
            model.ViewState.ChapterId = args.RequestedValue;
        }

        private void View_OnSelectVerseId(object sender, ViewTriggeredEventArgs<byte> args)
        {
            model.ViewState.VerseId = args.RequestedValue;
        }

        private void View_OnNextChapter(object sender, ViewTriggeredEventArgs<bool> args)
        {
            // Steps the chapter forward by one, for example ChapterId 3 becomes 4; the verse id is
            // left as it was.
            model.ViewState.ChapterId++;
        }

        private void View_OnNextVerse(object sender, ViewTriggeredEventArgs<bool> args)
        {
            model.ViewState.VerseId++;
        }

        private void View_OnPreviousChapter(object sender, ViewTriggeredEventArgs<bool> args)
        {
            // Steps the chapter back by one, for example ChapterId 4 becomes 3.
            model.ViewState.ChapterId--;
        }

        private void View_OnPreviousVerse(object sender, ViewTriggeredEventArgs<bool> args)
        {
            model.ViewState.VerseId--;
        }

        private void View_OnSavePage(object sender, ViewTriggeredEventArgs<string> args)
        {
            
        }

        private void View_OnRefreshPage(object sender, ViewTriggeredEventArgs<bool> args)
        {
        }

        #endregion
        #region Event Handlers from Model

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // A replaced state needs no further work here; this case keeps the notification
                // out of the default branch, which throws.
                case ("ViewState"):
                    break;

                default:
                    throw new ArgumentException("Property not handled: " + e.PropertyName);
            }

        }

        #endregion
        #region Utilities

        /// <summary>
        /// Copies only the library, book and chapter ids from the model's state onto the view's
        /// state, leaving VerseId as the view holds it, then assigns the object back.
        /// </summary>
        protected override void SetViewState()
        {
            // Get the view's own viewstate
            IViewState viewState = this.View.ViewState;

            // Set it's values
            viewState.LibraryId = Model.ViewState.LibraryId;
            viewState.BookId = Model.ViewState.BookId;
            viewState.ChapterId = Model.ViewState.ChapterId;

            // Reset the state
            this.View.ViewState = viewState;
        }

        #endregion
    }
}
