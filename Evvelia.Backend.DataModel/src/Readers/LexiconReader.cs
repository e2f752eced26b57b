/*
 * Looks up lexicon entries whose word starts with a stem taken from the search text, optionally
 * limited to some languages. The constructor cleans the input, and CommandText adds a language
 * filter only for a partial selection. GetParameters builds @Match from GetMatch, which picks the
 * longest word and trims its ending by length. GetMapper supplies LexiconMapper for the rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Backend.DataModel.Mappers;
using Evvelia.Common.Types;
using Evvelia.Common.Resources;
using Evvelia.Common.Utility;

namespace Evvelia.Backend.DataModel.Readers
{
	public class LexiconReader : ObjectReader<DataObjects.Lexicon>
	{
        /// <summary>
        /// Trimmed, diacritic-free search text; a null argument fails in the constructor's Trim
        /// call.
        /// </summary>
        private string matchData;
        private bool includeEnglish;
        private bool includeLatin;
        private bool includeGreek;
        /// <summary>
        /// Set when the cleaned text contains a space, which makes GetMatch pick the longest word.
        /// </summary>
        private bool phrase;

        private EvveliaDefinitions evveliaDefinition = EvveliaDefinitions.Instance;

		public LexiconReader(string matchData, bool includeEnglish, bool includeLatin, bool includeGreek)
		{
            //we trim matchData
            this.matchData = matchData.Trim().RemoveDiacritics();
            this.includeEnglish = includeEnglish;
            this.includeLatin = includeLatin;
            this.includeGreek = includeGreek;
            // Tested on the cleaned text, so surrounding spaces alone never make a phrase.
            this.phrase = this.matchData.Contains(" ");
		}

		protected override String CommandText
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("SELECT *  ");
                builder.Append("FROM Lexicon AS lex ");
                // LOWER on both sides makes the prefix match case-insensitive.
                builder.Append("WHERE LOWER(lex.WordId) LIKE LOWER(@Match) ");

                // Choosing all three languages or none of them gives the same unfiltered query.
                if ((includeEnglish && includeLatin && includeGreek) || (!includeEnglish && !includeLatin && !includeGreek))
                {
                    //all languages                    
                    return builder.ToString();
                }
                
                builder.Append("AND ( ");

                if (includeEnglish)
                {
                    // Each chosen language adds 'lex.LanguageId=<id> OR ' with the id from
                    // EvveliaDefinitions, so the text always ends in 'OR ' at this point.
                    builder.AppendFormat("lex.LanguageId={0} OR ", evveliaDefinition.GetLanguageIdByName(LanguageId.English));
                }

                if (includeLatin)
                {
                    builder.AppendFormat("lex.LanguageId={0} OR ", evveliaDefinition.GetLanguageIdByName(LanguageId.Latin));
                }
                
                if (includeGreek)
                {
                    builder.AppendFormat("lex.LanguageId={0} OR ", evveliaDefinition.GetLanguageIdByName(LanguageId.Greek));
                }

                // Dropping the last three characters removes that trailing 'OR ', so Latin alone
                // gives 'AND ( lex.LanguageId=<la> )'.
                builder.Length = builder.Length - 3;
                builder.Append(")");
                

                return builder.ToString();
            }
        }

        /// <summary>
        /// Picks the first longest word of a phrase, then shortens it into a stem based on its
        /// length.
        /// </summary>
        private string GetMatch()
        {
            string longestWord = string.Empty;
            if (phrase)
            {
                char[] delimiterChars = { ',', ' ', ':' };                    
                string[] words = matchData.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                //Just find the longest word                    
                foreach (string item in words)
                {
                    if (item.Length > longestWord.Length)
                        longestWord = item.Trim().RemoveDiacritics();
                }
            }
            else
            {
                longestWord = matchData;
            }

            // Worked cases: 'beginning' (9) loses 3 to 'begin', 'heaven' (6) loses 2 to 'heav',
            // and 'word' (4) loses 1 to 'wor'. Words under 4 letters, such as 'sea', stay whole.
            string match = longestWord;
            //determined by below if statement
            if (match.Length >= 8)
            {                    
                //8 or greater characters then we remove last 3
                match = longestWord.Substring(0, longestWord.Length - 3);
            }
            else if (match.Length >= 6)
            {                    
                //6 or greater characters then we remove last 2
                match = longestWord.Substring(0, longestWord.Length - 2);
            }
            else if (match.Length >= 4)
            {                   
                //4 or greater characters then we remove last 1
                match = longestWord.Substring(0, longestWord.Length - 1);
            }

            return match;
        }

        protected override CommandType CommandType
        {
            get { return CommandType.Text; }
        }

        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parameters = new List<IDataParameter>();

            DbParameter matchParam = DatabaseAdapter.CreateParameter();
            matchParam.ParameterName = "@Match";
            matchParam.DbType = DbType.String;
            // Any word that starts with the stem matches: "coven%" finds "covenant", and "god%"
            // finds "god" itself.
            matchParam.Value = GetMatch() + "%";
            parameters.Add(matchParam);

            return parameters;
        }

        protected override MapperBase<Lexicon> GetMapper()
        {
            MapperBase<Lexicon> mapper = new LexiconMapper();

            return mapper;
        }
	}
}
