/*
 * Counts, for each library and book, how many indexed word occurrences match a search. The
 * constructor fixes all options, and CommandText builds SQL from them. GetParameters supplies
 * @Word, plus @Phrase for multi-word input, to fit that SQL, and GetMapper supplies
 * ChartDataMapper for the result rows. Testament and language choices become extra conditions on
 * the Library–Book join. A case-insensitive search wraps both sides of each text comparison in
 * LOWER.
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
	public class ChartDataReader : ObjectReader<DataObjects.ChartData>
	{       
        /// <summary>
        /// Search text after trimming and diacritic removal; both SQL parameters are derived from
        /// it.
        /// </summary>
        private string matchData;
        private bool caseSensitive;
        private bool wholeWord;
        private bool english;
        private bool latin;
        private bool greek;
        private bool oldTestment;
        private bool newTestment;        
        private bool phrase;

        /// <summary>
        /// Either empty or LOWER, prefixed to both sides of every text comparison. When empty, the
        /// operands are merely parenthesised, as in '(w.WordId)'.
        /// </summary>
        private string caseFunction;

        private EvveliaDefinitions evveliaDefinition = EvveliaDefinitions.Instance;

		/// <summary>
		/// matchData must not be null, since Trim is called on it directly.
		/// </summary>
		public ChartDataReader(string matchData, bool caseSensitive, bool wholeWord, bool english, bool latin, bool greek, bool oldTestment, bool newTestment)
		{
            //we trim matchData
            this.matchData = matchData.Trim().RemoveDiacritics();           
            this.caseSensitive = caseSensitive;
            this.wholeWord = wholeWord;
            this.english = english;
            this.latin = latin;
            this.greek = greek;
            this.oldTestment = oldTestment;
            this.newTestment = newTestment;
            // Tested after trimming, so only inner spaces make a phrase: ' light ' is a single
            // word, while 'let there' is a phrase.
            this.phrase = this.matchData.Contains(" ");

            this.caseFunction = (caseSensitive) ? string.Empty : "LOWER"; 
		}
        
        protected override String CommandText
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                // COUNT(*) counts every joined row that survives the filters, grouped per library
                // and book.
                builder.Append("SELECT l.LibraryId AS LibraryId, b.BookId AS BookId, COUNT(*) AS Frequency ");

                builder.Append("FROM Library AS l ");
                builder.Append("INNER JOIN Book AS b ");
                builder.Append("ON l.LibraryId = b.LibraryId ");


                //We filter by the library type
                if (!oldTestment || !newTestment)
                {
                    //We should never have None of New or Neither the Old or New Testaments
                    if (oldTestment || newTestment)
                    {
                        //We should only get here if Old or New is checked so no need to check everything
                        builder.Append("AND (");
                        // The testament filter is added only when exactly one testament is chosen,
                        // as 'AND (l.Type=<byte> ) ' on the Library–Book ON clause, so unchosen
                        // libraries drop out of the join. With both or neither chosen, all types
                        // count.
                        if (oldTestment)
                        {
                            builder.Append("l.Type=");
                            builder.Append(((byte)LibraryType.OldTestament).ToString());
                            if (oldTestment && newTestment)
                            {
                                builder.Append(" OR ");
                            }
                        }

                        if (newTestment)
                        {
                            builder.Append("l.Type=");
                            builder.Append(((byte)LibraryType.NewTestament).ToString());
                        }

                        builder.Append(" ) ");
                    }
                }

                //We get the language id from the database by our EvveliaDefinitions
                if (!english || !latin || !greek)
                {
                    // Languages follow the same rule. With one or two of the three chosen, their
                    // ids from EvveliaDefinitions are ORed inside 'AND ( ... )' on the same join.
                    // With all or none chosen, there is no language filter.
                    if (english || latin || greek)
                    {
                        builder.Append("AND ( ");
                      
                        if (english)
                        {
                            builder.Append("l.LanguageId = ");                            
                            builder.Append(evveliaDefinition.GetLanguageIdByName(LanguageId.English));

                            // OR is appended only if another chosen language follows, so English
                            // with Greek gives 'l.LanguageId = <en> OR l.LanguageId = <gr>'.
                            if ((english && greek) || (latin && english))
                            {
                                builder.Append(" OR ");
                            }                            
                        }

                        if (latin)
                        {
                            builder.Append("l.LanguageId = ");

                            builder.Append(evveliaDefinition.GetLanguageIdByName(LanguageId.Latin));
                        
                            if (latin && greek)
                            {
                                builder.Append(" OR ");
                            }
                        }
                       
                        if (greek)
                        {
                            builder.Append("l.LanguageId = ");
                            builder.Append(evveliaDefinition.GetLanguageIdByName(LanguageId.Greek));
                        }
                      
                        builder.Append(" ) ");
                    }
                }
                
                //Now for the word search
                builder.Append("INNER JOIN Chapter ch ");
                // Chapters join on library and book so the later joins can reach the chapter id.
                builder.Append("ON b.LibraryId = ch.LibraryId AND b.BookId = ch.BookId ");
               
                //Now we check to see if we want to check for just the word or for this being part of another word                
                builder.Append("INNER JOIN Word AS w ");
                // The word comparison uses = for whole words and LIKE otherwise, and GetParameters
                // supplies the matching value, bare or wrapped in %.
                builder.AppendFormat("ON {0}(w.WordId) ", caseFunction);

                if (wholeWord)
                {
                    builder.AppendFormat("= {0}(@Word) ", caseFunction);
                }
                else
                {
                    builder.AppendFormat("LIKE {0}(@Word) ", caseFunction);
                }

                builder.Append("INNER JOIN VerseWordMapping AS vwm ");
                // VerseWordMapping ties each word, by id and language, to a location inside the
                // chapter.
                builder.Append("ON w.WordId = vwm.WordId AND w.LanguageId = vwm.LanguageId AND ch.LibraryId = vwm.LibraryId AND ch.BookId = vwm.BookId AND ch.ChapterId = vwm.ChapterId ");
                builder.Append("INNER JOIN Verse AS v ");
                // Verses join on the full five-part key, which adds VerseId and Addendum.
                builder.Append("ON vwm.LibraryId = v.LibraryId AND vwm.BookId = v.BookId AND vwm.ChapterId = v.ChapterId AND vwm.VerseId = v.VerseId AND vwm.Addendum = v.Addendum ");
                
                
                // For a phrase, @Word only matches the longest word, and this clause then demands
                // the whole phrase within the verse XML.
                if(phrase)
                {
                    builder.AppendFormat("WHERE {0}(v.Xml) LIKE {1}(@Phrase) ", caseFunction, caseFunction);                    
                }
                
                builder.Append("GROUP BY l.LibraryId, b.BookId");

                return builder.ToString();
            }
        }

        /// <summary>
        /// Splits the search on commas, spaces and colons and keeps the first longest piece, so 'In
        /// the beginning' gives 'beginning'.
        /// </summary>
        private string GetLongestWord()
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
                // A single word is used as is, already cleaned by the constructor.
                longestWord = matchData;
            }

            return longestWord;
        }

        protected override CommandType CommandType
        {
            get { return CommandType.Text; }
        }

        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parameters = new List<IDataParameter>();

            string longestWord = GetLongestWord();

            DbParameter wordParam = DatabaseAdapter.CreateParameter();
            wordParam.ParameterName = "@Word";
            wordParam.DbType = DbType.String;
            // Whole-word search compares exactly. Otherwise 'light' becomes '%light%', so the LIKE
            // also finds it inside longer words such as 'lightning'.
            wordParam.Value = (wholeWord) ? longestWord : "%" + longestWord + "%";
            parameters.Add(wordParam);

            if (phrase)
            {
                DbParameter phraseParam = DatabaseAdapter.CreateParameter();
                phraseParam.ParameterName = "@Phrase";
                phraseParam.DbType = DbType.String;
                // The full cleaned phrase, wrapped in % so it may sit anywhere in the verse XML.
                phraseParam.Value = "%" + matchData + "%";
                parameters.Add(phraseParam);
            }

            return parameters;
        }

        protected override MapperBase<ChartData> GetMapper()
        {
            MapperBase<ChartData> mapper = new ChartDataMapper();

            return mapper;
        }
	}
}
