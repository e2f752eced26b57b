using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.ObjectModel;
using System.Linq;
using Evvelia.Backend.DataAccess;
using Evvelia.Backend.DataModel.DataObjects;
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
    }
}
