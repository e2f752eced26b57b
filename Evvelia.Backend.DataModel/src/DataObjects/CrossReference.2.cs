/*
 * Flat record that joins a cross-reference row with the verse location it sits on and that book's
 * author and title. CrossReferenceMapper fills it, and CrossReferenceInsert writes the same
 * CrossReference columns from separate arguments.
 */
using System;
using Evvelia.Common.Types;


namespace Evvelia.Backend.DataModel.DataObjects
{
    public class CrossReference
    {
        //from CrossReference table
        public Guid CrossReferenceId { get; set; }
        public Guid ParentId { get; set; }
        public byte Range { get; set; }        
        public bool UserCreated { get; set; }

        //from Verse table
        public byte VerseId { get; set; }
        public byte ChapterId { get; set; }
        public byte BookId { get; set; }
        public byte LibraryId { get; set; }
        /// <summary>
        /// Addendum is the fifth part of a verse's key, after LibraryId, BookId, ChapterId and
        /// VerseId.
        /// </summary>
        public byte Addendum { get; set; }
        
        //from Book table
        public string Author { get; set; }
        public string Title { get; set; }
    }
}
