/*
 * Builds a CrossReference from one row that must hold the cross-reference, verse location and book
 * columns. Nulls become Guid.Empty, 0, false or an empty string.
 */
using System;
using System.Data;
using System.Data.Common;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Common.Utility;

namespace Evvelia.Backend.DataModel.Mappers
{
	public class CrossReferenceMapper : MapperBase<DataObjects.CrossReference>
	{
		protected override DataObjects.CrossReference Map(IDataRecord record)
		{
			try
			{
				CrossReference crossReference = new CrossReference();

                //from CrossReference table
                crossReference.CrossReferenceId = (record["CrossReferenceId"] == DBNull.Value) ? (Guid.Empty) : (Guid.Parse(record["CrossReferenceId"].ToString()));
                // Ids go through ToString and Guid.Parse, so the column may hold a Guid or its
                // text form, and text that is not a Guid throws FormatException.
                crossReference.ParentId = (record["ParentId"] == DBNull.Value) ? (Guid.Empty) : (Guid.Parse(record["ParentId"].ToString()));
                // A null location part reads as 0, so a missing verse or addendum cannot be told
                // apart from a stored 0.
                crossReference.VerseId = (record["VerseId"] == DBNull.Value) ? ((byte)0) : ((byte)record["VerseId"]);
                crossReference.ChapterId = (record["ChapterId"] == DBNull.Value) ? ((byte)0) : ((byte)record["ChapterId"]);
                crossReference.BookId = (record["BookId"] == DBNull.Value) ? ((byte)0) : ((byte)record["BookId"]);
                crossReference.LibraryId = (record["LibraryId"] == DBNull.Value) ? ((byte)0) : ((byte)record["LibraryId"]);
                crossReference.Addendum = (record["Addendum"] == DBNull.Value) ? ((byte)0) : ((byte)record["Addendum"]);
                crossReference.Range = (record["Range"] == DBNull.Value) ? ((byte)0) : ((byte)record["Range"]);
                crossReference.UserCreated = (record["UserCreated"] == DBNull.Value) ? (false) : ((bool)record["UserCreated"]);

                //from Book table
                crossReference.Title = (record["Title"] == DBNull.Value) ? (string.Empty) : ((string)record["Title"]);
                // Title and Author never come back null, because an absent book text becomes an
                // empty string.
                crossReference.Author = (record["Author"] == DBNull.Value) ? (string.Empty) : ((string)record["Author"]);
                

				return crossReference;
				
			}
			catch
			{
				throw;
			}
		}
	}
}
