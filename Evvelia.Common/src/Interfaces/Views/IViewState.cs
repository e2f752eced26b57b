/*
 * Navigation state shared by views: the selected library, book, chapter and verse as bytes, plus a
 * list of library ids and a title.
 */
using System;

namespace Evvelia.Common.Interfaces.Views
{
    public interface IViewState
    {
        #region Properties

        System.Collections.Generic.List<Byte> LibraryIds { get; set; }
        Byte LibraryId { get; set; }
        Byte BookId { get; set; }
        Byte ChapterId { get; set; }
        Byte VerseId { get; set; }
        Byte Addendum { get; set; }
        Byte Range { get; set; }
        String Title { get; set; }

        #endregion
    }
}
