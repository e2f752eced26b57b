/*
 * Builds a Lexicon from one row of LexiconReader's query, turning null columns into Guid.Empty, 0
 * or empty strings.
 */
using System;
using System.Data;
using System.Data.Common;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Common.Utility;

namespace Evvelia.Backend.DataModel.Mappers
{
	public class LexiconMapper : MapperBase<DataObjects.Lexicon>
	{
		protected override DataObjects.Lexicon Map(IDataRecord record)
		{
			try
			{
                Lexicon lexicon = new Lexicon();

                // The id is parsed from its text form, so a Guid or a string column both work, and
                // invalid text throws FormatException.
                lexicon.LexiconId = (record["LexiconId"] == DBNull.Value) ? (Guid.Empty) : (Guid.Parse(record["LexiconId"].ToString()));
                lexicon.LanguageId = (record["LanguageId"] == DBNull.Value) ? ((byte)0) : ((byte)record["LanguageId"]);
                lexicon.WordId = (record["WordId"] == DBNull.Value) ? (string.Empty) : ((string)record["WordId"]);
                lexicon.Definition = (record["Definition"] == DBNull.Value) ? (string.Empty) : ((string)record["Definition"]);


                return lexicon;
				
			}
			catch
			{
				throw;
			}
		}
	}
}
