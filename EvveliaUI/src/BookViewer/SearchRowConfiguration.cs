/*
 * Holds one search term and whether it must match as a whole word; the parameterless constructor
 * leaves the word empty with whole-word matching on.
 */
namespace BookViewer
{
    public class SearchRowConfiguration
    {
        string word = string.Empty;
        bool matchWholeWord = true;

        //constructor
        public SearchRowConfiguration() { }
        /// <summary>
        /// Stores both arguments as given, without checking the word.
        /// </summary>
        public SearchRowConfiguration(string word, bool matchWhole)
        {
            this.word = word;
            matchWholeWord = matchWhole;
        }

        //Property
        public string Word
        {
            get { return word; }
            set { word = value; }
        }
        public bool MatchWholeWord
        {
            get { return matchWholeWord; }
            set { matchWholeWord = value; }
        }
    }
}
