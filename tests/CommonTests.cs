using System;
using System.IO;
using Evvelia.Common.Diagnostics;
using Xunit;

namespace Evvelia.Tests
{
    /// <summary>
    /// The common libraries: the log, the settings, encryption and the helpers.
    /// </summary>
    public class CommonTests
    {
        [Fact]
        public void LogWritesItsFile()
        {
            string marker = Guid.NewGuid().ToString();
            Log.Instance.Write(Log.MsgType.Error, marker);
            string file = Path.Combine(Environment.CurrentDirectory, "Program.log");
            Assert.Contains(marker, File.ReadAllText(file));
        }
    }
}
