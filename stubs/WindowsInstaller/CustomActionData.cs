// Stand-in for Microsoft.Deployment.WindowsInstaller.CustomActionData (WiX DTF): the key/value data of a deferred custom action.
using System.Collections.Generic;

namespace Microsoft.Deployment.WindowsInstaller
{
    /// <summary>
    /// Keys and values the installer hands to a deferred custom action.
    /// </summary>
    public sealed class CustomActionData : Dictionary<string, string>
    {
    }
}
