/*
 * Exercises DataAccess directly against the shared sample database. The read tests check counts,
 * order and filters of libraries, books, chapters, verses, searches and links. Each write test
 * inserts rows under a fresh Guid, reads them back, and deletes them again. These tests assert the
 * affected-row count that the Insert, Update and Delete methods return. The last test exports
 * places to a temp XML file and imports it again, including a file whose value can't be written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.ObjectModel;
using System.Linq;
using Evvelia.Backend.DataAccess;
using Evvelia.Backend.DataAccess.Import;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Common.Configuration;
using Evvelia.Common.Types;
using Xunit;

namespace Evvelia.Tests
{
    /// <summary>
    /// The data layer through DataAccess, on the database that DatabaseFixture builds from the
    /// sample modules (Douay Rheims OT = 1 and Latin Vulgate OT = 211; Genesis 1-2, Exodus 1; their New
    /// Testament counterparts Douay Rheims NT = 2 and Latin Vulgate NT = 212: Matthew 1).
    /// </summary>
    [Collection(DatabaseCollection.Name)]
    public class BackendTests
    {
        /// <summary>
        /// The two Old Testament library ids, for the overloads that take several libraries at
        /// once.
        /// </summary>
        private static readonly List<byte> Both = new List<byte> { 1, 211 };
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own DataAccess.
        /// </summary>
        private readonly DataAccess dal = new DataAccess();

        public BackendTests(DatabaseFixture database)
        {
        }

        [Fact]
        public void LibrariesBooksAndChaptersInOrder()
        {
            Assert.Equal(new[] { "Douay Rheims OT", "Latin Vulgate OT", "Douay Rheims NT", "Latin Vulgate NT" }, dal.GetLibraryItems().Select(l => l.LongName));
            // Six books: Genesis and Exodus in each of the two Old Testament libraries, plus
            // Matthew in each of the two New Testament ones.
            Assert.Equal(6, dal.GetBookItems().Count);
            // A null second argument returns every book of the library, while 1 narrows the result
            // to a single book.
            Assert.Equal(new[] { "Genesis", "Exodus" }, dal.GetBookExtendedItems(1, null).Select(b => b.LongName));
            Assert.Equal(LanguageId.Latin, (LanguageId)dal.GetBookExtendedItems(211, 1).Single().LanguageId);
            // Eight chapters: Genesis 1-2 and Exodus 1 in two libraries (3 × 2 = 6), plus Matthew
            // 1 in two libraries.
            Assert.Equal(8, dal.GetChapterItems().Count);
            // The last chapter of Genesis is followed by the first of Exodus.
            Assert.Equal(new[] { "1:1", "1:2", "2:1" }, dal.GetChapterExtendedItems(1, null).Select(c => c.BookId + ":" + c.ChapterId));
            Assert.Equal(1, dal.GetSchemaVersion().SchemaVersionId);
        }

        [Fact]
        public void VersesOfOneOrMoreLibrariesAndBlocks()
        {
            Collection<Verse> verses = dal.GetVerseExtendedItems(1, 1, 1);
            Assert.Equal(3, verses.Count);
            Assert.Equal("In the beginning God created heaven, and earth.", verses[0].Text);
            // The list overload takes the Both ids in one call.
            Assert.Equal(2, dal.GetVerseExtendedItems(Both, 2, 1, 2).Count);
            Assert.StartsWith("In principio creavit Deus", dal.GetVerseBlock(211, 1, 1, 1, 1));
            Assert.Contains("Terra autem", dal.GetVerseBlock(211, 1, 1, 1, 1));
            // An argument past the sample's data yields an empty collection, not an exception.
            Assert.Empty(dal.GetVerseExtendedItems(1, 1, 9));
        }

        [Fact]
        public void SearchFiltersAndAnEmptySearch()
        {
            // A phrase in English Old Testament libraries only; the Latin "Deus" is left out by the language
            // filter, and Genesis by the New Testament filter.
            Assert.Single(dal.GetSearchDataItems("light made", false, false, true, false, false, true, false));
            Assert.Empty(dal.GetSearchDataItems("Deus", false, true, true, false, false, true, true));
            Assert.DoesNotContain(dal.GetSearchDataItems("God", false, true, true, true, true, false, true), r => r.LibraryId == 1);
            // A word found in no text gives an empty result both from the search and from the
            // chart query.
            Assert.Empty(dal.GetSearchDataItems("zebra", false, false, true, true, true, true, true));
            Assert.Empty(dal.GetChartDataItems("zebra", false, false, true, true, true, true, true));
        }

        [Fact]
        public void BookMarkFootnoteIsUpdated()
        {
            // A fresh Guid keeps the test's row apart from the sample rows; Insert returns 1 for
            // the one row it writes.
            Guid id = Guid.NewGuid();
            Assert.Equal(1, dal.InsertBookMark(id, 1, 2, 1, 2, 0, 1, true, "Juda"));
            BookMark mark = dal.GetBookMarkExtendedItems(id).Single();
            mark.Footnote = "The tribe of Juda";
            Assert.Equal(1, dal.UpdateBookMark(mark));
            Assert.Equal("The tribe of Juda", dal.GetBookMarkExtendedItems(id).Single().Footnote);
            // Deleting last removes what the test added. If an assert fails before this line, the
            // row stays in the shared database.
            Assert.Equal(1, dal.DeleteBookMark(id));
        }

        [Fact]
        public void IdsAndDaysThatAreNotThereFindAndChangeNothing()
        {
            Guid id = Guid.NewGuid();
            Assert.Empty(dal.GetBookMarkExtendedItems(id));
            // Deleting an id that isn't stored returns 0 rows rather than failing.
            Assert.Equal(0, dal.DeleteBookMark(id));
            Assert.Equal(0, dal.DeleteCrossReference(id, Guid.NewGuid()));
            Assert.Empty(dal.GetNoteBookItems(id));
            Assert.Empty(dal.GetAtlasItems(id));
            Assert.Empty(dal.GetCalendarDayItem(new DateTime(2026, 6, 1)));
        }

        [Fact]
        public void BookLinksOfAChapter()
        {
            // Single holds only because the sample has exactly one link for this chapter across
            // both libraries.
            BookLink link = dal.GetBookLinkExtendedItems(Both, 1, 1).Single();
            Assert.Equal("Michelangelo", link.Author);
            Assert.Equal(link.Url, dal.GetBookLinkItems(link.BookLinkId).Single().Url);

            Guid id = Guid.NewGuid();
            Assert.Equal(1, dal.InsertBookLink(id, 211, 2, 1, 1, 0, 1, true, "Exodus", "Anonymous", "http://127.0.0.1/exodus.png"));
            // The four-number overload narrows the result to the new link alone.
            Assert.Equal("Exodus", dal.GetBookLinkExtendedItems(Both, 2, 1, 1).Single().Title);
            Assert.Equal(1, dal.DeleteBookLink(id));
            Assert.Empty(dal.GetBookLinkItems(id));
        }

        [Fact]
        public void ProjectsAndTheirRecords()
        {
            // A project's own row is the one whose RecordId is Guid.Empty and whose type is
            // Project.
            Project root = dal.GetProjectItems(null, Guid.Empty, (byte)ProjectType.Project).Single(p => p.Name == "Creation");
            Assert.Equal(ProjectType.BookMark, dal.GetProjectItems(root.ProjectId, null, (byte)ProjectType.BookMark).Single().Type);

            Guid id = Guid.NewGuid();
            Assert.Equal(1, dal.InsertProject(new Project { ProjectId = id, RecordId = Guid.Empty, Type = ProjectType.Project, Name = "Exodus" }));
            // A record row shares the project's ProjectId but carries its own RecordId and type.
            Assert.Equal(1, dal.InsertProject(id, Guid.NewGuid(), (byte)ProjectType.Atlas, "Egypt"));
            // The project's own row is read before its records, whose names may sort first.
            Assert.Equal("Exodus", dal.GetProjectItems().First(p => p.ProjectId == id).Name);
            Assert.Equal(1, dal.UpdateProject(id, ProjectType.Project, "Exodus study"));
            Assert.Contains(dal.GetProjectItems(), p => p.Name == "Exodus study");
            // Deleting with a null record removes 2 rows: the project row and its Atlas record.
            Assert.Equal(2, dal.DeleteProject(id, null));
            Assert.Empty(dal.GetProjectItems(id, null, null));
        }

        [Fact]
        public void PlacesExportedAsPlainXmlAreImported()
        {
            Guid place = Guid.NewGuid();
            dal.InsertAtlas(place, "Goshen", "Goshen", (byte)AtlasLocationType.Region, 1, 5, 30.8, 31.8, true, string.Empty);
            string places = Path.Combine(Path.GetTempPath(), place + ".xml");
            // ExportAtlas and ImportAtlas return 0 on success, and ImportAtlas returns -1 on
            // failure, as asserted below.
            Assert.Equal(0, dal.ExportAtlas(places));
            Assert.Contains("Goshen", File.ReadAllText(places));

            dal.DeleteAtlas(place);
            Assert.Equal(0, dal.ImportAtlas(places));
            // After the delete, the import restores the place under its original id.
            Assert.Equal(30.8, dal.GetAtlasItems(place).Single().Latitude);

            // A file whose row can't be written fails the import and leaves the stored rows in place.
            File.WriteAllText(places, File.ReadAllText(places).Replace(place.ToString(), Guid.NewGuid().ToString()).Replace("30.8", "north"));
            Assert.Equal(-1, dal.ImportAtlas(places));
            Assert.Equal(30.8, dal.GetAtlasItems(place).Single().Latitude);
            dal.DeleteAtlas(place);
        }
    }
}
