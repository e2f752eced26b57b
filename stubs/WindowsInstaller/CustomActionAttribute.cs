// Stand-in for Microsoft.Deployment.WindowsInstaller.CustomActionAttribute (WiX DTF): marks a custom action method.
using System;

namespace Microsoft.Deployment.WindowsInstaller
{
    /// <summary>
    /// Marks a method as a custom action that the installer may call.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CustomActionAttribute : Attribute
    {
    }
}
