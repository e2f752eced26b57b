/*
 * A bookmark view that holds a collection of BookMark items and a view state, and turns user
 * actions into named events on a ViewTriggeredEventHelper built around the view itself. Each
 * action method passes a fixed name and its bookmark or file path to the helper. Outside code adds
 * or removes handlers on that same helper by name and payload type. The view never changes its own
 * bookmarks in response to these actions.
 */
using System;
using Evvelia.Common.Interfaces.Views;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Presentation.Views
{
    public class BookMarkView : Common.Interfaces.Views.IView<BookMark>
    {

        #region Fields
        /// <summary>
        /// Created in the constructor with this view as its argument; every raise and every
        /// listener registration goes through this one instance.
        /// </summary>
        private Evvelia.Common.Interfaces.Events.ViewTriggeredEventHelper viewAlertsController;

        private IViewState viewState = new ViewState();
        /// <summary>
        /// Starts empty; the Entities setter swaps the whole collection without raising any event,
        /// and also accepts null.
        /// </summary>
        private System.Collections.ObjectModel.Collection<BookMark> entities = new System.Collections.ObjectModel.Collection<BookMark>();
        #endregion

        #region Public Properties
        public System.Collections.ObjectModel.Collection<BookMark> Entities
        {
            get
            {
                return entities;
            }

            set
            {
                entities = value;
            }
        }

        public Common.Interfaces.Views.IViewState ViewState
        {
            get
            {
                return this.viewState;
            }
            set
            {
                // The field is assigned before the raise, so code that reads ViewState while the
                // helper is still running already gets the new value.
                this.viewState = value;
                this.viewAlertsController.RaiseEvent<IViewState>("ViewState", value);
            }
        } 
        #endregion

        #region Constructors
        public BookMarkView()
        {
            this.viewAlertsController
                = new Evvelia.Common.Interfaces.Events.ViewTriggeredEventHelper(this);
        } 
        #endregion

        #region Public Methods
        public void OnAddEntity(BookMark bookMark)
        {
            this.viewAlertsController.RaiseEvent<BookMark>("OnAddEntity", bookMark);
        }

        public void OnRemoveEntity(BookMark bookMark)
        {
            this.viewAlertsController.RaiseEvent<BookMark>("OnRemoveEntity", bookMark);
        }

        public void OnUpdateEntity(BookMark bookMark)
        {
            this.viewAlertsController.RaiseEvent<BookMark>("OnUpdateEntity", bookMark);
        }

        public void OnExportEntities(string path)
        {
            this.viewAlertsController.RaiseEvent<string>("OnExportEntities", path);
        }

        public void OnImportEntities(string path)
        {
            this.viewAlertsController.RaiseEvent<string>("OnImportEntities", path);
        }

        public void RegisterChangRequestListener<T>(string propertyName, EventHandler<Common.Interfaces.Events.ViewTriggeredEventArgs<T>> handler)
        {
            this.viewAlertsController.RegisterListener<T>(propertyName, handler);
        }

        public void UnRegisterChangRequestListener<T>(string propertyName, EventHandler<Common.Interfaces.Events.ViewTriggeredEventArgs<T>> handler)
        {
            this.viewAlertsController.UnRegisterListener<T>(propertyName, handler);
        } 
        #endregion

    }
}
