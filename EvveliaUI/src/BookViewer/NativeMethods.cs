namespace BookViewer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Calls into the Windows system libraries, with answers that hold where those libraries are
    /// missing (Mono on Linux).
    /// </summary>
    public static class NativeMethods
    {
        /// <summary>
        /// Feature that plays the click sound on navigation.
        /// </summary>
        public const int FEATURE_DISABLE_NAVIGATION_SOUNDS = 21;

        /// <summary>
        /// Sets a feature for the current process.
        /// </summary>
        public const int SET_FEATURE_ON_PROCESS = 0x2;

        /// <summary>
        /// HRESULT for a call that is not implemented.
        /// </summary>
        private const int E_NOTIMPL = unchecked((int)0x80004001);

        /// <summary>
        /// Gets the memory status of the system.
        /// </summary>
        /// <param name="buffer">Status to fill; its dwLength is set by its constructor.</param>
        /// <returns>true if the status was filled.</returns>
        public static bool GlobalMemoryStatusEx(MEMORYSTATUSEX buffer)
        {
            try
            {
                return NativeGlobalMemoryStatusEx(buffer);
            }
            catch (DllNotFoundException)
            {
                return ReadProcMemoryInfo(buffer);
            }
            catch (EntryPointNotFoundException)
            {
                return ReadProcMemoryInfo(buffer);
            }
        }

        /// <summary>
        /// Enables or disables an Internet Explorer feature for the web browser control.
        /// </summary>
        /// <param name="featureEntry">Feature to set.</param>
        /// <param name="flags">Where to set it.</param>
        /// <param name="enable">Whether to enable it.</param>
        /// <returns>HRESULT of the call; E_NOTIMPL where urlmon is missing.</returns>
        public static int CoInternetSetFeatureEnabled(int featureEntry, int flags, bool enable)
        {
            try
            {
                return NativeCoInternetSetFeatureEnabled(featureEntry, flags, enable);
            }
            catch (DllNotFoundException)
            {
                return E_NOTIMPL;
            }
            catch (EntryPointNotFoundException)
            {
                return E_NOTIMPL;
            }
        }

        [DllImport("kernel32.dll", EntryPoint = "GlobalMemoryStatusEx", CharSet = CharSet.Auto, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool NativeGlobalMemoryStatusEx([In, Out] MEMORYSTATUSEX lpBuffer);

        [DllImport("urlmon.dll", EntryPoint = "CoInternetSetFeatureEnabled")]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        private static extern int NativeCoInternetSetFeatureEnabled(int featureEntry, [MarshalAs(UnmanagedType.U4)] int dwFlags, bool fEnable);

        /// <summary>
        /// Fills the memory status from /proc/meminfo, where the system has one.
        /// </summary>
        /// <param name="buffer">Status to fill.</param>
        /// <returns>true if the status was filled.</returns>
        private static bool ReadProcMemoryInfo(MEMORYSTATUSEX buffer)
        {
            const string MemInfo = "/proc/meminfo";
            if (!File.Exists(MemInfo))
            {
                return false;
            }

            // Lines read "MemTotal:       16318480 kB".
            Dictionary<string, ulong> values = new Dictionary<string, ulong>();
            foreach (string line in File.ReadAllLines(MemInfo))
            {
                string[] parts = line.Split(new char[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                ulong value;
                if (parts.Length >= 2 && ulong.TryParse(parts[1], out value))
                {
                    values[parts[0]] = value * 1024;
                }
            }

            ulong total, available, swapTotal, swapFree;
            values.TryGetValue("MemTotal", out total);
            values.TryGetValue("MemAvailable", out available);
            values.TryGetValue("SwapTotal", out swapTotal);
            values.TryGetValue("SwapFree", out swapFree);

            buffer.ullTotalPhys = total;
            buffer.ullAvailPhys = available;
            buffer.ullTotalPageFile = total + swapTotal;
            buffer.ullAvailPageFile = available + swapFree;
            buffer.ullTotalVirtual = buffer.ullTotalPageFile;
            buffer.ullAvailVirtual = buffer.ullAvailPageFile;
            buffer.dwMemoryLoad = total > 0 ? (uint)(100 - (available * 100 / total)) : 0;
            return total > 0;
        }

        /// <summary>
        /// Memory status, as GlobalMemoryStatusEx fills it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public class MEMORYSTATUSEX
        {
            public uint dwLength;
            public uint dwMemoryLoad;
            public ulong ullTotalPhys;
            public ulong ullAvailPhys;
            public ulong ullTotalPageFile;
            public ulong ullAvailPageFile;
            public ulong ullTotalVirtual;
            public ulong ullAvailVirtual;
            public ulong ullAvailExtendedVirtual;

            /// <summary>
            /// Initializes a new instance of the MEMORYSTATUSEX class with its size set.
            /// </summary>
            public MEMORYSTATUSEX()
            {
                this.dwLength = (uint)Marshal.SizeOf(typeof(MEMORYSTATUSEX));
            }
        }
    }
}
