/*
 * Reads cross references together with their verse text, chapter summary and library and book
 * metadata, in one of two modes chosen by the constructor. Given a location (library, book,
 * chapter and verse, each optional), it filters CrossReference rows in a subquery and joins back
 * to the linked rows. Given a cross reference id, it looks rows up by that id directly. isSource
 * sets the link direction in both modes, and the ShowCrossReferences setting, read once per
 * instance, decides whether only user-created rows pass. CommandText and GetParameters test the
 * same fields, so every placeholder in the SQL has a matching parameter.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Text;

using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Backend.DataModel.Mappers;
using Evvelia.Common.Configuration;

namespace Evvelia.Backend.DataModel.Readers
{
    public class CrossReferenceExtendedReader : ObjectReader<CrossReference>
    {
        /// <summary>
        /// Chooses which side of a CrossReferenceId/ParentId link is matched, as CommandText shows.
        /// </summary>
        private bool isSource;
        /// <summary>
        /// Shared by all instances; each instance copies its ShowCrossReferences value into
        /// showAll.
        /// </summary>
        private static AppSettings appSettings = AppSettings.Instance;
        private bool showAll;

        private byte? libraryId;
        private byte? bookId;
        private byte? chapterId;
        private byte? verseId;
        /// <summary>
        /// Stays Guid.Empty unless the id constructor sets it, and that value sends CommandText
        /// down the location-filter branch.
        /// </summary>
        private Guid crossReferenceId = Guid.Empty;

        public CrossReferenceExtendedReader()
        {
            // Both other constructors chain here through this(), so showAll is set for every
            // instance.
            showAll = appSettings.ShowCrossReferences;
        }

        public CrossReferenceExtendedReader(bool isSource, Guid crossReferenceId)
            : this()
        {
            this.isSource = isSource;
            this.crossReferenceId = crossReferenceId;
        }

        /// <summary>
        /// Leaves crossReferenceId at Guid.Empty, so this form always uses the location-filter
        /// branch; any of the four ids may be null to skip that filter.
        /// </summary>
        public CrossReferenceExtendedReader(bool isSource, byte? libraryId, byte? bookId, byte? chapterId, byte? verseId = null)
            : this()
        {
            this.libraryId = libraryId;
            this.bookId = bookId;
            this.chapterId = chapterId;
            this.verseId = verseId;
            this.isSource = isSource;
        }

        #region ObjectReader<CrossReference> Members

        protected override string CommandText
        {
            get
            {
                StringBuilder commandText = new StringBuilder();

                commandText.Append("SELECT ");
                // DISTINCT is used only when a library filter is set; in that case ParentId is
                // replaced by a fixed literal below, so rows that differ only by ParentId collapse
                // into one.
                if (libraryId != null)
                {
                    commandText.Append("DISTINCT ");
                }
                commandText.Append("r.LibraryId, ");
                commandText.Append("r.BookId, ");
                commandText.Append("r.ChapterId, ");
                commandText.Append("r.VerseId, ");
                commandText.Append("r.Addendum, ");
                commandText.Append("r.UserCreated, ");
                commandText.Append("r.Range, ");
                commandText.Append("r.CrossReferenceId, ");
                if (libraryId == null)
                {
                    commandText.Append("r.ParentId, ");
                }
                else
                {
                    commandText.Append("'{00000000-0000-0000-0000-000000000000}' AS ParentId, ");
                }
                commandText.Append("c.Type, ");
                commandText.Append("c.SortOrder AS corder, ");
                commandText.Append("c.LanguageId, ");
                commandText.Append("b.SortOrder AS border, ");
                commandText.Append("v.Xml, ");
                commandText.Append("v.XmlExtra, ");
                commandText.Append("ch.Summary ");

                // In the location branch, the bid subquery picks CrossReference rows that match
                // the given ids, and the outer rows are joined to them.
                if (crossReferenceId.CompareTo(Guid.Empty) == 0)
                {
                    commandText.Append("FROM CrossReference r WITH (NOLOCK) ");
                    commandText.Append("INNER JOIN ( ");
                    // With isSource true, the outer row must share both CrossReferenceId and
                    // ParentId with a filtered row. With isSource false the pair is swapped: the
                    // outer row's CrossReferenceId equals the filtered row's ParentId, and its
                    // ParentId equals the filtered row's CrossReferenceId.
                    if (isSource)
                    {
                        commandText.Append("SELECT r.ParentId AS TargetId, r.CrossReferenceId as SourceId ");
                    }
                    else
                    {
                        commandText.Append("SELECT r.ParentId AS SourceId, r.CrossReferenceId as TargetId ");
                    }
                    commandText.Append("FROM CrossReference r WITH (NOLOCK) ");
                    commandText.Append("WHERE ");
                    // 1=1 keeps the WHERE clause valid when no id is given. Each present id adds
                    // AND only if a later id is also present; for bookId 2 and chapterId 5 alone,
                    // the clause is r.BookId=@BookId AND r.ChapterId=@ChapterId.
                    if (libraryId == null && bookId == null && chapterId == null && verseId == null)
                    {
                        commandText.Append("1=1 ");
                    }
                    if (libraryId != null)
                    {
                        commandText.Append("r.LibraryId=@LibraryId ");
                        if (bookId != null || chapterId != null || verseId != null)
                        {
                            commandText.Append("AND ");
                        }
                    }
                    if (bookId != null)
                    {
                        commandText.Append("r.BookId=@BookId ");
                        if (chapterId != null || verseId != null)
                        {
                            commandText.Append("AND ");
                        }
                    }
                    if (chapterId != null)
                    {
                        commandText.Append("r.ChapterId=@ChapterId ");
                        if (verseId != null)
                        {
                            commandText.Append("AND ");
                        }
                    }
                    if (verseId != null)
                    {
                        commandText.Append("r.VerseId=@VerseId ");
                    }
                    // This clause starts with AND, so it follows an id filter or the 1=1 condition.
                    if(!showAll)
                    {
                        commandText.Append(" AND r.UserCreated=@UserCreated ");
                    }
                    // The UserCreated test applies to the subquery rows; the outer rows are
                    // matched only by the id pair.
                    commandText.Append(") AS bid ON ");
                    commandText.Append("r.CrossReferenceId=bid.SourceId AND r.ParentId=bid.TargetId ");
                    // The inner joins to Library, Book, Chapter and Verse drop any cross reference
                    // whose location has no matching row in each of those tables.
                    commandText.Append("INNER JOIN Library c ON ");
                    commandText.Append("r.LibraryId=c.LibraryId ");
                    commandText.Append("INNER JOIN Book b ON ");
                    commandText.Append("r.LibraryId=b.LibraryId AND r.BookId=b.BookId ");
                    commandText.Append("INNER JOIN Chapter ch ON ");
                    commandText.Append("r.LibraryId=ch.LibraryId AND r.BookId=ch.BookId AND r.ChapterId=ch.ChapterId ");
                    commandText.Append("INNER JOIN Verse v ON ");
                    commandText.Append("r.LibraryId=v.LibraryId AND r.BookId=v.BookId AND r.ChapterId=v.ChapterId AND r.VerseId=v.VerseId AND r.Addendum=v.Addendum ");
                }
                else
                {
                    // In the id branch, the reference filter and the optional UserCreated test sit
                    // in the Verse join condition, which for an inner join excludes rows the same
                    // way a WHERE clause would.
                    commandText.Append("FROM CrossReference r WITH (NOLOCK) ");
                    commandText.Append("INNER JOIN Verse v ON ");
                    // With isSource true, this selects rows whose own CrossReferenceId is the
                    // given id; otherwise it returns rows whose ParentId is that id.
                    if (isSource)
                    {
                        commandText.Append("r.CrossReferenceId=@ReferenceId AND ");
                    }
                    else
                    {
                        commandText.Append("r.ParentId=@ReferenceId AND ");
                    }
                    if(!showAll)
                    {
                        commandText.Append("r.UserCreated=@UserCreated AND ");
                    }
                    commandText.Append("r.LibraryId=v.LibraryId AND r.BookId=v.BookId AND r.ChapterId=v.ChapterId AND r.VerseId=v.VerseId AND r.Addendum=v.Addendum ");
                    commandText.Append("INNER JOIN Library c ON ");
                    commandText.Append("r.LibraryId=c.LibraryId ");
                    commandText.Append("INNER JOIN Book b ON ");
                    commandText.Append("r.LibraryId=b.LibraryId AND r.BookId=b.BookId ");
                    commandText.Append("INNER JOIN Chapter ch ON ");
                    commandText.Append("r.LibraryId=ch.LibraryId AND r.BookId=ch.BookId AND r.ChapterId=ch.ChapterId ");
                }
                // Rows are sorted by library and book SortOrder, then by chapter, verse and
                // addendum numbers.
                commandText.Append("ORDER BY c.SortOrder, b.SortOrder, r.ChapterId, r.VerseId, r.Addendum");
                return commandText.ToString();
            }
        }

        protected override CommandType CommandType
        {
            get { return CommandType.Text; }
        }

        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parms = new List<IDataParameter>();
            // Each location parameter is added only when its field is non-null, matching the
            // clauses CommandText appended.
            if (libraryId != null)
            {
                DbParameter prm = DatabaseAdapter.CreateParameter();
                prm.ParameterName = "@LibraryId";
                prm.DbType = DbType.Byte;
                prm.Value = libraryId;
                parms.Add(prm);
            }
            if (bookId != null)
            {
                DbParameter prm = DatabaseAdapter.CreateParameter();
                prm.ParameterName = "@BookId";
                prm.DbType = DbType.Byte;
                prm.Value = bookId;
                parms.Add(prm);
            }
            if (chapterId != null)
            {
                DbParameter prm = DatabaseAdapter.CreateParameter();
                prm.ParameterName = "@ChapterId";
                prm.DbType = DbType.Byte;
                prm.Value = chapterId;
                parms.Add(prm);
            }
            if (verseId != null)
            {
                DbParameter prm = DatabaseAdapter.CreateParameter();
                prm.ParameterName = "@VerseId";
                prm.DbType = DbType.Byte;
                prm.Value = verseId;
                parms.Add(prm);
            }
            // @ReferenceId appears only in the id branch, so it is added only when
            // crossReferenceId differs from Guid.Empty.
            if (crossReferenceId.CompareTo(Guid.Empty) != 0)
            {
                DbParameter prm = DatabaseAdapter.CreateParameter();
                prm.ParameterName = "@ReferenceId";
                prm.DbType = DbType.Guid;
                prm.Value = crossReferenceId;
                parms.Add(prm);
            }
            // The value is true, so with showAll false only rows that have UserCreated set are
            // returned.
            if(!showAll)
            {
                DbParameter prm = DatabaseAdapter.CreateParameter();
                prm.ParameterName = "@UserCreated";
                prm.DbType = DbType.Boolean;
                prm.Value = true;
                parms.Add(prm);
            }
            return parms;
        }

        protected override MapperBase<CrossReference> GetMapper()
        {
            // Each row is mapped to a CrossReference by CrossReferenceExtendedMapper.
            MapperBase<CrossReference> mapper = new CrossReferenceExtendedMapper();
            return mapper;
        }

        #endregion
    }
}
