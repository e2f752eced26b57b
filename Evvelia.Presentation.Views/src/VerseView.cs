/*
 * A verse reading view that keeps a collection of Verse items and a view state, and reports reader
 * actions as named events through a ViewTriggeredEventHelper created around the view. Selections
 * carry a byte ID and page saving carries a full path. Moves between chapters or verses carry no
 * data of their own. Handlers are registered and unregistered on the same helper by name and
 * payload type, so any loading or paging is left to them.
 */
using System;
using Evvelia.Common.Interfaces.Views;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Presentation.Views
{
    public class VerseView : IDocumentView<Verse>
    {

        #region Fields
        private Evvelia.Common.Interfaces.Events.ViewTriggeredEventHelper viewAlertsController;

        /// <summary>
        /// Starts from the ViewState defaults: library, book, chapter, verse and range all 1,
        /// addendum 0, and an empty title.
        /// </summary>
        private IViewState viewState = new ViewState();
        private System.Collections.ObjectModel.Collection<Verse> entities = new System.Collections.ObjectModel.Collection<Verse>();
        #endregion

        #region Public Properties
        public System.Collections.ObjectModel.Collection<Verse> Entities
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
                // Unlike the bookmark view, the event is raised before the field is stored, so
                // code that reads ViewState while the helper is still running sees the previous
                // state.
                this.viewAlertsController.RaiseEvent<IViewState>("ViewState", value);
                this.viewState = value;
            }
        } 
        #endregion

        #region Constructors
        public VerseView()
        {
            this.viewAlertsController
                = new Evvelia.Common.Interfaces.Events.ViewTriggeredEventHelper(this);
        } 
        #endregion

        #region Public Methods
        /// <summary>
        /// IDs are bytes, so each selection is limited to 0 through 255.
        /// </summary>
        public void OnSelectLibraryId(byte libraryId)
        {
            this.viewAlertsController.RaiseEvent<byte>("OnSelectLibraryId", libraryId);
        }

        public void OnSelectBookId(byte bookId)
        {
            this.viewAlertsController.RaiseEvent<byte>("OnSelectBookId", bookId);
        }

        public void OnSelectChapterId(byte chapterId)
        {
            this.viewAlertsController.RaiseEvent<byte>("OnSelectChapterId", chapterId);
        }

        public void OnSelectVerseId(byte verseId)
        {
            this.viewAlertsController.RaiseEvent<byte>("OnSelectVerseId", verseId);
        }

        public void OnNextChapter()
        {
            // The payload is always true and carries no information; only the event name tells
            // next from previous and chapter from verse.
            this.viewAlertsController.RaiseEvent<bool>("OnNextChapter", true);
        }

        public void OnNextVerse()
        {
            this.viewAlertsController.RaiseEvent<bool>("OnNextVerse", true);
        }

        public void OnPreviousChapter()
        {
            this.viewAlertsController.RaiseEvent<bool>("OnPreviousChapter", true);
        }

        public void OnPreviousVerse()
        {
            this.viewAlertsController.RaiseEvent<bool>("OnPreviousVerse", true);
        }

        public void OnSavePage(string fullPathName)
        {
            this.viewAlertsController.RaiseEvent<string>("OnSavePage", fullPathName);
        }

        public void OnRefreshPage()
        {
            // Also sends a constant true, so a handler has only the name to go by.
            this.viewAlertsController.RaiseEvent<bool>("OnRefreshPage", true);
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
