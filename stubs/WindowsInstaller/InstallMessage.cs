// Stand-in for Microsoft.Deployment.WindowsInstaller.InstallMessage and MessageResult (WiX DTF).
namespace Microsoft.Deployment.WindowsInstaller
{
    /// <summary>
    /// Kind of message a custom action sends to the installer.
    /// </summary>
    public enum InstallMessage
    {
        Info = 0x04000000
    }

    /// <summary>
    /// Answer of the installer to a message.
    /// </summary>
    public enum MessageResult
    {
        None = 0
    }
}
