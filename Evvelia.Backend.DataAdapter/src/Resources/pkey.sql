-- Primary keys. SQLite cannot add a constraint to an existing table, so each key is a unique index.
CREATE UNIQUE INDEX PK_SchemaVersion ON SchemaVersion (SchemaVersionId)
GO
CREATE UNIQUE INDEX PK_Language ON Language (LanguageId)
GO
CREATE UNIQUE INDEX PK_Library ON Library (LibraryId)
GO
CREATE UNIQUE INDEX PK_Book ON Book (LibraryId, BookId)
GO
CREATE UNIQUE INDEX PK_Chapter ON Chapter (LibraryId, BookId, ChapterId)
GO
CREATE UNIQUE INDEX PK_Verse ON Verse (LibraryId, BookId, ChapterId, VerseId, Addendum)
GO
CREATE UNIQUE INDEX PK_Word ON Word (WordId, LanguageId)
GO
CREATE UNIQUE INDEX PK_VerseWordMapping ON VerseWordMapping (LibraryId, BookId, ChapterId, VerseId, Addendum, Sequence)
GO
CREATE UNIQUE INDEX PK_Lexicon ON Lexicon (LexiconId)
GO
CREATE UNIQUE INDEX PK_CrossReference ON CrossReference (CrossReferenceId, ParentId)
GO
CREATE UNIQUE INDEX PK_BookMark ON BookMark (BookMarkId)
GO
CREATE UNIQUE INDEX PK_NoteBook ON NoteBook (NoteBookId)
GO
CREATE UNIQUE INDEX PK_BookLink ON BookLink (BookLinkId)
GO
CREATE UNIQUE INDEX PK_Project ON Project (ProjectId, RecordId)
GO
CREATE UNIQUE INDEX PK_CalendarDay ON CalendarDay (CalendarDayId)
GO
CREATE UNIQUE INDEX PK_Atlas ON Atlas (AtlasId)
GO
CREATE UNIQUE INDEX PK_VerseAtlasMapping ON VerseAtlasMapping (VerseAtlasMappingId)
GO
