/*
 * Atlas holds a named map location with coordinates and display fields, and VerseAtlasMapping adds
 * the verse address it is tied to. VerseAtlasMapping redeclares UserCreated with new, so the value
 * read depends on whether the object is seen as an Atlas or as a VerseAtlasMapping.
 */
using System;
using Evvelia.Common.Types;

namespace Evvelia.Backend.DataModel.DataObjects {
    public class Atlas {
        public Guid AtlasId { get; set; }
        public string MatchId { get; set; }
        public string Title { get; set; }
        public AtlasLocationType Type { get; set; }
        public byte Weight { get; set; }
        public byte ZoomVisible { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public virtual bool UserCreated { get; set; }
        public string Comment { get; set; }
        
        /// <summary>
        /// Coordinates are rounded to two places, so a latitude of 31.7683 prints as 31.77.
        /// </summary>
        public override string ToString() {
            return string.Format("{0} {1:0.00} x {2:0.00} ({3})", Title, Latitude, Longitude, Type);
        }
    }
    
    public class VerseAtlasMapping : Atlas {
        public byte LibraryId { get; set; }
        public byte BookId { get; set; }
        public byte ChapterId { get; set; }
        public byte VerseId { get; set; }
        public byte Addendum { get; set; }
        public byte Range { get; set; }
        public new bool UserCreated { get; set; }
    }
}
