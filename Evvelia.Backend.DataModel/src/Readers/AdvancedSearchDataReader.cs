using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Backend.DataModel.Mappers;

namespace Evvelia.Backend.DataModel.Readers
{
    /// <summary>
    /// Finds the verses that the query builder's WHERE clause selects. The clause names the
    /// tables by the aliases l (Library), b (Book), ch (Chapter), v (Verse), w (Word) and vwm
    /// (VerseWordMapping), which this query joins.
    /// </summary>
    public class AdvancedSearchDataReader : ObjectReader<SearchData>
    {
        private string whereClause;

        public AdvancedSearchDataReader(string whereClause)
        {
            this.whereClause = whereClause;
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
                builder.Append("INNER JOIN Chapter AS ch ON b.LibraryId = ch.LibraryId AND b.BookId = ch.BookId ");
                builder.Append("INNER JOIN Verse AS v ON ch.LibraryId = v.LibraryId AND ch.BookId = v.BookId AND ch.ChapterId = v.ChapterId ");
                builder.Append("INNER JOIN VerseWordMapping AS vwm ON v.LibraryId = vwm.LibraryId AND v.BookId = vwm.BookId AND v.ChapterId = vwm.ChapterId AND v.VerseId = vwm.VerseId AND v.Addendum = vwm.Addendum ");
                builder.Append("INNER JOIN Word AS w ON vwm.WordId = w.WordId AND vwm.LanguageId = w.LanguageId ");
                builder.Append(this.whereClause);
                builder.Append(" ORDER BY corder, border, v.ChapterId, v.VerseId, v.Addendum");

                return builder.ToString();
            }
        }

        protected override CommandType CommandType
        {
            get { return CommandType.Text; }
        }

        /// <summary>
        /// The clause carries its values as literals, so there are no parameters.
        /// </summary>
        protected override List<IDataParameter> GetParameters()
        {
            return new List<IDataParameter>();
        }

        protected override MapperBase<SearchData> GetMapper()
        {
            MapperBase<SearchData> mapper = new SearchDataMapper();
            return mapper;
        }
    }
}
