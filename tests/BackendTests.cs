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
    /// sample modules (Douay Rheims OT = 1 and Latin Vulgate OT = 211; Genesis 1-2, Exodus 1).
    /// </summary>
    [Collection(DatabaseCollection.Name)]
    public class BackendTests
    {
        private static readonly List<byte> Both = new List<byte> { 1, 211 };
        private readonly DataAccess dal = new DataAccess();

        public BackendTests(DatabaseFixture database)
        {
        }

        [Fact]
        public void LibrariesBooksAndChaptersInOrder()
        {
            Assert.Equal(new[] { "Douay Rheims OT", "Latin Vulgate OT" }, dal.GetLibraryItems().Select(l => l.LongName));
            Assert.Equal(4, dal.GetBookItems().Count);
            Assert.Equal(new[] { "Genesis", "Exodus" }, dal.GetBookExtendedItems(1, null).Select(b => b.LongName));
            Assert.Equal(LanguageId.Latin, (LanguageId)dal.GetBookExtendedItems(211, 1).Single().LanguageId);
            Assert.Equal(6, dal.GetChapterItems().Count);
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
            Assert.Equal(2, dal.GetVerseExtendedItems(Both, 2, 1, 2).Count);
            Assert.StartsWith("In principio creavit Deus", dal.GetVerseBlock(211, 1, 1, 1, 1));
            Assert.Contains("Terra autem", dal.GetVerseBlock(211, 1, 1, 1, 1));
            Assert.Empty(dal.GetVerseExtendedItems(1, 1, 9));
        }

        [Fact]
        public void QuickAdvancedAndChartSearch()
        {
            Collection<SearchData> found = dal.GetSearchDataItems("light", false, true, true, true, true, true, true);
            Assert.Equal("1:1:3", found.Single().LibraryId + ":" + found.Single().ChapterId + ":" + found.Single().VerseId);
            Assert.Single(dal.GetSearchDataItems("light made", false, false, true, false, false, true, false));
            // "light" is two words of Genesis 1:3, so the chart counts 2 for Genesis.
            ChartData chart = dal.GetChartDataItems("light", false, true, true, true, true, true, true).Single();
            Assert.Equal(2, chart.Frequency);
            Assert.Equal("Gen", chart.BookName);
            Assert.Equal(211, dal.GetAdvancedSearchDataItems("WHERE 1 = 1 AND v.Xml LIKE N'%lux%' ").Single().LibraryId);
            Assert.Empty(dal.GetSearchDataItems("zebra", false, false, true, true, true, true, true));
            Assert.Empty(dal.GetChartDataItems("zebra", false, false, true, true, true, true, true));
        }

        [Fact]
        public void BookMarksAreReadWrittenAndDeleted()
        {
            BookMark sample = dal.GetBookMarkExtendedItems(1, 1, 1).Single();
            Assert.Equal("The first words of Scripture.", sample.Footnote);
            Assert.StartsWith("In the beginning", sample.Text);

            Guid id = Guid.NewGuid();
            Assert.Equal(1, dal.InsertBookMark(id, 1, 2, 1, 2, 0, 1, true, "Juda"));
            BookMark mark = dal.GetBookMarkExtendedItems(id).Single();
            mark.Footnote = "The tribe of Juda";
            Assert.Equal(1, dal.UpdateBookMark(mark));
            Assert.Equal("The tribe of Juda", dal.GetBookMarkExtendedItems(id).Single().Footnote);
            Assert.Equal(1, dal.DeleteBookMark(id));
            Assert.Empty(dal.GetBookMarkExtendedItems(id));
            Assert.Equal(0, dal.DeleteBookMark(id));
        }

        [Fact]
        public void CrossReferencesBothWays()
        {
            // From Genesis 1:1 the target is the other half of the pair, Genesis 2:1.
            CrossReference target = dal.GetCrossReferenceExtendedItems(false, 1, 1, 1, 1).Single();
            Assert.Equal(2, target.ChapterId);
            Assert.StartsWith("So the heavens", target.Text);
            Assert.Equal(4, dal.GetCrossReferenceItems().Count);

            Guid a = Guid.NewGuid(), b = Guid.NewGuid();
            Assert.Equal(1, dal.InsertCrossReference(a, b, 1, 2, 1, 1, 0, 1, true));
            Assert.Equal(1, dal.InsertCrossReference(b, a, 1, 1, 1, 3, 0, 1, true));
            // By id: the row itself (Genesis 1:3) or the row that names it as parent (Exodus 1:1).
            Assert.Equal(3, dal.GetCrossReferenceExtendedItems(true, b).Single().VerseId);
            Assert.Equal(2, dal.GetCrossReferenceExtendedItems(false, b).Single().BookId);
            Assert.Equal(1, dal.DeleteCrossReference(a, b));
            Assert.Equal(1, dal.DeleteCrossReference(b, a));
            Assert.Empty(dal.GetCrossReferenceExtendedItems(true, a));
        }

        [Fact]
        public void NoteBooksKeepTheirDocument()
        {
            Assert.Equal("On the first light", dal.GetNoteBookExtendedItems(Both, 1, 1).Single().Title);

            Guid id = Guid.NewGuid();
            string path = Path.Combine(Path.GetTempPath(), id + ".txt");
            Assert.Equal(1, dal.InsertNoteBook(id, 1, 1, 2, 2, 0, 1, true, "Rest", "Me", path, "The seventh day"));
            Assert.Equal(1, dal.UpdateNoteBook(id, 1, 1, 2, 2, 0, 1, true, "Sabbath", "Me", path, "He rested"));
            NoteBook note = dal.GetNoteBookItems(id).Single();
            Assert.Equal("Sabbath", note.Title);
            Assert.Equal("He rested", note.Document);
            Assert.Equal(1, dal.DeleteNoteBook(id));
            Assert.Empty(dal.GetNoteBookItems(id));
            File.Delete(path);
        }

        [Fact]
        public void BookLinksOfAChapter()
        {
            BookLink link = dal.GetBookLinkExtendedItems(Both, 1, 1).Single();
            Assert.Equal("Michelangelo", link.Author);
            Assert.Equal(link.Url, dal.GetBookLinkItems(link.BookLinkId).Single().Url);

            Guid id = Guid.NewGuid();
            Assert.Equal(1, dal.InsertBookLink(id, 211, 2, 1, 1, 0, 1, true, "Exodus", "Anonymous", "http://127.0.0.1/exodus.png"));
            Assert.Equal("Exodus", dal.GetBookLinkExtendedItems(Both, 2, 1, 1).Single().Title);
            Assert.Equal(1, dal.DeleteBookLink(id));
            Assert.Empty(dal.GetBookLinkItems(id));
        }

        [Fact]
        public void ProjectsAndTheirRecords()
        {
            Project root = dal.GetProjectItems(null, Guid.Empty, (byte)ProjectType.Project).Single(p => p.Name == "Creation");
            Assert.Equal(ProjectType.BookMark, dal.GetProjectItems(root.ProjectId, null, (byte)ProjectType.BookMark).Single().Type);

            Guid id = Guid.NewGuid();
            Assert.Equal(1, dal.InsertProject(new Project { ProjectId = id, RecordId = Guid.Empty, Type = ProjectType.Project, Name = "Exodus" }));
            Assert.Equal(1, dal.InsertProject(id, Guid.NewGuid(), (byte)ProjectType.Atlas, "Egypt"));
            // The project's own row is read before its records, whose names may sort first.
            Assert.Equal("Exodus", dal.GetProjectItems().First(p => p.ProjectId == id).Name);
            Assert.Equal(1, dal.UpdateProject(id, ProjectType.Project, "Exodus study"));
            Assert.Contains(dal.GetProjectItems(), p => p.Name == "Exodus study");
            Assert.Equal(2, dal.DeleteProject(id, null));
            Assert.Empty(dal.GetProjectItems(id, null, null));
        }

        [Fact]
        public void LexiconFindsTheWordAndItsForms()
        {
            // The stem of "god" is "god" itself, which must match the entry.
            Assert.Equal("god", dal.GetLexiconItems("God", true, false, false).Single().WordId);
            Assert.Equal("lux", dal.GetLexiconItems("lux", true, true, true).Single().WordId);
            Assert.Empty(dal.GetLexiconItems("lux", true, false, false));
            Assert.Equal((byte)LanguageId.Greek, dal.GetLexiconItems("θεός", false, false, true).Single().LanguageId);

            // The dictionary module format adds its words to the same table.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(file, "<dictionary language=\"English\"><word><name>Lamb</name><type>n.</type> A young sheep.</word></dictionary>");
            new XmlFileData(DatabaseType.SqlLite, AppSettings.Instance.ConnectionString).LoadDictionary(file);
            Assert.Contains("A young sheep.", dal.GetLexiconItems("lamb", true, false, false).Single().Definition);
            File.Delete(file);
        }

        [Fact]
        public void CalendarMonthAndDay()
        {
            Assert.Equal(32, dal.GetCalendarDayItems(new DateTime(2026, 12, 1)).Count);
            // A January view also reads the December days (and 29 February), which the window puts in the year before.
            Assert.Equal(32, dal.GetCalendarDayItems(new DateTime(2027, 1, 1)).Count);
            CalendarDay christmas = dal.GetCalendarDayItem(new DateTime(2026, 12, 25)).Single();
            Assert.True(christmas.HolyDay);
            Assert.Equal("Luke 2:1-14", christmas.Gospel);
            Assert.Empty(dal.GetCalendarDayItem(new DateTime(2026, 6, 1)));
        }

        [Fact]
        public void AtlasPlacesAndVerseMarkers()
        {
            Assert.Equal(3, dal.GetAtlasItems(null).Count);
            Guid id = Guid.NewGuid();
            Assert.Equal(1, dal.InsertAtlas(id, "Sinai", "Mount Sinai", (byte)AtlasLocationType.Landmark, 1, 5, 28.54, 33.97, true, "The mountain of the Law"));
            Assert.Equal(28.54, dal.GetAtlasItems(id).Single().Latitude);
            Assert.Equal(1, dal.DeleteAtlas(id));
            Assert.Empty(dal.GetAtlasItems(id));

            // Egypt is marked on Exodus 1:1 in both libraries, Judah on Exodus 1:2.
            Assert.Equal(new[] { "Egypt", "Judah", "Egypt" }, dal.GetVerseAtlasMappingExtendedItems(Both, 2, 1).Select(m => m.Title));
            Assert.Equal("Egypt", dal.GetVerseAtlasMappingExtendedItems(new List<byte> { 1 }, 2, 1, 1, 0, 0).Single().Title);
        }

        [Fact]
        public void ExportedRecordsImportAgain()
        {
            Guid mark = Guid.NewGuid(), place = Guid.NewGuid();
            dal.InsertBookMark(mark, 1, 1, 2, 1, 0, 1, true, "Finished");
            dal.InsertAtlas(place, "Goshen", "Goshen", (byte)AtlasLocationType.Region, 1, 5, 30.8, 31.8, true, string.Empty);
            string marks = Path.Combine(Path.GetTempPath(), mark + ".dat");
            string places = Path.Combine(Path.GetTempPath(), place + ".xml");
            Assert.Equal(0, dal.ExportBookMarks(marks));
            Assert.Equal(0, dal.ExportAtlas(places));
            // A .dat file is masked; an .xml file is plain.
            Assert.DoesNotContain("Finished", File.ReadAllText(marks));
            Assert.Contains("Goshen", File.ReadAllText(places));

            dal.DeleteBookMark(mark);
            dal.DeleteAtlas(place);
            Assert.Equal(0, dal.ImportBookMarks(marks));
            Assert.Equal(0, dal.ImportAtlas(places));
            Assert.Equal("Finished", dal.GetBookMarkExtendedItems(mark).Single().Footnote);
            Assert.Equal(30.8, dal.GetAtlasItems(place).Single().Latitude);
            dal.DeleteBookMark(mark);
            dal.DeleteAtlas(place);

            // Importing user projects that are still there keeps one copy of each.
            Guid project = Guid.NewGuid();
            dal.InsertProject(project, Guid.Empty, (byte)ProjectType.Project, "Goshen");
            string projects = Path.Combine(Path.GetTempPath(), project + ".dat");
            Assert.Equal(0, dal.ExportProjects(projects));
            Assert.Equal(0, dal.ImportProjects(projects));
            Assert.Single(dal.GetProjectItems(project, null, null));
            dal.DeleteProject(project, null);
        }
    }
}
