// Stand-in for Microsoft.Deployment.WindowsInstaller.Record (WiX DTF): the fields of an installer message.
using System;

namespace Microsoft.Deployment.WindowsInstaller
{
    /// <summary>
    /// Fields of a message that a custom action sends to the installer.
    /// </summary>
    public class Record
    {
        private readonly object[] fields;

        /// <summary>
        /// Initializes a new instance of the Record class with the given fields.
        /// </summary>
        /// <param name="fields">Field values.</param>
        public Record(params object[] fields)
        {
            this.fields = fields;
        }

        /// <summary>
        /// Gets the fields joined by spaces.
        /// </summary>
        /// <returns>The record's text.</returns>
        public override string ToString()
        {
            return String.Join(" ", this.fields);
        }
    }
}
