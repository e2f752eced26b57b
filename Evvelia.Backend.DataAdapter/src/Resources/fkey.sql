-- Foreign keys. SQLite cannot add a constraint to an existing table, so each reference is the index
-- on its child columns, which the joins use.
CREATE INDEX FK_Library_Language ON Library (LanguageId)
GO
CREATE INDEX FK_Chapter_Book ON Chapter (LibraryId, BookId)
GO
CREATE INDEX FK_Verse_Chapter ON Verse (LibraryId, BookId, ChapterId)
GO
CREATE INDEX FK_VerseWordMapping_Word ON VerseWordMapping (WordId, LanguageId)
GO
CREATE INDEX FK_VerseAtlasMapping_Atlas ON VerseAtlasMapping (AtlasId)
GO
