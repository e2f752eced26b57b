/*
 * Builds a NoteBook from one row holding its own columns plus the book's author, title and path
 * name.
 */
using System;
using System.Data;
using System.Data.Common;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Common.Utility;
using Evvelia.Common.Types;
using Evvelia.Common.Resources;

namespace Evvelia.Backend.DataModel.Mappers
{
	public class NoteBookMapper : MapperBase<NoteBook>
	{
		protected override DataObjects.NoteBook Map(IDataRecord record)
		{
			try
			{
                NoteBook noteBook = new NoteBook();

                /*****************************
                 * Set NoteBook
                 *****************************/

                noteBook.NoteBookId = (record["NoteBookId"] == DBNull.Value) ? (Guid.Empty) : (Guid.Parse(record["NoteBookId"].ToString()));
                // Location parts stay null rather than 0 when the column is null, so a note not
                // pinned to a library, book, chapter, verse, addendum or range keeps that absence
                // visible. A present value must be a byte.
                noteBook.LibraryId = (record["LibraryId"] == DBNull.Value) ? ((byte?)null) : ((byte)record["LibraryId"]);
                noteBook.BookId = (record["BookId"] == DBNull.Value) ? ((byte?)null) : ((byte)record["BookId"]);
                noteBook.ChapterId = (record["ChapterId"] == DBNull.Value) ? ((byte?)null) : ((byte)record["ChapterId"]);
                noteBook.VerseId = (record["VerseId"] == DBNull.Value) ? ((byte?)null) : ((byte)record["VerseId"]);
                noteBook.Addendum = (record["Addendum"] == DBNull.Value) ? ((byte?)null) : ((byte)record["Addendum"]);
                noteBook.Range = (record["Range"] == DBNull.Value) ? ((byte?)null) : ((byte)record["Range"]);
                // UserCreated alone among the notebook fields defaults to false instead of null.
                noteBook.UserCreated = (record["UserCreated"] == DBNull.Value) ? (false) : ((bool)record["UserCreated"]);

                /*****************************
                 * Set Book
                 *****************************/
                noteBook.Author = (record["Author"] == DBNull.Value) ? (string.Empty) : ((string)record["Author"]);
                // Author, Title and PathName fall back to empty strings, so callers need no null
                // checks on them.
                noteBook.Title = (record["Title"] == DBNull.Value) ? (string.Empty) : ((string)record["Title"]);
                noteBook.PathName = (record["PathName"] == DBNull.Value) ? (string.Empty) : ((string)record["PathName"]);


                return noteBook;               
			}
			catch
			{
				throw;
			}
		}
	}
}
