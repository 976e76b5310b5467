// Stand-in for the vendor client library (RenratiaClient): not the vendor's code.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RenratiaClient.Common.Forms
{
    /// <summary>
    /// Another running process of this same program, if any.
    /// </summary>
    public class TccomPreviousProcess
    {
        private const int SW_RESTORE = 9;

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);

        public TccomPreviousProcess()
        {
            using (var current = Process.GetCurrentProcess())
            {
                var runtime = Path.GetFileNameWithoutExtension(current.MainModule.FileName);
                foreach (var process in Process.GetProcesses())
                {
                    if (this.Process == null && process.Id != current.Id && IsProgram(process, current.ProcessName, runtime))
                    {
                        this.Process = process;
                    }
                    else
                    {
                        process.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Whether a process runs the program of this name: by its name, or, under Mono, where every other
        /// program is listed under the runtime's name, by the runtime's name and the exe named in its command line.
        /// </summary>
        private static bool IsProgram(Process process, string name, string runtime)
        {
            try
            {
                var commandLine = "/proc/" + process.Id + "/cmdline";
                return process.ProcessName == name || (process.ProcessName == runtime && File.Exists(commandLine)
                    && File.ReadAllText(commandLine).Split('\0').Any(argument => Path.GetFileName(argument) == name + ".exe"));
            }
            catch (Exception)
            {
                // The process has ended meanwhile.
                return false;
            }
        }

        /// <summary>The other process, or null when this one is the only one.</summary>
        public Process Process { get; private set; }

        /// <summary>
        /// Brings the other process's main window forward where the platform allows; otherwise does nothing.
        /// </summary>
        public void Activate()
        {
            try
            {
                var handle = this.Process == null ? IntPtr.Zero : this.Process.MainWindowHandle;
                if (handle == IntPtr.Zero)
                {
                    return;
                }
                if (IsIconic(handle))
                {
                    ShowWindowAsync(handle, SW_RESTORE);
                }
                SetForegroundWindow(handle);
            }
            catch (Exception)
            {
                // No window API on this platform.
            }
        }
    }

    /// <summary>
    /// Restores and saves a form's state, place and size.
    /// </summary>
    public class TccomFormLocationManager
    {
        /// <summary>
        /// A form's state and its normal (restore) bounds.
        /// </summary>
        public class ViewInfo
        {
            public FormWindowState State { get; set; }
            public Rectangle Rect { get; set; }
        }

        private readonly Form form;

        public TccomFormLocationManager(Form form)
        {
            this.form = form;
        }

        /// <summary>
        /// Places the form at the rectangle with the state when the rectangle lies on a screen;
        /// otherwise the form keeps its designer position.
        /// </summary>
        public void Load(FormWindowState state, int x, int y, int width, int height)
        {
            var rect = new Rectangle(x, y, width, height);
            if (width <= 0 || height <= 0 ||
                !Array.Exists(Screen.AllScreens, screen => screen.Bounds.IntersectsWith(rect)))
            {
                return;
            }
            this.form.StartPosition = FormStartPosition.Manual;
            this.form.Bounds = rect;
            this.form.WindowState = state;
        }

        public ViewInfo Save()
        {
            return new ViewInfo
            {
                State = this.form.WindowState,
                Rect = this.form.WindowState == FormWindowState.Normal ? this.form.Bounds : this.form.RestoreBounds,
            };
        }
    }
}
