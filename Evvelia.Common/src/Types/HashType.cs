/*
 * Hash algorithm choices, implicitly numbered 0 to 2 in declaration order.
 */
namespace Evvelia.Common.Types
{
    public enum HashType
    {
        MD5,
        SHA1,
        SHA384
    }
}
