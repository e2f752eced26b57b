/*
 * Extends Verse with a link's own data: its id, a range byte, title, author, URL and whether a
 * user made it.
 */
using System;
using Evvelia.Common.Types;

namespace Evvelia.Backend.DataModel.DataObjects
{
	public sealed class BookLink : Verse
	{
        //from BookLink table
        public Guid BookLinkId { get; set; }
        public byte Range { get; set; }
        public string Title { get; set; }
        public string Author { get; set; }
        public string Url { get; set; }
        public bool UserCreated { get; set; }
	}
}
