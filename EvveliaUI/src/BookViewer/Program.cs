/*
 * Starts the viewer as a single desktop instance. Main keeps a SingleInstance guard open for the
 * whole run, logs a warning when the user lacks the Administrator role, and registers crash
 * handlers before any window is created. Only the first instance enables visual styles, shows the
 * splash and runs the parent window's message loop; a later one shows a stop message instead. Both
 * crash handlers log the exception with its stack trace at Critical level, then exit.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Threading;
using Evvelia.Presentation.Dialogs;
using Evvelia.Common.Diagnostics;
using Evvelia.Presentation.UI;
using System.Security.Principal;

namespace BookViewer
{
    public static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // The guard is disposed only after Application.Run returns, so it outlives the first
            // instance's window loop.
            using (SingleInstance singleInstance = new SingleInstance())
            {
                if (!IsAdmin())
                    Log.Instance.Write(Log.MsgType.Warning, "Administrator -> False");

                // Hooking the handlers before the splash and ParentWindow are created means
                // failures during their construction are also logged.
                SetupCrashHandler();

                if (singleInstance.FirstInstance)
                {
                    Application.EnableVisualStyles();
                    // This must run before any window is created, which is why it precedes the
                    // splash and the parent window.
                    Application.SetCompatibleTextRenderingDefault(false);
                    SplashScreenDialog.StartSplash();
                    Application.Run(new ParentWindow());
                }
                else
                {
                    MessageBox.Show("Evvelia is already running", "Error Starting Evvelia Bible Study", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                }
            }
        }

        private static bool IsAdmin()
        {
            WindowsIdentity user = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(user);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
        private static void SetupCrashHandler()
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(AppCrashHandler);
            // ThreadException catches exceptions on Windows Forms UI threads; exceptions on other
            // threads reach the AppDomain handler instead.
            Application.ThreadException += new ThreadExceptionEventHandler(ThreadCrashHandler);
        }

        private static void AppCrashHandler(object sender, UnhandledExceptionEventArgs args)
        {
            try
            {
                Exception ex = (Exception)args.ExceptionObject;
                Log.Instance.Write(Log.MsgType.Critical, ex.StackTrace, ex);
            }
            finally
            {
                // The finally block makes Exit run even when the cast or the logging throws.
                Application.Exit();
            }
        }

        // Log UI thread exceptions and close the application.
        private static void ThreadCrashHandler(object sender, ThreadExceptionEventArgs ev)
        {
            try
            {
                Exception ex = ev.Exception;
                Log.Instance.Write(Log.MsgType.Critical, ex.StackTrace, ex);
            }
            finally
            {
                Application.Exit();
            }
        }
    }
}
