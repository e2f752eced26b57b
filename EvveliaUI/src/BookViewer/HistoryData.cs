/*
 * Keeps one process-wide list of visited verses, newest first, capped by a setting and optionally
 * free of repeats. Callers add either a Verse directly or a view state. A view state is looked up
 * through the data access layer and its first matching verse is added the same way. Each add fires
 * the registered refresh callbacks so views can redraw.
 */
using System;
using System.Collections.Generic;
using Evvelia.Backend.DataAccess;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Common.Configuration;
using Evvelia.Common.Interfaces.Views;

namespace BookViewer
{
    /// <summary>
    /// Singleton class used to provide a centralized cache
    /// for the history.
    /// </summary>
    public class HistoryData
    {
        /// <summary>
        /// The volatile field and the lock in Instance give double-checked creation. The outer null
        /// check skips the lock once the instance exists. The inner check stops two threads that
        /// both saw null from building two instances.
        /// </summary>
        private static volatile HistoryData instance = null;
        private static object criticalSection = new Object();

        /// <summary>
        /// Index 0 holds the newest entry and the end holds the oldest.
        /// </summary>
        private List<Verse> historyList;

        private RefreshHistoryCallback refreshHistory;
        private readonly DataAccess dal;
        private AppSettings appSettings = AppSettings.Instance;

        private HistoryData()
        {
            dal = new DataAccess();
            historyList = new List<Verse>();
        }

        public static HistoryData Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (criticalSection)
                    {
                        if (instance == null)
                        {
                            instance = new HistoryData();
                        }
                    }
                }

                return instance;
            }
        }

        public List<Verse> HistoryList
        {
            get { return historyList; }
        }

        /// <summary>
        /// Drops the oldest entry once the list holds MaxHistoryCount or more, so the insert that
        /// follows stays at the cap. For example, with a max of 10 and a count of 10, the list
        /// drops to 9 and the insert brings it back to 10.
        /// </summary>
        private void Prune()
        {
            if (historyList.Count > 0)
            {
                if (appSettings.MaxHistoryCount <= HistoryList.Count)
                {
                    historyList.RemoveAt(HistoryList.Count - 1);
                }
            }
        }

        public void AddVerseHistory(Verse verse)
        {
            Prune();

            // Check duplicates
            if (!appSettings.AllowDuplicates)
            {
                // An earlier visit matching on all five key fields is removed, so the verse moves
                // to the front instead of appearing twice.
                historyList.RemoveAll(v => v.LibraryId == verse.LibraryId &&
                                           v.BookId == verse.BookId &&
                                           v.ChapterId == verse.ChapterId &&
                                           v.VerseId == verse.VerseId &&
                                           v.Addendum == verse.Addendum);
            } 

            historyList.Insert(0, verse);

            if (refreshHistory != null)
            { 
                refreshHistory(); 
            }
        }

        public void AddVerseHistory(IViewState state)
        {
            var verses = dal.GetVerseExtendedItems(state.LibraryId, state.BookId, state.ChapterId,
                                                   state.VerseId, state.Addendum, null);
            
            // When no verse matches the state, nothing is added and no callback fires.
            if (verses.Count > 0)
            {
                var verse = verses[0];
                AddVerseHistory(verse);
            }
        }

        public void AddHistoryRefresh(RefreshHistoryCallback callback)
        {
            // Callbacks combine into one multicast delegate, and each one runs on every add.
            refreshHistory += callback;
        }

        public void RemoveHistoryRefresh(RefreshHistoryCallback callback)
        {
            if (refreshHistory != null)
            {
                refreshHistory -= callback;
            }
        }
    }
}
