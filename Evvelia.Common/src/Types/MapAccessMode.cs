/*
 * Map access options, implicitly numbered 0 for ServerOnly, 1 for ServerAndCache and 2 for
 * CacheOnly.
 */
namespace Evvelia.Common.Types
{
    public enum MapAccessMode
    {
        ServerOnly,
        ServerAndCache,
        CacheOnly
    }
}
