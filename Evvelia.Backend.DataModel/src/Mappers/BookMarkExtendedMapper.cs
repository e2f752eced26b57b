/*
 * Builds one BookMark from a row that joins verse, chapter, book, library and bookmark columns.
 * Each block writes through a variable typed as one of BookMark's ancestors, so every section
 * lands on the single object that is returned. Null columns fall back to 0, false or an empty
 * string instead of failing.
 */
using System;
using System.Data;
using System.Data.Common;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Common.Types;
using Evvelia.Common.Utility;

namespace Evvelia.Backend.DataModel.Mappers
{
	public class BookMarkExtendedMapper : MapperBase<DataObjects.BookMark>
	{
		protected override DataObjects.BookMark Map(IDataRecord record)
		{
			try
			{
				DataObjects.BookMark bookMark = new DataObjects.BookMark();

                //from Verse table
                DataObjects.Verse verse = bookMark;
                verse.VerseId = (record["VerseId"] == DBNull.Value) ? ((byte)0) : ((byte)record["VerseId"]);
                verse.Addendum = (record["Addendum"] == DBNull.Value) ? ((byte)0) : ((byte)record["Addendum"]);
                verse.Xml = (record["Xml"] == DBNull.Value) ? (string.Empty) : ((string)record["Xml"]);
                
                // Xml and XmlExtra are joined end to end, so 'ab' plus 'cd' gives 'abcd', and a
                // null in either adds nothing.
                verse.Xml += (record["XmlExtra"] == DBNull.Value) ? (string.Empty) : ((string)record["XmlExtra"]);
               
                //from Chapter table
                DataObjects.Chapter chapter = bookMark;
                chapter.ChapterId = (record["ChapterId"] == DBNull.Value) ? ((byte)0) : ((byte)record["ChapterId"]);
                chapter.Summary = (record["Summary"] == DBNull.Value) ? (string.Empty) : ((string)record["Summary"]);

                //from Book table
                DataObjects.Book book = bookMark;
                book.BookId = (record["BookId"] == DBNull.Value) ? ((byte)0) : ((byte)record["BookId"]);
                // The book's SortOrder comes from the aliased 'border' column and must be an int
                // when not null.
                book.SortOrder = (record["border"] == DBNull.Value) ? (0) : ((int)record["border"]);

                //from Library table
                DataObjects.Library library = bookMark;
                library.LibraryId = (record["LibraryId"] == DBNull.Value) ? ((byte)0) : ((byte)record["LibraryId"]);
                // Convert.ToByte accepts any numeric column type before the enum cast, and null
                // gives enum value 0.
                library.Type = (record["Type"] != DBNull.Value) ? ((LibraryType)Convert.ToByte(record["Type"])) : (0);
                library.LanguageId = (record["LanguageId"] == DBNull.Value) ? ((byte)0) : ((byte)record["LanguageId"]);
                // The library's SortOrder comes from the separate 'corder' column, so the book and
                // library orders never mix.
                library.SortOrder = (record["corder"] == DBNull.Value) ? (0) : ((int)record["corder"]);

                //from BookMark table
                bookMark.BookMarkId = (record["BookMarkId"] == DBNull.Value) ? (Guid.Empty) : (Guid.Parse(record["BookMarkId"].ToString()));
                bookMark.UserCreated = (record["UserCreated"] == DBNull.Value) ? (false) : ((bool)record["UserCreated"]);
                bookMark.Range = (record["Range"] == DBNull.Value) ? ((byte)0) : ((byte)record["Range"]);
                bookMark.Footnote = (record["Footnote"] == DBNull.Value) ? (string.Empty) : ((string)record["Footnote"]);
                

				return bookMark;
				
			}
			catch
			{
				// A bare throw passes on any cast or parse error with its stack trace intact.
				throw;
			}
		}
	}
}
