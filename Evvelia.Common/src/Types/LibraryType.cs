/*
 * Byte-backed library kinds; Scripture is 0 and therefore the default.
 */
namespace Evvelia.Common.Types
{
    public enum LibraryType : byte
    {
        Scripture = 0,
        Catechism = 1,
        OldTestament = 2,
        NewTestament = 3
    }
}
