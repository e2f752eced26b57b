/*
 * Map sources with explicit values 0 to 2, so reordering the members keeps each number.
 */
namespace Evvelia.Common.Types
{
    public enum BookMapProvider
    {
        Satellite_A = 0,
        Satellite_B = 1,
        Topographical = 2
    }
}
