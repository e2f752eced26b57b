/*
 * Orders file paths by the leading number in their file names, for sorting with a string comparer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Globalization;

namespace Evvelia.Presentation.Windows
{
    class SortCouncilCompare : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            // A null path on either side compares as equal, as does an empty file name below.
            if (x == null || y == null)
            {
                return 0;
            }

            string xString = Path.GetFileNameWithoutExtension(x);
            string yString = Path.GetFileNameWithoutExtension(y);

            if (string.IsNullOrEmpty(xString) || string.IsNullOrEmpty(yString))
            {
                return 0;
            }

            // Splitting on parentheses and spaces turns a name such as "12 (2)" into "12" and "2",
            // so only the first token is used.
            char[] ch = new char[] { '(', ' ', ')' };
            string[] xSplit = xString.Split(ch, StringSplitOptions.RemoveEmptyEntries);
            // Convert.ToInt32 throws when the first token is not a whole number.
            int val1 = Convert.ToInt32(xSplit[0], CultureInfo.InvariantCulture);

            string[] ySplit = yString.Split(ch, StringSplitOptions.RemoveEmptyEntries);
            int val2 = Convert.ToInt32(ySplit[0], CultureInfo.InvariantCulture);
            // Equal numbers count as equal.
            if (val1 > val2)
            {
                return 1;
            }
            else if (val1 < val2)
            {
                return -1;
            }

            return 0;
        }
    }
}
