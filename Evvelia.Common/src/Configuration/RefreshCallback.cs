/*
 * Delegate type for callbacks that receive the RefreshWindowType of the window to refresh.
 */
using Evvelia.Common.Types;

namespace Evvelia.Common.Configuration
{
    public delegate void RefreshCallback(RefreshWindowType enType);
}
