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
        private bool english;
        private bool latin;
        private bool greek;
        private bool oldTestment;
        private bool newTestment;
        private bool phrase;

        private string caseParameter;

        private EvveliaDefinitions evveliaDefinition = EvveliaDefinitions.Instance;

        public SearchDataReader(string matchData, bool caseSensitive, bool wholeWord, bool english, bool latin, bool greek, bool oldTestment, bool newTestment)
        {
            this.matchData = matchData.Trim().RemoveDiacritics();
            this.wholeWord = wholeWord;
            this.english = english;
            this.latin = latin;
            this.greek = greek;
            this.oldTestment = oldTestment;
            this.newTestment = newTestment;
            this.phrase = this.matchData.Contains(" ");
            this.caseParameter = (caseSensitive) ? string.Empty : "LOWER";
        }

        protected override String CommandText
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("SELECT DISTINCT l.LibraryId, l.Type, l.SortOrder AS corder, l.LanguageId, b.BookId, b.SortOrder AS border, ");
                builder.Append("v.ChapterId, v.VerseId, v.Addendum, v.Xml, v.XmlExtra ");
                builder.Append("FROM Library AS l ");
                builder.Append("INNER JOIN Book AS b ON l.LibraryId = b.LibraryId ");

                // One testament only narrows the libraries; both or neither leave them all.
                if (this.oldTestment != this.newTestment)
                {
                    builder.AppendFormat("AND l.Type={0} ", (byte)(this.oldTestment ? LibraryType.OldTestament : LibraryType.NewTestament));
                }

                List<string> languages = new List<string>();
                if (this.english)
                {
                    languages.Add("l.LanguageId = " + evveliaDefinition.GetLanguageIdByName(LanguageId.English));
                }
                if (this.latin)
                {
                    languages.Add("l.LanguageId = " + evveliaDefinition.GetLanguageIdByName(LanguageId.Latin));
                }
                if (this.greek)
                {
                    languages.Add("l.LanguageId = " + evveliaDefinition.GetLanguageIdByName(LanguageId.Greek));
                }
                // All three or none leave every language.
                if (languages.Count > 0 && languages.Count < 3)
                {
                    builder.AppendFormat("AND ( {0} ) ", string.Join(" OR ", languages.ToArray()));
                }

                builder.Append("INNER JOIN VerseWordMapping AS vwm ON b.LibraryId = vwm.LibraryId AND b.BookId = vwm.BookId ");
                builder.AppendFormat("INNER JOIN Word AS w ON w.WordId = vwm.WordId AND w.LanguageId = vwm.LanguageId AND {0}(w.WordId) ", caseParameter);
                builder.AppendFormat(this.wholeWord ? "= {0}(@Word) " : "LIKE {0}(@Word) ", caseParameter);
                builder.Append("INNER JOIN Verse AS v ON vwm.LibraryId = v.LibraryId AND vwm.BookId = v.BookId AND vwm.ChapterId = v.ChapterId AND vwm.VerseId = v.VerseId AND vwm.Addendum = v.Addendum ");

                if (this.phrase)
                {
                    builder.AppendFormat("WHERE {0}(v.Xml) LIKE {0}(@Phrase) ", caseParameter);
                }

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
            wordParam.Value = (this.wholeWord) ? longestWord : "%" + longestWord + "%";
            parameters.Add(wordParam);

            if (this.phrase)
            {
                DbParameter phraseParam = DatabaseAdapter.CreateParameter();
                phraseParam.ParameterName = "@Phrase";
                phraseParam.DbType = DbType.String;
                phraseParam.Value = "%" + this.matchData + "%";
                parameters.Add(phraseParam);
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
