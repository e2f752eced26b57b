/*
 * Byte-backed book naming schemes, with RSV as the zero default.
 */
namespace Evvelia.Common.Types
{
    public enum BookNamingScheme : byte
    {
        RSV = 0,
        DouayRheims = 1,
        French = 2,
        Latin = 3,
        Greek = 4
    }
}
