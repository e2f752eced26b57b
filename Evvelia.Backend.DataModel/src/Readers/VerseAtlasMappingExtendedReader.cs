/*
 * Reads atlas entries joined with their verse mappings for a set of libraries. The results can be
 * narrowed by book, chapter, verse or verse range, and addendum, and they are ordered by library,
 * book, chapter, verse and addendum. Both tables have a UserCreated column, so the select list
 * renames them AtlasUserCreated and MarkerUserCreated for the mapper. Library ids become numbered
 * OR conditions in the join, and the other filters go into a WHERE clause that GetParameters binds
 * from the same nullable fields. VerseAtlasMappingExtendedMapper turns each row into a
 * VerseAtlasMapping.
 */
namespace Evvelia.Backend.DataModel.Readers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;

    using Evvelia.Backend.DataModel.DataObjects;
    using Evvelia.Backend.DataModel.Mappers;

    public class VerseAtlasMappingExtendedReader : ObjectReader<VerseAtlasMapping>
    {
        /// <summary>
        /// Each id adds one OR'ed condition. The list is read each time the command or its
        /// parameters are built.
        /// </summary>
        List<byte> libraryIds;
        byte? bookId;
        byte? chapterId;
        byte? verseId;
        byte? addendum;
        /// <summary>
        /// Width of the verse range. It changes the query only when verseId is also set.
        /// </summary>
        byte? range;

        #region Construction

        public VerseAtlasMappingExtendedReader(List<byte> libraryIds, byte? bookId, byte? chapterId, byte? verseId, byte? addendum, byte? range)
        {
            this.libraryIds = libraryIds;
            this.bookId = bookId;
            this.chapterId = chapterId;
            this.verseId = verseId;
            this.addendum = addendum;
            this.range = range;
        }

        #endregion

        #region ObjectReader

        protected override string CommandText
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT a.AtlasId, ");
                sb.Append("a.MatchId, ");
                sb.Append("a.Type, ");
                sb.Append("a.Weight, ");
                sb.Append("a.ZoomVisible, ");
                sb.Append("a.UserCreated AS AtlasUserCreated, ");
                sb.Append("a.Title, ");
                sb.Append("a.Latitude, ");
                sb.Append("a.Longitude, ");
                sb.Append("a.Comment, ");
                sb.Append("v.LibraryId, ");
                sb.Append("v.BookId, ");
                sb.Append("v.ChapterId, ");
                sb.Append("v.VerseId, ");
                sb.Append("v.Addendum, ");
                sb.Append("v.UserCreated AS MarkerUserCreated, ");
                sb.Append("v.Range ");
                sb.Append("FROM Atlas a WITH (NOLOCK) ");
                sb.Append("INNER JOIN VerseAtlasMapping v ON ");
                sb.Append("a.AtlasId=v.AtlasId AND (");

                // Ids [3, 5] give (v.LibraryId=@LibraryId0 OR v.LibraryId=@LibraryId1 ), with OR
                // only between entries.
                int counter = 0;
                foreach (byte id in this.libraryIds)
                {
                    sb.AppendFormat("v.LibraryId=@LibraryId{0} ", counter);
                    counter++;
                    if (counter < this.libraryIds.Count)
                    {
                        sb.Append("OR ");
                    }
                }
                sb.Append(") ");

                // Each condition below ends in 'AND ', and the length cut further on strips it
                // from the last one.
                sb.Append("WHERE ");
                if (this.bookId.HasValue)
                {
                    sb.Append("v.BookId=@BookId AND ");
                }
                if (this.chapterId.HasValue)
                {
                    sb.Append("v.ChapterId=@ChapterId AND ");
                }
                // Without a range the verse must match exactly. With a range, the two-sided test
                // below takes its place.
                if (this.verseId.HasValue && !this.range.HasValue)
                {
                    sb.Append("v.VerseId=@VerseId AND ");
                }
                if (this.verseId.HasValue && this.range.HasValue)
                {
                    // Inclusive bounds: verse 10 with range 3 covers verses 10 to 13.
                    sb.Append("v.VerseId>=@VerseId AND v.VerseId<=(@VerseId+@RangeId) AND ");
                }
                if (this.addendum.HasValue)
                {
                    sb.Append("v.Addendum=@Addendum  AND ");
                }
                // For book 2 and chapter 3 this leaves WHERE v.BookId=@BookId AND
                // v.ChapterId=@ChapterId before ORDER BY. The extra space in the Addendum
                // condition only leaves harmless trailing blanks.
                sb.Length -= 4; // Remove the last 'AND '
                sb.Append("ORDER BY v.LibraryId, v.BookId, v.ChapterId, v.VerseId, v.Addendum");
                
                return sb.ToString();
            }
        }

        protected override CommandType CommandType { get { return CommandType.Text; } }

        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parameters = new List<IDataParameter>();

            // Uses the same order and numbering as CommandText, so the names and values line up.
            int counter = 0;
            foreach (byte id in this.libraryIds)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = string.Format("@LibraryId{0}", counter);
                parameter.DbType = DbType.Byte;
                parameter.Value = id;
                parameters.Add(parameter);
                counter++;
            }

            if (this.bookId.HasValue)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@BookId";
                parameter.DbType = DbType.Byte;
                parameter.Value = this.bookId;
                parameters.Add(parameter);
            }

            if (this.chapterId.HasValue)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@ChapterId";
                parameter.DbType = DbType.Byte;
                parameter.Value = this.chapterId;
                parameters.Add(parameter);
            }

            if (this.verseId.HasValue)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@VerseId";
                parameter.DbType = DbType.Byte;
                parameter.Value = this.verseId;
                parameters.Add(parameter);
            }

            if (this.addendum.HasValue)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@Addendum";
                parameter.DbType = DbType.Byte;
                parameter.Value = this.addendum;
                parameters.Add(parameter);
            }

            // Named @RangeId to match the upper bound @VerseId+@RangeId in CommandText.
            if (this.range.HasValue)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@RangeId";
                parameter.DbType = DbType.Byte;
                parameter.Value = this.range;
                parameters.Add(parameter);
            }

            return parameters;
        }

        protected override MapperBase<VerseAtlasMapping> GetMapper()
        {
            MapperBase<VerseAtlasMapping> mapper = new VerseAtlasMappingExtendedMapper();
            return mapper;
        }

        #endregion
    }
}
