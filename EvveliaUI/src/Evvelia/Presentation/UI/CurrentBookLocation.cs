using System;
using System.Collections.Generic;
using Evvelia.Common.Interfaces.Views;
using Evvelia.Presentation.Views;

namespace Evvelia.Presentation.UI
{
    /// <summary>
    /// Called with the location a verse window has just shown.
    /// </summary>
    /// <param name="viewState">The new location.</param>
    public delegate void UpdateLocationCallback(IViewState viewState);

    /// <summary>
    /// Singleton class used to share the location (library, book, chapter, verse) shown last
    /// in a verse window with the windows that follow it.
    /// </summary>
    public class CurrentBookLocation
    {
        private static volatile CurrentBookLocation instance = null;
        private static object criticalSection = new Object();

        private UpdateLocationCallback updateLocation;

        private CurrentBookLocation()
        {
        }

        public static CurrentBookLocation Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (criticalSection)
                    {
                        if (instance == null)
                        {
                            instance = new CurrentBookLocation();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Tells every listener of the new location. Each listener gets its own copy, because
        /// the listeners keep the object they receive and write into it.
        /// </summary>
        /// <param name="viewState">The location shown.</param>
        public void SetBookLocation(IViewState viewState)
        {
            if (updateLocation == null)
            {
                return;
            }

            foreach (UpdateLocationCallback callback in updateLocation.GetInvocationList())
            {
                IViewState copy = new ViewState();
                copy.LibraryIds = viewState.LibraryIds == null ? null : new List<byte>(viewState.LibraryIds);
                copy.LibraryId = viewState.LibraryId;
                copy.BookId = viewState.BookId;
                copy.ChapterId = viewState.ChapterId;
                copy.VerseId = viewState.VerseId;
                copy.Addendum = viewState.Addendum;
                copy.Range = viewState.Range;
                copy.Title = viewState.Title;

                callback(copy);
            }
        }

        public void AddUpdateLocationCallback(UpdateLocationCallback callback)
        {
            updateLocation += callback;
        }

        public void RemoveUpdateLocationCallback(UpdateLocationCallback callback)
        {
            if (updateLocation != null)
            {
                updateLocation -= callback;
            }
        }
    }
}
