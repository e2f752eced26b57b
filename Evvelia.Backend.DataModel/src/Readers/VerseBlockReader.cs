/*
 * Fetches a contiguous block of verses from one library, book and chapter by joining Library,
 * Book, Chapter and Verse, and hands each row to a VerseBlockMapper. Every filter is required: the
 * constructor takes all six address values, and GetParameters always supplies all six parameters
 * that CommandText references. Each result row carries the chapter summary and the library and
 * book sort orders alongside the verse text columns.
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
    public class VerseBlockReader : ObjectReader<Verse> {
        /// <summary>
        /// Address of the first verse of the block. All six fields are fixed at construction and
        /// read each time the query or the parameters are built.
        /// </summary>
        byte libraryId;
        byte bookId;
        byte chapterId;
        byte verseId;
        byte addendum;
        /// <summary>
        /// Number of verses after verseId to include; 0 returns only the one verse.
        /// </summary>
        byte range;
        
        public VerseBlockReader(byte libraryId, byte bookId, byte chapterId, byte verseId, byte addendum, byte range) {
            this.libraryId = libraryId;
            this.bookId = bookId;
            this.chapterId = chapterId;
            this.verseId = verseId;
            this.addendum = addendum;
            this.range = range;
        }
        
        protected override string CommandText {
            get {
                var builder = new StringBuilder();
                builder.Append("SELECT v.LibraryId, ");
                builder.Append("v.BookId, ");
                builder.Append("v.ChapterId, ");
                builder.Append("v.VerseId, ");
                builder.Append("v.Addendum, ");
                builder.Append("c.Type, ");
                // The aliases corder and border keep the two SortOrder columns apart in the result
                // and are reused in ORDER BY.
                builder.Append("c.SortOrder AS corder, ");
                builder.Append("c.LanguageId, ");
                builder.Append("b.SortOrder AS border, ");
                builder.Append("v.Xml, ");
                builder.Append("v.XmlExtra, ");
                builder.Append("ch.Summary ");
                // NOLOCK is a SQL Server table hint that reads Library without taking shared
                // locks.
                builder.Append("FROM Library c WITH (NOLOCK) ");

                builder.Append("INNER JOIN Book b ON c.LibraryId=b.LibraryId ");
                // The library, book and chapter filters sit in the join conditions rather than in
                // a WHERE clause; for inner joins the rows returned are the same.
                builder.Append("AND c.LibraryId=@LibraryId ");
                
                builder.Append("INNER JOIN Chapter ch ON b.LibraryId=ch.LibraryId AND b.BookId=ch.BookId ");
                builder.Append("AND b.BookId=@BookId ");
                
                builder.Append("INNER JOIN Verse v ON v.LibraryId=ch.LibraryId AND v.BookId=ch.BookId AND v.ChapterId=ch.ChapterId ");
                builder.Append("AND v.ChapterId=@ChapterId ");
                
                // The span is inclusive: VerseId 3 with range 2 selects verses 3, 4 and 5.
                builder.Append("AND v.VerseId>=@VerseId AND v.VerseId<=(@VerseId+@RangeId) ");
                builder.Append("AND v.Addendum=@Addendum ");
                
                // Rows are sorted by book order, then chapter, verse and addendum, with library
                // order last.
                builder.Append("ORDER BY border, v.ChapterId, v.VerseId, v.Addendum, corder");
                return builder.ToString();
            }
        }
        
        protected override CommandType CommandType { get { return CommandType.Text; } }

        /// <summary>
        /// Parameter names must match the placeholders in CommandText exactly, and all are sent as
        /// DbType.Byte.
        /// </summary>
        protected override List<IDataParameter> GetParameters() {
            List<IDataParameter> list = new List<IDataParameter>();

            var paramLibraryId = DatabaseAdapter.CreateParameter();
            paramLibraryId.ParameterName = "@LibraryId";
            paramLibraryId.DbType = DbType.Byte;
            paramLibraryId.Value = libraryId;

            list.Add(paramLibraryId);
            
            var paramBookId = DatabaseAdapter.CreateParameter();
            paramBookId.ParameterName = "@BookId";
            paramBookId.DbType = DbType.Byte;
            paramBookId.Value = bookId;

            list.Add(paramBookId);
            
            var paramChapterId = DatabaseAdapter.CreateParameter();
            paramChapterId.ParameterName = "@ChapterId";
            paramChapterId.DbType = DbType.Byte;
            paramChapterId.Value = chapterId;

            list.Add(paramChapterId);
            
            var paramVerseId = DatabaseAdapter.CreateParameter();
            paramVerseId.ParameterName = "@VerseId";
            paramVerseId.DbType = DbType.Byte;
            paramVerseId.Value = verseId;

            list.Add(paramVerseId);
            
            var paramAddendum = DatabaseAdapter.CreateParameter();
            paramAddendum.ParameterName = "@Addendum";
            paramAddendum.DbType = DbType.Byte;
            paramAddendum.Value = addendum;

            list.Add(paramAddendum);
            
            var paramRangeId = DatabaseAdapter.CreateParameter();
            paramRangeId.ParameterName = "@RangeId";
            paramRangeId.DbType = DbType.Byte;
            paramRangeId.Value = range;

            list.Add(paramRangeId);

            return list;
        }
        
        protected override MapperBase<Verse> GetMapper() {
            MapperBase<Verse> mapper = new VerseBlockMapper();
            return mapper;
        }
    }
}
