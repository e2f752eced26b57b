/*
 * Contract for a view that shows a collection of document entities alongside an IViewState and
 * reports navigation and page commands. Library, book, chapter and verse selections arrive as byte
 * ids, so each ranges from 0 to 255. The Register and UnRegister pair attaches or detaches
 * change-request handlers by property name, with a typed event argument.
 */
using System;
using System.Collections.ObjectModel;
using Evvelia.Common.Interfaces.Events;

namespace Evvelia.Common.Interfaces.Views
{
    public interface IDocumentView<TEntity> where TEntity : new()
    {
        #region Properties

        IViewState ViewState { get; set; }

        Collection<TEntity> Entities { get; set; }

        #endregion

        #region Event Methods

        void OnSelectLibraryId(byte libraryId);
        void OnSelectBookId(byte bookId);
        void OnSelectChapterId(byte chapterId);
        void OnSelectVerseId(byte verseId);
        void OnNextChapter();
        void OnNextVerse();
        void OnPreviousChapter();
        void OnPreviousVerse();
        void OnSavePage(string fullPathName);
        void OnRefreshPage();
        void RegisterChangRequestListener<T>(string propertyName, EventHandler<ViewTriggeredEventArgs<T>> handler);
        void UnRegisterChangRequestListener<T>(string propertyName, EventHandler<ViewTriggeredEventArgs<T>> handler);

        #endregion
    }
}
