using System;
using System.Collections.Generic;
using System.Linq;

namespace BookViewer
{
    /// <summary>
    /// Marks the stressed syllable of a Latin word with an acute accent, as liturgical books do:
    /// only words of three or more syllables are marked. The stress falls on the next to last
    /// syllable when it is long (a diphthong, or a vowel followed by two consonants or by x or z),
    /// otherwise on the syllable before it.
    /// </summary>
    public class Accentuate
    {
        private const string Vowels = "aeiouyAEIOUY";
        private const string Accented = "áéíóúýÁÉÍÓÚÝ";

        /// <summary>
        /// Returns the word with its stressed vowel accented. Words holding anything but letters
        /// (markup, numbers), words already accented and words of fewer than three syllables are
        /// returned unchanged.
        /// </summary>
        /// <param name="word">One Latin word.</param>
        /// <returns>The accented word.</returns>
        public string DoAccentuate(string word)
        {
            if (string.IsNullOrEmpty(word) || !word.All(char.IsLetter) || word.Any(c => Accented.IndexOf(c) >= 0 || "ǽǼ".IndexOf(c) >= 0))
            {
                return word;
            }

            // Start index and length of each syllable nucleus (a vowel or a diphthong).
            var nuclei = new List<int[]>();
            string lower = word.ToLowerInvariant();

            for (int i = 0; i < lower.Length; i++)
            {
                if (!this.IsVowel(lower, i))
                {
                    continue;
                }

                bool diphthong = i + 1 < lower.Length && (lower.Substring(i, 2) == "ae" || lower.Substring(i, 2) == "oe" || lower.Substring(i, 2) == "au");
                nuclei.Add(new int[] { i, diphthong ? 2 : 1 });
                i += diphthong ? 1 : 0;
            }

            if (nuclei.Count < 3)
            {
                return word;
            }

            int[] penult = nuclei[nuclei.Count - 2];
            int consonants = nuclei[nuclei.Count - 1][0] - (penult[0] + penult[1]);
            int afterPenult = penult[0] + penult[1];
            bool isLong = penult[1] == 2 || consonants >= 2 || (consonants == 1 && "xz".IndexOf(lower[afterPenult]) >= 0);
            int index = isLong ? penult[0] : nuclei[nuclei.Count - 3][0];

            return word.Substring(0, index) + Accented[Vowels.IndexOf(word[index])] + word.Substring(index + 1);
        }

        /// <summary>
        /// A vowel, except the u of qu/gu before a vowel and an i that begins the word before a
        /// vowel or stands between two vowels (both are consonants).
        /// </summary>
        private bool IsVowel(string lower, int i)
        {
            if (Vowels.IndexOf(lower[i]) < 0)
            {
                return false;
            }

            bool vowelNext = i + 1 < lower.Length && Vowels.IndexOf(lower[i + 1]) >= 0;

            if (lower[i] == 'u' && i > 0 && (lower[i - 1] == 'q' || lower[i - 1] == 'g') && vowelNext)
            {
                return false;
            }

            if (lower[i] == 'i' && vowelNext && (i == 0 || Vowels.IndexOf(lower[i - 1]) >= 0))
            {
                return false;
            }

            return true;
        }
    }
}
