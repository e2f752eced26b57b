using System;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Timers;
using Microsoft.Win32;

namespace Evvelia.Common.Diagnostics
{
    /// <summary>
    /// This is a diagnostic logger. Only a single instance should exist in a process. It uses
    /// the log settings to configure the logging outputs in real-time. If file logging is enabled,
    /// then it uses a global mutex that is controlled by all other logging threads and/or processes
    /// to ensure multiple running processes do not conflict with log file writes.
    /// </summary>
    public sealed class Log
    {
        private const string EventLogTarget = "Application";
        private const string FileLogMutexId = "C769D2DA-76A8-4be1-A220-34277C796452";
        private const int LogMutexTimeoutMs = 5000;
        private const int LogConfigUpdateInterval = 10000; /* 10 secs */
        private const int Level2 = 3;
        private const int Level3 = 4;

        private static readonly object syncLogEnable = new Object();
        private static readonly object syncEventEnable = new Object();
        private static readonly object syncLogLevel = new Object();
        private static readonly object criticalSection = new Object();
        internal static readonly bool isDebugBuild = false;

        private Log.LogLevel logLevel = LogLevel.Normal;
        private Log.LogLevel suppressedLevel = LogLevel.None;
        private static volatile Log instance;

        /// <summary>
        /// Holds a value that determines whether or not the log timer is being used to obtain new settings,
        /// or do nothing (if true).
        /// </summary>
        private bool disabledTimer;

        private bool isFileLogEnabled;

        private bool isEventLogEnabled;
        private string logFile;
        private EventLog eventLog;
        private Mutex logMutex;
        private System.Timers.Timer configTimer;

        /// <summary>
        /// Log levels that can be used.
        /// </summary>
        public enum LogLevel
        {
            None = 0,               // Nothing logged.
            Sparse = 1,             // Minimal number of events logged.
            Low = 2,                // Fewer events logged.
            Normal = 3,             // Production/normal logging.
            Detail = 4,
            Trace = 5,              // All items logged.
        };

        public enum MsgType
        {
            Information = 0,
            Warning = 1,
            Error = 2,
            Exception = 3,
            Detail = 4,
            Trace = 5,
            // The names the main program also writes, joined to the types they mean.
            ERROR = Error,
            WARN = Warning,
            DEBUG = Detail,
            Debug = Detail,
            Critical = Exception
        };

        /// <summary>
        /// Constructor creates the instance w/ mutex
        /// </summary>
        /// <remarks>
        /// Can only be instantiated by this instance.
        /// </remarks>
        private Log()
        {
            try
            {
                // This needs to come from environment
                string logFileDir = System.Environment.CurrentDirectory;

                // Get the configured debug level.
                using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey("Software\\Meldeza Corporation\\Evvelia Bible Study", false))
                {
                    if (subKey != null)
                    {
                        // DebugLevel defaults to Detail when the value is absent. A value stored
                        // as something other than a DWORD makes the cast throw, and the outer
                        // catch then disables all logging.
                        int debugLevel = (int)subKey.GetValue("DebugLevel", (int)LogLevel.Detail);
                        if ((debugLevel >= (int)LogLevel.None) && (debugLevel <= (int)LogLevel.Trace))
                        {
                            Level = (LogLevel)debugLevel;
                        }
                        else
                        {
                            Level = LogLevel.Detail;
                        }
                    }
                    else
                    {
                        Level = LogLevel.Detail;
                    }
                }

                // Sparse and Low fall to the default case and become Trace. Only None, Normal,
                // Detail and Trace keep their value.
                switch (Level)
                {
                    case LogLevel.None:
                        Level = LogLevel.None;
                        break;
                    case LogLevel.Normal:
                        Level = LogLevel.Normal;
                        break;
                    case LogLevel.Detail:
                        Level = LogLevel.Detail;
                        break;
                    case LogLevel.Trace:
                        Level = LogLevel.Trace;
                        break;
                    default:
                        Level = LogLevel.Trace;
                        break;
                }

                // Create the program directory if it doesn't exist for the log file..
                if (!Directory.Exists(logFileDir))
                {
                    Directory.CreateDirectory(logFileDir);
                }

                logFile = Path.Combine(logFileDir, "Program.log");

                // Always enable file logging for the log configuration initialization.
                EventLogEnabled = false;
                FileLogEnabled = true;

                try
                {
                    string processName = Process.GetCurrentProcess().ProcessName;
                    // Creating an event source needs administrative rights. If that fails, the
                    // catch turns off both the event log and the timer refresh.
                    if (!EventLog.SourceExists(processName))
                    {
                        EventLog.CreateEventSource(processName, EventLogTarget);
                    }

                    eventLog = new EventLog();
                    eventLog.Source = processName;
                    eventLog.Log = EventLogTarget;
                }
                catch
                {
                    disabledTimer = true;
                    EventLogEnabled = false;
                }

                try
                {
                    // The timer is created and running before the mutex exists, so its first tick,
                    // 10 s later, normally finds the mutex in place.
                    ConfigUpdateTimer();

                    // Setup log file.
                    logMutex = new Mutex(false, FileLogMutexId);

                    // This is also the first file write, so a failure here lands in the catch and
                    // turns file logging off.
                    Write(MsgType.Information, "Successfully initialized log.");
                }
                catch
                {
                    disabledTimer = true;
                    FileLogEnabled = false;
                }
            }
            catch
            {
                disabledTimer = true;
                FileLogEnabled = false;
                EventLogEnabled = false;
            }
        }

        /// <summary>
        /// Returns (or creates) the static instance of the log
        /// </summary>
        public static Log Instance
        {
            // Double-checked locking. The volatile field ensures that a thread skipping the lock
            // sees a fully constructed instance.
            get
            {
                if (instance == null)
                {
                    lock (criticalSection)
                    {
                        if (instance == null)
                        {
                            instance = new Log();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Gets or sets the FileLogEnabled.
        /// </summary>
        private bool FileLogEnabled
        {
            get
            {
                lock (syncLogEnable)
                {
                    return isFileLogEnabled;
                }
            }
            set
            {
                lock (syncLogEnable)
                {
                    isFileLogEnabled = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the EventLogEnabled
        /// </summary>
        private bool EventLogEnabled
        {
            get
            {
                lock (syncEventEnable)
                {
                    return isEventLogEnabled;
                }
            }
            set
            {
                lock (syncEventEnable)
                {
                    isEventLogEnabled = value;
                }
            }
        }

        /// <summary>
        /// The specified log level should be used in all cases EXCEPT the log level itself.
        /// </summary>
        public LogLevel Level
        {
            get
            {
                lock (syncLogLevel)
                {
                    return logLevel;
                }
            }
            set
            {
                lock (syncLogLevel)
                {
                    logLevel = value;
                }
            }
        }

        /// <summary>
        /// Returns a value of true if this is a debug build, and false by default,
        /// otherwise.
        /// </summary>
        private static bool DebugBuild
        {
            get
            {
                return isDebugBuild;
            }
        }

        /// <summary>
        /// This is a message that is written to the appropriate log(s) if they are enabled.
        /// </summary>
        ///
        /// <param name="type">
        /// The type of message (information, event, status, etc.) being written to
        /// the logs.
        /// </param>
        /// <param name="message">
        /// The message text.
        /// </param>
        public void Write(MsgType type, string message)
        {
            // Trivially log nothing
            if (Level == LogLevel.None || (int)type > (int)Level)
            {
                return;
            }

            // Formatting, and for some types the stack walk, only happens when at least one output
            // will use the message.
            if (FileLogEnabled || (EventLogEnabled &&
              type != MsgType.Information && type != MsgType.Detail && type != MsgType.Trace))
            {
                message = FormatMessage(type, message, 3);
            }

            // Write to event log if enabled for event notification.
            if (EventLogEnabled &&
              type != MsgType.Information && type != MsgType.Detail && type != MsgType.Trace)
            {
                WriteToEventLog(type, message);
            }

            // Write to log file if enabled.
            if (FileLogEnabled)
            {
                WriteToProgramLog(message);
            }
        }

        /// <summary>
        /// This is a message that is written to the appropriate log(s) if they are enabled.
        /// </summary>
        ///
        /// <param name="type">
        /// The type of message (information, event, status, etc.) being written to
        /// the logs.
        /// </param>
        /// <param name="message">
        /// The message text.
        /// </param>
        /// <param name="args">
        /// One various objects to write into the first argument of the message text.
        /// </param>
        public void Write(MsgType type, string message, params object[] args)
        {
            // Trivially logging nothing..
            if (Level == LogLevel.None || (int)type > (int)Level)
            {
                return;
            }

            if (FileLogEnabled || (EventLogEnabled &&
              type != MsgType.Information && type != MsgType.Detail && type != MsgType.Trace))
            {
                message = FormatMessage(type, message, args);
            }

            // Write to event log if enabled for event notification.
            if (EventLogEnabled &&
              type != MsgType.Information && type != MsgType.Detail && type != MsgType.Trace)
            {
                WriteToEventLog(type, message);
            }

            // Write to log file if enabled.
            if (FileLogEnabled)
            {
                WriteToProgramLog(message);
            }
        }

        /// <summary>
        /// This is a message that is written to the appropriate log(s) if they are enabled.
        /// </summary>
        ///
        /// <param name="type">
        /// The type of message (information, event, status, etc.) being written to
        /// the logs.
        /// </param>
        /// <param name="message">
        /// The message text.
        /// </param>
        /// <param name="exception">
        /// An oppotunity to pass in a structured exception
        /// </param>
        public void Write(MsgType type, string message, Exception exception)
        {
            // Trivially logging nothing..
            if (Level == LogLevel.None || (int)type > (int)Level)
            {
                return;
            }

            if (FileLogEnabled || (EventLogEnabled &&
              type != MsgType.Information && type != MsgType.Detail && type != MsgType.Trace))
            {
                message = FormatMessage(type, message, 3);
            }

            // Write to event log if enabled for event notification.
            if (EventLogEnabled &&
              type != MsgType.Information && type != MsgType.Detail && type != MsgType.Trace)
            {
                // The event log copy and the file copy each get the exception text appended
                // separately, so the shared formatted message stays unchanged.
                string eventMessage = message + FormatExceptionPreamble(false, exception.Message);
                WriteToEventLog(type, eventMessage);
            }

            // Write to log file if enabled.
            if (FileLogEnabled)
            {
                string programMessage = message + FormatExceptionPreamble(true, exception.Message);
                WriteToProgramLog(programMessage);
            }
        }

        /// <summary>
        /// This is a message that is written to the appropriate log(s) if they are enabled.
        /// </summary>
        ///
        /// <param name="type">
        /// The type of message (information, event, status, etc.) being written to
        /// the logs.
        /// </param>
        /// <param name="message">
        /// The message text.
        /// </param>
        /// <param name="exception">
        /// An oppotunity to pass in a structured exception
        /// </param>
        /// <param name="args">
        /// One various objects to write into the first argument of the message text.
        /// </param>
        public void Write(MsgType type, string message, Exception exception, params object[] args)
        {
            // Trivially logging nothing..
            if (Level == LogLevel.None || (int)type > (int)Level)
            {
                return;
            }

            if (FileLogEnabled || (EventLogEnabled &&
              type != MsgType.Information && type != MsgType.Detail && type != MsgType.Trace))
            {
                message = FormatMessage(type, message, args);
            }

            // Write to event log if enabled for event notification.
            if (EventLogEnabled &&  (type != MsgType.Information && type != MsgType.Detail && type != MsgType.Trace))
            {
                string eventMessage = message + FormatExceptionPreamble(false, exception.Message);
                WriteToEventLog(type, eventMessage);
            }

            // Write to log file if enabled.
            if (FileLogEnabled)
            {
                string programMessage = message + FormatExceptionPreamble(true, exception.Message);
                WriteToProgramLog(programMessage);
            }
        }

        /// <summary>
        /// Writes a message directly to the log file, and does not do a Win32 event
        /// log operation to notify windows NT about the operation.
        /// </summary>
        private void WriteToProgramLog(string message)
        {
            bool hasMutex = false;

            try
            {
                // The mutex is named, so every process using this logger serializes appends to the
                // same file. A wait longer than LogMutexTimeoutMs skips this message instead of
                // blocking the caller.
                if (WaitForLogMutex())
                {
                    hasMutex = true;
                    // Append with FileShare.ReadWrite lets other processes and viewers keep the
                    // file open while this one writes. The file is reopened and closed on every
                    // message, so nothing is held between writes.
                    using (FileStream fs = new FileStream(logFile, FileMode.Append, FileAccess.Write,
                      FileShare.ReadWrite))
                    {
                        using (StreamWriter sw = new StreamWriter(fs))
                        {
                            sw.WriteLine(message);
                            sw.Flush();
                        }
                    }
                }
                else
                {
                    WriteToEventLog(Log.MsgType.Error, string.Format("Mutex timed out!!!!", LogMutexTimeoutMs / 1000, message));
                }
            }
            catch (Exception exception)
            {
                WriteToEventLog(Log.MsgType.Exception, exception.Message);
                // Any I/O failure turns file logging off. It stays off until RefreshConfig reads
                // it back as enabled from LogSettings.
                FileLogEnabled = false;
            }
            finally
            {
                // The mutex is released only if WaitOne succeeded. Releasing a mutex this thread
                // does not own throws.
                if (hasMutex)
                {
                    logMutex.ReleaseMutex();
                    hasMutex = false;
                }
            }
        }

        /// <summary>
        /// Waits for the log mutex. A mutex left by an ended process is owned once the wait
        /// returns, so that case counts as acquired.
        /// </summary>
        private bool WaitForLogMutex()
        {
            try
            {
                return logMutex.WaitOne(TimeSpan.FromMilliseconds(LogMutexTimeoutMs), true);
            }
            catch (AbandonedMutexException)
            {
                return true;
            }
        }

        /// <summary>
        /// Writes a message to the Win32 event log after refreshing the log settings.
        /// </summary>
        private void WriteToEventLog(Log.MsgType type, string message)
        {
            EventLogEntryType eventType = GetEventTypeFromMsgType(type);

            // Every event log write re-reads LogSettings first. That can change the enabled
            // outputs, and the Level, in the middle of a Write call.
            RefreshConfig();

            // eventLog stays null when creating or opening the event source failed in the
            // constructor.
            if (eventLog != null)
            {
                eventLog.WriteEntry(message, eventType);
            }
        }

        /// <summary>
        /// Returns a formatted message as it will be event logged, or written to the log file
        /// as the message is compiled.
        /// </summary>
        ///
        /// <param name="message">
        /// The message text.
        /// </param>
        /// <param name="args">
        /// The message text arguments, if applicable.
        /// </param>
        ///
        /// <returns>
        /// The message formatted according to the log format.
        /// </returns>
        private static string FormatMessage(Log.MsgType type, string message, object[] args)
        {
            return FormatMessage(type, string.Format(message, args), 4);
        }

        /// <summary>
        /// Returns a formatted message as it will be event logged, or written to the log file
        /// as the message is compiled.
        /// </summary>
        ///
        /// <param name="message">
        /// The message text.
        /// </param>
        /// <param name="level">
        /// The stack trace will be interrogated down to the specified depth to obtain that frame
        /// number for the function that was called.
        /// </param>
        ///
        /// <returns>
        /// The message formatted according to the log format.
        /// </returns>
        private static string FormatMessage(Log.MsgType type, string message, int level)
        {
            string tag = string.Empty;

            tag = GetMsgTypeString(type);

            // Only Exception, Error and Detail pay for a stack walk. Information, Warning and
            // Trace keep the bare message.
            if (type == Log.MsgType.Exception || type == Log.MsgType.Error || type == Log.MsgType.Detail)
            {
                // Obtain the method where the information was received.
                try
                {
                    // isDebugBuild both selects the line-number format below and asks StackTrace
                    // for file info, so GetFileLineNumber only has data when the two agree.
                    StackTrace stackTrace = new StackTrace(isDebugBuild);
                    // The depth counts frames from this method outward, so each wrapper between
                    // the caller and here shifts it by one. The args overload of FormatMessage
                    // adds a frame, which is why it passes 4 where Write passes 3.
                    StackFrame stackFrame = stackTrace.GetFrame(level);
                    System.Reflection.MethodBase methodBase = stackFrame.GetMethod();
                    StringBuilder argTypes = new StringBuilder();

                    foreach (ParameterInfo parameter in methodBase.GetParameters())
                    {
                        argTypes.Append("<" + parameter.ParameterType.ToString() + " " +
                          parameter.Name + ">");
                    }

                    if (DebugBuild)
                    {
                        message =
                          string.Format("{0}.{1}.{2}(\"{3}\"):{4:G} - {5}",
                            methodBase.Module.ToString(), methodBase.DeclaringType.Name,
                            methodBase.Name, argTypes.ToString(),
                            stackFrame.GetFileLineNumber().ToString(), message);
                    }
                    else
                    {
                        message =
                          string.Format("{0}.{1}.{2}(\"{3}\") - {4}",
                            methodBase.Module.ToString(),
                            methodBase.DeclaringType.Name, methodBase.Name,
                            argTypes.ToString(), message);
                    }
                }
                catch
                {
                    // Quietly fail in event of an exception.
                }
            }

            // Gives "<timestamp> ( pid-  tid), "TAG: text"", with process and thread ids
            // right-aligned to width 5, e.g. process 1234 and thread 7 become "( 1234-    7)". The
            // timestamp uses the invariant culture, so day and month names do not change with the
            // user's locale.
            return string.Format("{0} ({1,5:G}-{2,5:G}), \"{3}: {4}\"",
              DateTime.Now.ToString("ddd MMM dd HH:mm:ss yyyy", DateTimeFormatInfo.InvariantInfo),
              Process.GetCurrentProcess().Id, Thread.CurrentThread.ManagedThreadId,
              tag, message);
        }

        private static string FormatExceptionPreamble(bool englishOnly, string message)
        {
            return " An exception was returned by windows -> " + message;
        }

        /// <summary>
        /// Sets up the timer that periodically refreshes the log settings.
        /// </summary>
        private void ConfigUpdateTimer()
        {
            configTimer = new System.Timers.Timer();
            configTimer.Elapsed += new ElapsedEventHandler(OnTimer);
            configTimer.Interval = LogConfigUpdateInterval;
            configTimer.Enabled = true;
            configTimer.AutoReset = true;
        }

        /// <summary>
        /// Tick method to get change in configuration from the log settings, and commit that
        /// to the running state as needed.
        /// </summary>
        ///
        /// <param name="sender">
        /// Not used.
        /// </param>
        ///
        /// <param name="e">
        /// Not used.
        /// </param>
        private void OnTimer(Object sender, ElapsedEventArgs e)
        {
            // disabledTimer is set by any constructor failure. The timer keeps firing, but then
            // does nothing.
            if (!disabledTimer)
            {
                RefreshConfig();
            }
        }

        /// <summary>
        /// Get the log settings.
        /// </summary>
        private void RefreshConfig()
        {
            FileLogEnabled = LogSettings.Default.FileLogEnabled;
            EventLogEnabled = LogSettings.Default.EventLogEnabled;

            // Without a default case, Sparse and Low are left as they are here, unlike in the
            // constructor.
            switch (Level)
            {
                case LogLevel.None:
                    Level = LogLevel.None;
                    break;
                case LogLevel.Normal:
                    Level = LogLevel.Normal;
                    break;
                case LogLevel.Detail:
                    Level = LogLevel.Detail;
                    break;
                case LogLevel.Trace:
                    Level = LogLevel.Trace;
                    break;
            }

            // Changes as of v1.2.0 that provides administrator direction not to log anything..
            if (FileLogEnabled == false && EventLogEnabled == false)
            {
                if (Level != LogLevel.None)
                {
                    suppressedLevel = Level;
                }

                Level = LogLevel.None;
            }
            else if (suppressedLevel != LogLevel.None)
            {
                Level = suppressedLevel;
                suppressedLevel = LogLevel.None;
            }
        }

        private static EventLogEntryType GetEventTypeFromMsgType(Log.MsgType type)
        {
            EventLogEntryType eventType;
            switch (type)
            {
                case Log.MsgType.Information:
                    eventType = EventLogEntryType.Information;
                    break;
                case Log.MsgType.Warning:
                    eventType = EventLogEntryType.Warning;
                    break;
                case Log.MsgType.Error:
                    eventType = EventLogEntryType.Error;
                    break;
                case Log.MsgType.Exception:
                    eventType = EventLogEntryType.Error;
                    break;
                // Detail and Trace map to SuccessAudit. Write itself never sends those types to
                // the event log.
                case Log.MsgType.Detail:
                case Log.MsgType.Trace:
                    eventType = EventLogEntryType.SuccessAudit;
                    break;
                default:
                    eventType = EventLogEntryType.Information;
                    break;
            }

            return eventType;
        }

        private static string GetMsgTypeString(Log.MsgType type)
        {
            string tag;

            switch (type)
            {
                case Log.MsgType.Information:
                    tag = "INFO";
                    break;
                case Log.MsgType.Warning:
                    tag = "WARN";
                    break;
                case Log.MsgType.Error:
                    tag = "FAIL";
                    break;
                case Log.MsgType.Exception:
                    tag = "XCPT";
                    break;
                // Detail and Trace share the DIAG tag, so the file does not distinguish between
                // them.
                case Log.MsgType.Detail:
                case Log.MsgType.Trace:
                    tag = "DIAG";
                    break;
                default:
                    tag = "INFO";
                    break;
            }

            return tag;
        }
    }
}
