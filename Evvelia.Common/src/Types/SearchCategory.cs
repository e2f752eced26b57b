/*
 * Byte-backed search targets; Scripture is 0 and therefore the default.
 */
namespace Evvelia.Common.Types
{
    public enum SearchCategory : byte
    {
        Scripture = 0,
        FileSystem = 1
    }
}
