using System;

namespace Evvelia.Backend.DataModel.DataObjects
{
    /// <summary>
    /// A single CrossReference
    /// </summary>
    public sealed class CrossReference : Verse
    {
        /// <summary>
        /// Gets or sets the CrossReferenceId property.
        /// </summary>
        public Guid CrossReferenceId { get; set; }

        /// <summary>
        /// Gets or sets the ParentId property.
        /// </summary>
        public Guid ParentId { get; set; }

        /// <summary>
        /// Gets or sets the Range property.
        /// </summary>
        public Byte Range { get; set; }

        /// <summary>
        /// Gets or sets the UserCreated property.
        /// </summary>
        public Boolean UserCreated { get; set; }

        /// <summary>
        /// Gets or sets the Author property.
        /// </summary>
        public string Author { get; set; }

        /// <summary>
        /// Gets or sets the Title property.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Formatted string representation of this DataObject.
        /// </summary>
        public override string ToString()
        {
            // The cast to Library picks that type's ShortName, which the plain ShortName on the
            // next argument hides, so the text shows both library and book names.
            return string.Format("({0}) {1} {2}:{3} - {4}", ((Library)this).ShortName, ShortName, ChapterId, VerseId, Text);
        }
    }
}
