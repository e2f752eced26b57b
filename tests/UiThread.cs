using System;
using System.Globalization;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests share one process, one database, AppSettings, the registry, the working directory and
// Mono's window system: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Evvelia.Tests
{
    /// <summary>
    /// One long-lived UI thread with its own message loop, on which the tests that make windows run.
    /// Under Mono, SynchronizationContext posts (BackgroundWorker reports) go to the first thread
    /// that ever made a control, so this thread makes the first one and keeps pumping for the whole
    /// run. Around each test it puts back what one test may leave behind for the next: the working
    /// directory (Mono's file dialogs change it), the culture, the synchronization context and the open forms.
    /// Use: UiThread.Run(() => { ... }); tests that run their own UI thread (Program.Main, RendaVio)
    /// call UiThread.Start() before they start it.
    /// </summary>
    public static class UiThread
    {
        private static readonly object Sync = new object();
        private static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
        private static Control marshal;
        private static CultureInfo culture;
        private static Exception unhandled;
        private static bool stuck;

        /// <summary>
        /// Starts the UI thread, once (it makes the process's first control), and puts the working
        /// directory back to the test output folder, where the program's pages and modules are.
        /// </summary>
        public static void Start()
        {
            Environment.CurrentDirectory = Folder;
            lock (Sync)
            {
                if (marshal != null)
                {
                    return;
                }

                ManualResetEvent ready = new ManualResetEvent(false);
                Thread thread = new Thread(() =>
                {
                    culture = Thread.CurrentThread.CurrentCulture;
                    marshal = new Control();
                    marshal.CreateControl();
                    Application.ThreadException += (sender, e) => unhandled = e.Exception;
                    ready.Set();

                    // Application.Exit (the program's crash handler) ends a loop: start it again.
                    while (true)
                    {
                        Application.Run();
                    }
                });
                thread.IsBackground = true;
                thread.Name = "UI";
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                ready.WaitOne();
            }
        }

        /// <summary>
        /// Runs the steps on the UI thread and waits for them; their failure is the test's failure.
        /// </summary>
        public static void Run(Action steps)
        {
            Start();
            Assert.False(stuck, "The UI thread is still held by an earlier test.");
            Exception failure = null;
            ManualResetEvent done = new ManualResetEvent(false);
            marshal.BeginInvoke((MethodInvoker)delegate
            {
                SynchronizationContext context = SynchronizationContext.Current;
                try
                {
                    Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = culture;
                    unhandled = null;
                    steps();
                    failure = unhandled;
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(context);
                    Environment.CurrentDirectory = Folder;
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList())
                    {
                        form.Dispose();
                    }

                    done.Set();
                }
            });

            if (!done.WaitOne(TimeSpan.FromMinutes(2)))
            {
                // A dialog nobody answered: close the modal forms so the steps can end.
                marshal.BeginInvoke((MethodInvoker)delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        form.Close();
                    }
                });
                stuck = !done.WaitOne(TimeSpan.FromSeconds(20));
                Assert.True(false, "The steps did not end on the UI thread within two minutes.");
            }

            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }
    }

    /// <summary>
    /// Reaches the windows' private fields and event handlers, as the tests drive them.
    /// </summary>
    internal static class Members
    {
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(owner);
        }

        internal static void Call(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(owner, new object[] { owner, EventArgs.Empty });
        }
    }
}
