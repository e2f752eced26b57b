// Stand-in for Microsoft.Deployment.WindowsInstaller.ActionResult (WiX DTF).
namespace Microsoft.Deployment.WindowsInstaller
{
    /// <summary>
    /// Result that a custom action hands back to the installer.
    /// </summary>
    public enum ActionResult
    {
        Success,
        Failure
    }
}
