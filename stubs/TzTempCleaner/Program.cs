// Stand-in for the temp cleaner helper that the program starts beside itself (TempManage).
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace TzTempCleaner
{
    internal static class Program
    {
        /// <summary>
        /// Arguments: <c>&lt;pid&gt; "&lt;folder&gt;"</c>. Waits for that process to end, then deletes the folder with its contents.
        /// </summary>
        private static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[0], out var pid))
            {
                return 1;
            }

            // Polls rather than WaitForExit: Mono cannot wait for a process that is not its child.
            while (IsRunning(pid))
            {
                Thread.Sleep(500);
            }

            try
            {
                if (Directory.Exists(args[1]))
                {
                    Directory.Delete(args[1], true);
                }
            }
            catch (Exception)
            {
                return 1;
            }

            return 0;
        }

        private static bool IsRunning(int pid)
        {
            try
            {
                using (var process = Process.GetProcessById(pid))
                {
                    return !process.HasExited;
                }
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
