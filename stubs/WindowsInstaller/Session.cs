// Stand-in for Microsoft.Deployment.WindowsInstaller.Session (WiX DTF), whose members call msi.dll:
// here the host hands it the custom action data, and log lines and messages go to the console.
using System;

namespace Microsoft.Deployment.WindowsInstaller
{
    /// <summary>
    /// The running installation as a custom action sees it.
    /// </summary>
    public sealed class Session
    {
        /// <summary>
        /// Initializes a new instance of the Session class.
        /// </summary>
        /// <param name="customActionData">Data handed to the deferred custom action.</param>
        public Session(CustomActionData customActionData)
        {
            this.CustomActionData = customActionData;
        }

        /// <summary>
        /// Gets the data handed to the deferred custom action.
        /// </summary>
        public CustomActionData CustomActionData { get; private set; }

        /// <summary>
        /// Writes a line to the installation log.
        /// </summary>
        /// <param name="msg">Log text.</param>
        public void Log(string msg)
        {
            Console.WriteLine(msg);
        }

        /// <summary>
        /// Sends a message to the installer.
        /// </summary>
        /// <param name="messageType">Kind of message.</param>
        /// <param name="record">Message fields.</param>
        /// <returns>The installer's answer.</returns>
        public MessageResult Message(InstallMessage messageType, Record record)
        {
            Console.WriteLine("{0}: {1}", messageType, record);
            return MessageResult.None;
        }
    }
}
