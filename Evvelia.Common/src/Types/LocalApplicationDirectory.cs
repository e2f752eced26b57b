/*
 * Local application folder kinds, implicitly numbered 0 to 4 in declaration order.
 */
namespace Evvelia.Common.Types
{
    public enum LocalApplicationDirectory
    {
        Scripture,
        Maps,
        Images,
        Devotions,
        Videos
    }
}
