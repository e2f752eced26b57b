/*
 * Connects a bookmark view to a view model and the data access layer: requests the view raises by
 * name become DataAccess calls that add, remove, update, export or import bookmarks. A view-state
 * change request is stored on the model. The model's PropertyChanged then makes the controller
 * reload the view's entity list for the current library, book and chapter. The listeners are
 * attached through the base class Initialize, and UnwireEvents must remove them with the same
 * names and handlers.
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
    public class BookMarkController : ControllerBase<BookMarkViewModel, IView<BookMark>>
    {
        public BookMarkController(BookMarkViewModel model, IView<BookMark> view)
        {
            // The model takes the view's state before Initialize wires any handlers, so this
            // assignment does not trigger the bookmark load in Model_PropertyChanged.
            model.ViewState = view.ViewState;

            Initialize(model, view);
        }

        #region Initialize, etc.

        protected override void WireEvents()
        {
            Model.PropertyChanged += Model_PropertyChanged;
            // Each request name must match the one the view raises; UnwireEvents removes exactly
            // these name and handler pairs, so a listener added here without a matching removal
            // would stay attached.
            View.RegisterChangRequestListener<IViewState>("ViewState", View_OnViewStateChangeRequest);
            View.RegisterChangRequestListener<BookMark>("OnAddEntity", View_OnAddEntity);
            View.RegisterChangRequestListener<BookMark>("OnRemoveEntity", View_OnRemoveEntity);
            View.RegisterChangRequestListener<BookMark>("OnUpdateEntity", View_OnUpdateEntity);        
            View.RegisterChangRequestListener<string>("OnExportEntities", View_OnExportEntities);        
            View.RegisterChangRequestListener<string>("OnImportEntities", View_OnImportEntities);        
        }
        
        protected override void UnwireEvents()
        {
            Model.PropertyChanged  -= Model_PropertyChanged;            
            View.UnRegisterChangRequestListener<IViewState>("ViewState", View_OnViewStateChangeRequest);
            View.UnRegisterChangRequestListener<BookMark>("OnAddEntity", View_OnAddEntity);
            View.UnRegisterChangRequestListener<BookMark>("OnRemoveEntity", View_OnRemoveEntity);
            View.UnRegisterChangRequestListener<BookMark>("OnUpdateEntity", View_OnUpdateEntity);      
            View.UnRegisterChangRequestListener<string>("OnExportEntities", View_OnExportEntities);      
            View.UnRegisterChangRequestListener<string>("OnImportEntities", View_OnImportEntities);      
        }

        #endregion
        #region Event Handlers from View

        private void View_OnViewStateChangeRequest(object sender, ViewTriggeredEventArgs<IViewState> args)
        {
            Model.ViewState = args.RequestedValue;
        }

        private void View_OnAddEntity(object sender, ViewTriggeredEventArgs<BookMark> args)
        {
            // A new DataAccess is created for each request; no instance is kept on the controller.
            DataAccess da = new DataAccess();
            da.InsertBookMark(args.RequestedValue);
        }

        private void View_OnRemoveEntity(object sender, ViewTriggeredEventArgs<BookMark> args)
        {
            DataAccess da = new DataAccess();
            // Only the id of the requested bookmark is passed on to delete it.
            da.DeleteBookMark(args.RequestedValue.BookMarkId);
        }

        private void View_OnUpdateEntity(object sender, ViewTriggeredEventArgs<BookMark> args)
        {
            DataAccess da = new DataAccess();
            da.UpdateBookMark(args.RequestedValue);
        }

        private void View_OnExportEntities(object sender, ViewTriggeredEventArgs<string> args)
        {
            DataAccess da = new DataAccess();
            da.ExportBookMarks(args.RequestedValue);
        }

        private void View_OnImportEntities(object sender, ViewTriggeredEventArgs<string> args)
        {
            DataAccess da = new DataAccess();
            da.ImportBookMarks(args.RequestedValue);
        }

        #endregion
        #region Event Handlers from Model

        /// <summary>
        /// BookMarkViewModel raises ViewState on every set, even with an unchanged value, so each
        /// ViewState request from the view reloads the list; any other property name throws.
        /// </summary>
        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case ("ViewState"):
                    
                    DataAccess da = new DataAccess();
                    // The filter ids are read from the view's state rather than the model's, and
                    // the fourth argument is passed as null.
                    View.Entities = da.GetBookMarkExtendedItems(View.ViewState.LibraryId, View.ViewState.BookId, View.ViewState.ChapterId, null);
                    break;

                default:
                    throw new ArgumentException("Property not handled: " + e.PropertyName);
            }
        }

        #endregion
        #region Utilities

        /// <summary>
        /// Copies the library, book and chapter ids from the model onto the view's own state
        /// object, then assigns that object back so the view's ViewState setter runs.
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
