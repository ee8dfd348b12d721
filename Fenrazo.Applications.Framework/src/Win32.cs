/*
 * Wraps a few Windows calls in managed code. CreateMutex builds a named Mutex, keeps it in a
 * static list and returns its raw handle. GetPrevInstance opens the mutex named by
 * Configuration.ApplicationKey and compares its handle with those in the list. Because of that
 * shared list, GetPrevInstance's answer depends on which mutexes CreateMutex has already made in
 * this process. The scroll bar wrappers check the platform before calling into user32.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace Fenrazo.Applications.Framework
{
    /// <summary>
    /// Calls into the Windows API. The single-instance calls use managed mutexes, and the
    /// scroll bar calls do nothing where user32 is not available.
    /// </summary>
    public static class Win32
    {
        public enum WindowMessage
        {
            WM_SIZE = 0x0005,
            WM_WINDOWPOSCHANGED = 0x0047
        }

        public enum ScrollBarDirection
        {
            SB_HORZ = 0,
            SB_VERT = 1
        }

        /// <summary>
        /// Mutexes created by CreateMutex, held for the life of the process.
        /// </summary>
        private static readonly List<Mutex> Mutexes = new List<Mutex>();

        private static bool IsWindows
        {
            // Win32NT covers the NT-based Windows platforms. On any other platform the scroll bar
            // wrappers return false without calling user32.
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        /// <summary>
        /// Non-zero when another instance already holds the application mutex.
        /// </summary>
        public static IntPtr GetPrevInstance()
        {
            Mutex mutex;
            if (!Mutex.TryOpenExisting(Configuration.ApplicationKey, out mutex))
            {
                return IntPtr.Zero;
            }
            var handle = mutex.SafeWaitHandle.DangerousGetHandle();
            // If the opened handle value equals one stored by CreateMutex, the result is zero. Any
            // other successful open returns the non-zero value 1.
            return Mutexes.Exists(m => m.SafeWaitHandle.DangerousGetHandle() == handle) ? IntPtr.Zero : new IntPtr(1);
        }

        public static IntPtr CreateMutex(IntPtr attributes, bool initialOwner, string name)
        {
            try
            {
                var mutex = new Mutex(initialOwner, name);
                Mutexes.Add(mutex);
                return mutex.SafeWaitHandle.DangerousGetHandle();
            }
            catch (Exception exception) when (exception is UnauthorizedAccessException || exception is ArgumentException || exception is WaitHandleCannotBeOpenedException || exception is System.IO.IOException)
            {
                // Only these four exception types are logged and turned into a zero handle; any
                // other exception reaches the caller.
                Log.WriteError(exception);
                return IntPtr.Zero;
            }
        }

        public static bool EnableScrollBar(IntPtr hWnd, int bar, int arrows)
        {
            return IsWindows && NativeEnableScrollBar(hWnd, bar, arrows);
        }

        public static bool ShowScrollBar(IntPtr hWnd, int bar, bool show)
        {
            return IsWindows && NativeShowScrollBar(hWnd, bar, show);
        }

        [DllImport("user32.dll", EntryPoint = "EnableScrollBar")]
        private static extern bool NativeEnableScrollBar(IntPtr hWnd, int wSBflags, int wArrows);

        [DllImport("user32.dll", EntryPoint = "ShowScrollBar")]
        private static extern bool NativeShowScrollBar(IntPtr hWnd, int wBar, bool bShow);
    }
}
