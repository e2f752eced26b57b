/*
 * Turns a quick-search request into a query that returns the matching verses, each with its
 * library, book and sort data. The constructor normalizes the input and decides the filters:
 * testament, a set of languages, case handling, and whether a phrase check is needed. CommandText
 * writes a placeholder for each of these filters, and GetParameters supplies the matching values
 * under the same conditions. The longest word of the input is matched through the VerseWordMapping
 * and Word tables. When the input contains a space, the whole input must also appear in the verse
 * Xml. SearchDataMapper maps the rows.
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
    /// <summary>
    /// Finds the verses for a quick search, with the same filters as ChartDataReader: testament,
    /// language, case and whole word on the longest word, plus a phrase check against the verse
    /// text when the input has several words.
    /// </summary>
    public class SearchDataReader : ObjectReader<SearchData>
    {
        private string matchData;
        private bool wholeWord;
        private bool oldTestment;
        private bool newTestment;
        private bool phrase;
        /// <summary>
        /// Each key is used both as the SQL placeholder in CommandText and as the parameter name in
        /// GetParameters, and each value is that language's id.
        /// </summary>
        private Dictionary<string, byte> languages = new Dictionary<string, byte>();

        /// <summary>
        /// Holds "LOWER" for a case-insensitive search and an empty string for a case-sensitive
        /// one.
        /// </summary>
        private string caseFunction;

        private EvveliaDefinitions evveliaDefinition = EvveliaDefinitions.Instance;

        /// <summary>
        /// matchData must not be null, because Trim is called on it.
        /// </summary>
        public SearchDataReader(string matchData, bool caseSensitive, bool wholeWord, bool english, bool latin, bool greek, bool oldTestment, bool newTestment)
        {
            // Trimming first means that only an inner space, as in "In the beginning", sets
            // phrase. A lone word with trailing blanks does not.
            this.matchData = matchData.Trim().RemoveDiacritics();
            this.wholeWord = wholeWord;
            this.oldTestment = oldTestment;
            this.newTestment = newTestment;
            this.phrase = this.matchData.Contains(" ");
            if (english)
            {
                this.languages.Add("@English", evveliaDefinition.GetLanguageIdByName(LanguageId.English));
            }
            if (latin)
            {
                this.languages.Add("@Latin", evveliaDefinition.GetLanguageIdByName(LanguageId.Latin));
            }
            if (greek)
            {
                this.languages.Add("@Greek", evveliaDefinition.GetLanguageIdByName(LanguageId.Greek));
            }
            // All three or none leave every language.
            if (this.languages.Count == 3)
            {
                this.languages.Clear();
            }
            // With an empty function name, "{0}(w.WordId)" becomes "(w.WordId)", a plain
            // parenthesized column, so the same templates serve both cases.
            this.caseFunction = (caseSensitive) ? string.Empty : "LOWER";
        }

        protected override String CommandText
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                // DISTINCT collapses the repeated rows that appear when several VerseWordMapping
                // rows of one verse match the word.
                builder.Append("SELECT DISTINCT l.LibraryId, l.Type, l.SortOrder AS corder, l.LanguageId, b.BookId, b.SortOrder AS border, ");
                builder.Append("v.ChapterId, v.VerseId, v.Addendum, v.Xml, v.XmlExtra ");
                builder.Append("FROM Library AS l ");
                builder.Append("INNER JOIN Book AS b ON l.LibraryId = b.LibraryId ");

                // One testament only narrows the libraries; both or neither leave them all.
                if (this.oldTestment != this.newTestment)
                {
                    builder.Append("AND l.Type = @Type ");
                }

                // With English and Greek chosen, this writes "AND ( l.LanguageId = @English OR
                // l.LanguageId = @Greek ) ".
                if (this.languages.Count > 0)
                {
                    List<string> conditions = new List<string>();
                    foreach (string name in this.languages.Keys)
                    {
                        conditions.Add("l.LanguageId = " + name);
                    }
                    builder.AppendFormat("AND ( {0} ) ", string.Join(" OR ", conditions.ToArray()));
                }

                builder.Append("INNER JOIN VerseWordMapping AS vwm ON b.LibraryId = vwm.LibraryId AND b.BookId = vwm.BookId ");
                builder.AppendFormat("INNER JOIN Word AS w ON w.WordId = vwm.WordId AND w.LanguageId = vwm.LanguageId AND {0}(w.WordId) ", caseFunction);
                // A whole-word search compares with = against the bare word. Otherwise LIKE is
                // used, and @Word is wrapped in % wildcards.
                builder.AppendFormat(this.wholeWord ? "= {0}(@Word) " : "LIKE {0}(@Word) ", caseFunction);
                builder.Append("INNER JOIN Verse AS v ON vwm.LibraryId = v.LibraryId AND vwm.BookId = v.BookId AND vwm.ChapterId = v.ChapterId AND vwm.VerseId = v.VerseId AND vwm.Addendum = v.Addendum ");

                if (this.phrase)
                {
                    // LIKE treats the phrase as contiguous text, so the words must appear in this
                    // order and with these separators in v.Xml.
                    builder.AppendFormat("WHERE {0}(v.Xml) LIKE {0}(@Phrase) ", caseFunction);
                }

                // The result is ordered by library order, then book order, then chapter, verse and
                // addendum, using the corder and border aliases.
                builder.Append("ORDER BY corder, border, v.ChapterId, v.VerseId, v.Addendum");

                return builder.ToString();
            }
        }

        protected override CommandType CommandType
        {
            get { return CommandType.Text; }
        }

        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parameters = new List<IDataParameter>();

            // The longest word of a phrase finds the candidate verses; the phrase then checks them.
            string longestWord = string.Empty;
            // The split also breaks on ',' and ':', while phrase is set only by a space. Because
            // the comparison is strict (>), the first of several equally long words is kept. For
            // "In the beginning", longestWord is "beginning".
            foreach (string item in this.matchData.Split(new char[] { ',', ' ', ':' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (item.Length > longestWord.Length)
                {
                    longestWord = item;
                }
            }

            DbParameter wordParam = DatabaseAdapter.CreateParameter();
            wordParam.ParameterName = "@Word";
            wordParam.DbType = DbType.String;
            // For an input that is empty after trimming, longestWord stays empty, so @Word becomes
            // "%%", which LIKE matches against every word.
            wordParam.Value = (this.wholeWord) ? longestWord : "%" + longestWord + "%";
            parameters.Add(wordParam);

            if (this.phrase)
            {
                DbParameter phraseParam = DatabaseAdapter.CreateParameter();
                phraseParam.ParameterName = "@Phrase";
                phraseParam.DbType = DbType.String;
                // The value is the whole normalized input, wildcards on both ends, for example
                // "%In the beginning%".
                phraseParam.Value = "%" + this.matchData + "%";
                parameters.Add(phraseParam);
            }

            // This is the same test as in CommandText. Exactly one of the two testament flags
            // makes @Type the library type of that testament.
            if (this.oldTestment != this.newTestment)
            {
                DbParameter typeParam = DatabaseAdapter.CreateParameter();
                typeParam.ParameterName = "@Type";
                typeParam.DbType = DbType.Byte;
                typeParam.Value = (byte)(this.oldTestment ? LibraryType.OldTestament : LibraryType.NewTestament);
                parameters.Add(typeParam);
            }

            foreach (KeyValuePair<string, byte> language in this.languages)
            {
                DbParameter languageParam = DatabaseAdapter.CreateParameter();
                languageParam.ParameterName = language.Key;
                languageParam.DbType = DbType.Byte;
                languageParam.Value = language.Value;
                parameters.Add(languageParam);
            }

            return parameters;
        }

        protected override MapperBase<SearchData> GetMapper()
        {
            MapperBase<SearchData> mapper = new SearchDataMapper();
            return mapper;
        }
    }
}
