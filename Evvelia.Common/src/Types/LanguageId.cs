/*
 * Byte-backed language ids run 1 to 9 and then 100 to 103, leaving 0 unnamed, so
 * default(LanguageId) matches no member.
 */
namespace Evvelia.Common.Types
{
    public enum LanguageId : byte
    {
        English = 1,
        French = 2,
        Spanish = 3,
        Portuguese = 4,
        German = 5,
        Polish = 6,
        Italian = 7,
        Arabic = 8,
        Chinese = 9,
        Latin = 100,
        Greek = 101,
        Hebrew = 102,
        Aramaic = 103,
        
    }
}
