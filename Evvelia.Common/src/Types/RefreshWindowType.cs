/*
 * Window kinds to refresh; None is 0 and therefore the default, with DocumentViewer through
 * Library following in order.
 */
namespace Evvelia.Common.Types
{
    public enum RefreshWindowType
    {
        None,
        DocumentViewer,
        CrossReference,
        Notebook,
        Bookmark,
        History,
        Map,
        Library
    }
}
