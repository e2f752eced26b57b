/*
 * Orders book file paths by the SortRank of the books they name, treating unknown or unreadable
 * entries as equal. Each argument's file name is looked up as a book long name, mapped to an id,
 * then to its BookInformation.
 */
using System;
using System.Collections;
using System.IO;
using Evvelia.Common.Resources;
using Evvelia.Common.Diagnostics;

namespace Evvelia.Presentation.Windows
{
	internal class SortBookCompare : IComparer
	{
		Log log = Log.Instance;
		EvveliaDefinitions evveliaDefinitions = EvveliaDefinitions.Instance;
		public SortBookCompare()
		{

		}

		int IComparer.Compare(Object x, Object y)
		{
			if (x == null || y == null)
				return 0;
			string bookNameX = Path.GetFileName(x.ToString());
			string bookNameY = Path.GetFileName(y.ToString());
			try
			{
                BookInformation bookInfoX = evveliaDefinitions.GetBookInformationById(evveliaDefinitions.GetBookIdByLongName(bookNameX));
				BookInformation bookInfoY = evveliaDefinitions.GetBookInformationById(evveliaDefinitions.GetBookIdByLongName(bookNameY));
				if (bookInfoX == null || bookInfoY == null)
					return 0;
				if (bookInfoX.SortRank == bookInfoY.SortRank)
					return 0;
				// For example, ranks 2 and 5 give -1, so the book ranked 2 sorts first.
				if (bookInfoX.SortRank < bookInfoY.SortRank)
					return -1;
				return 1;
			}
			catch (Exception err)
			{
                log.Write(Log.MsgType.Critical, err.Message, err);
			}
			return 0;
		}
	}
}
