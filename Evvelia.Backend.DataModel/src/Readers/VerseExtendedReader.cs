/*
 * Builds a verse query over one or more libraries with optional book, chapter, verse, addendum and
 * range filters. It uses the same joins and result columns as the block reader, with a
 * VerseExtendedMapper for the rows. The constructor stores the filters; CommandText adds a
 * condition for each one present, and GetParameters adds the matching parameter, so both must be
 * changed together. Library ids are numbered by their position in the list, which ties each
 * @LibraryIdN placeholder to its value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Evvelia.Common.Types;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Backend.DataModel.Mappers;
using Evvelia.Backend.DataModel;

namespace Evvelia.Backend.DataModel.Readers {
    public class VerseExtendedReader : ObjectReader<Verse> {
        /// <summary>
        /// One OR'd condition and one parameter are made for each entry, in list order.
        /// </summary>
        List<byte> libraryIds;
        Nullable<byte> bookId;
        Nullable<byte> chapterId;
        Nullable<byte> verseId;
        Nullable<byte> addendum;
        /// <summary>
        /// Range narrows the query only together with verseId, where it widens the exact verse
        /// match into a span.
        /// </summary>
        Nullable<byte> range;
        
        public VerseExtendedReader() { }
        
        public VerseExtendedReader(List<byte> libraryIds, Nullable<byte> bookId, Nullable<byte> chapterId, Nullable<byte> verseId = null, Nullable<byte> addendum = null, Nullable<byte> range = null) {
            this.libraryIds = libraryIds;
            this.bookId = bookId;
            this.chapterId = chapterId;
            this.verseId = verseId;
            this.addendum = addendum;
            this.range = range;
        }

        protected override string CommandText
        {
            get
            {
                var builder = new StringBuilder();
                builder.Append("SELECT v.LibraryId, ");
                builder.Append("v.BookId, ");
                builder.Append("v.ChapterId, ");
                builder.Append("v.VerseId, ");
                builder.Append("v.Addendum, ");
                builder.Append("c.Type, ");
                builder.Append("c.SortOrder AS corder, ");
                builder.Append("c.LanguageId, ");
                builder.Append("b.SortOrder AS border, ");
                builder.Append("v.Xml, ");
                builder.Append("v.XmlExtra, ");
                builder.Append("ch.Summary ");
                builder.Append("FROM Library c WITH (NOLOCK) ");

                // For ids [1, 4] this emits (c.LibraryId=@LibraryId0 OR c.LibraryId=@LibraryId1 ),
                // so any listed library matches.
                builder.Append("INNER JOIN Book b ON c.LibraryId=b.LibraryId AND (");
                int i = 0;
                foreach (byte lid in this.libraryIds) {
                    builder.AppendFormat("c.LibraryId=@LibraryId{0} ", i);
                    i++;
                    // OR goes only between conditions: i has already been incremented, so the test
                    // fails after the last id.
                    if (i < libraryIds.Count) builder.Append("OR ");
                }
                builder.Append(") ");
                   
                builder.Append("INNER JOIN Chapter ch ON b.LibraryId=ch.LibraryId AND b.BookId=ch.BookId ");
                if (this.bookId.HasValue)
                    builder.Append("AND b.BookId=@BookId ");

                
                builder.Append("INNER JOIN Verse v ON v.LibraryId=ch.LibraryId AND v.BookId=ch.BookId AND v.ChapterId=ch.ChapterId ");
                if (this.chapterId.HasValue)
                    builder.Append("AND v.ChapterId=@ChapterId ");

                // There are three verse cases. verseId alone matches one verse; verseId with range
                // matches VerseId through VerseId plus range, so 10 and 3 give verses 10 to 13;
                // range without verseId adds no verse condition.
                if (this.verseId.HasValue && !this.range.HasValue)
                    builder.Append("AND v.VerseId=@VerseId ");

                if (this.verseId.HasValue && this.range.HasValue)
                    builder.Append("AND v.VerseId>=@VerseId AND v.VerseId<=(@VerseId+@RangeId) ");

                // Addendum is filtered independently of the verse cases above.
                if (this.addendum.HasValue)
                    builder.Append("AND v.Addendum=@Addendum ");
                    
                // Rows with the same book order, chapter, verse and addendum come out next to each
                // other, ordered by each library's SortOrder.
                builder.Append("ORDER BY border, v.ChapterId, v.VerseId, v.Addendum, corder");

                return builder.ToString();
            }
        }

        protected override CommandType CommandType
        {
            get { return CommandType.Text; }
        }

        protected override List<IDataParameter> GetParameters()
        {
            var list = new List<IDataParameter>();

            // i restarts at 0 and walks the list in the same order as CommandText, so @LibraryId0
            // gets the first id.
            int i = 0;
            foreach (byte lid in this.libraryIds) {
                var paramLibraryId = DatabaseAdapter.CreateParameter();
                paramLibraryId.ParameterName = string.Format("@LibraryId{0}", i);
                paramLibraryId.DbType = DbType.Byte;
                paramLibraryId.Value = lid;

                list.Add(paramLibraryId);
                i++;
            }

            if (this.bookId.HasValue) {
                var paramBookId = DatabaseAdapter.CreateParameter();
                paramBookId.ParameterName = "@BookId";
                paramBookId.DbType = DbType.Byte;
                // Assigning the Nullable boxes its underlying byte, because HasValue was just
                // checked.
                paramBookId.Value = bookId;

                list.Add(paramBookId);
            }

            if (this.chapterId.HasValue) {
                var paramChapterId = DatabaseAdapter.CreateParameter();
                paramChapterId.ParameterName = "@ChapterId";
                paramChapterId.DbType = DbType.Byte;
                paramChapterId.Value = chapterId;

                list.Add(paramChapterId);
            }

            if (this.verseId.HasValue) {
                var paramVerseId = DatabaseAdapter.CreateParameter();
                paramVerseId.ParameterName = "@VerseId";
                paramVerseId.DbType = DbType.Byte;
                paramVerseId.Value = verseId;

                list.Add(paramVerseId);
            }

            if (this.addendum.HasValue) {
                var paramAddendum = DatabaseAdapter.CreateParameter();
                paramAddendum.ParameterName = "@Addendum";
                paramAddendum.DbType = DbType.Byte;
                paramAddendum.Value = addendum;

                list.Add(paramAddendum);
            }

            // @RangeId is added whenever range is set, regardless of verseId.
            if (this.range.HasValue) {
                var paramRangeId = DatabaseAdapter.CreateParameter();
                paramRangeId.ParameterName = "@RangeId";
                paramRangeId.DbType = DbType.Byte;
                paramRangeId.Value = range;

                list.Add(paramRangeId);
            }

            return list;
        }

        protected override MapperBase<Verse> GetMapper()
        {
            MapperBase<Verse> mapper = new VerseExtendedMapper();
            return mapper;
        }
    }
}
