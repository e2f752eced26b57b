/*
 * Option categories numbered 0 to 10 explicitly; All is 0 and therefore the default value of this
 * type.
 */
namespace Evvelia.Common.Types
{
    public enum BookOptionCategory
    {
        All = 0,
        Document = 1,
        Search = 2,
        Dictionary = 3,
        CrossReference = 4,
        Notebook = 5,
        Bookmark = 6,
        History = 7,
        BasicSearch = 8,
        AdvancedSearch = 9,
        BookMap = 10
    }
}
