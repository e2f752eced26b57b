/*
 * Builds a bare Verse from one row, defaulting null location bytes to 0 and null text to an empty
 * string.
 */
using System;
using System.Data;
using System.Data.Common;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Common.Utility;

namespace Evvelia.Backend.DataModel.Mappers
{
	public class VerseMapper : MapperBase<DataObjects.Verse>
	{
		protected override DataObjects.Verse Map(IDataRecord record)
		{
			try
			{
				DataObjects.Verse verse = new DataObjects.Verse();
                //from Verse table
                verse.Addendum = (record["Addendum"] == DBNull.Value) ? ((byte)0) : ((byte)record["Addendum"]);
                verse.VerseId = (record["VerseId"] == DBNull.Value) ? ((byte)0) : ((byte)record["VerseId"]);
                verse.ChapterId = (record["ChapterId"] == DBNull.Value) ? ((byte)0) : ((byte)record["ChapterId"]);
                verse.BookId = (record["BookId"] == DBNull.Value) ? ((byte)0) : ((byte)record["BookId"]);
                verse.LibraryId = (record["LibraryId"] == DBNull.Value) ? ((byte)0) : ((byte)record["LibraryId"]);
                verse.Xml = (record["Xml"] == DBNull.Value) ? (string.Empty) : ((string)record["Xml"]);             
                // Verse text is split over two columns and rejoined here, so Xml 'In the' and
                // XmlExtra ' beginning' yield 'In the beginning'. A null part contributes nothing.
                verse.Xml += (record["XmlExtra"] == DBNull.Value) ? (string.Empty) : ((string)record["XmlExtra"]);
               
				return verse;
				
			}
			catch
			{
				// Any cast error, such as a non-byte id column, is rethrown unchanged.
				throw;
			}
		}
	}
}
