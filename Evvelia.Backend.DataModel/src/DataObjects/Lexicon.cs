using System;
using Evvelia.Common.Types;

namespace Evvelia.Backend.DataModel.DataObjects
{
	/// <summary>
	/// Lexicon entry: a word in one language and its definition.
	/// </summary>
	public sealed class Lexicon
	{
        //from Lexicon table
        public Guid LexiconId { get; set; }
        /// <summary>
        /// Language id as stored in the database, matched through EvveliaDefinitions.
        /// </summary>
        public byte LanguageId { get; set; }
        public string WordId { get; set; }
        public string Definition { get; set; }
	}
}
