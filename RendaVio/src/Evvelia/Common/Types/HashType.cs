/*
 * Lists the hash algorithms on offer; MD5 comes first, so it is the default value.
 */
namespace Evvelia.Common.Types
{
    /// <summary>
    /// Selects the hash type to apply to a file
    /// </summary>
    public enum HashType
    {
        MD5,
        SHA1,
        SHA384
    }
}
