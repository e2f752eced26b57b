-- Lookup indexes for search, the dictionary, the calendar and the verse-related records.
CREATE INDEX IX_Word_LanguageId ON Word (LanguageId)
GO
CREATE INDEX IX_Lexicon_WordId ON Lexicon (WordId, LanguageId)
GO
CREATE INDEX IX_CalendarDay_MonthDay ON CalendarDay (MonthOfYear, DayOfMonth)
GO
CREATE INDEX IX_CrossReference_Verse ON CrossReference (LibraryId, BookId, ChapterId, VerseId)
GO
CREATE INDEX IX_BookMark_Verse ON BookMark (LibraryId, BookId, ChapterId, VerseId)
GO
CREATE INDEX IX_NoteBook_Verse ON NoteBook (LibraryId, BookId, ChapterId, VerseId)
GO
CREATE INDEX IX_BookLink_Verse ON BookLink (LibraryId, BookId, ChapterId, VerseId)
GO
CREATE INDEX IX_VerseAtlasMapping_Verse ON VerseAtlasMapping (LibraryId, BookId, ChapterId, VerseId)
GO
