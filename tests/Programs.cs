/*
 * Locates the repository root once, then starts the built console programs under Mono there,
 * passing name and value pairs as environment variables, and gives tests their own empty temporary
 * directories.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    /// <summary>
    /// Runs the console programs as a user does, under Mono from the repository's root, with the
    /// given environment, and returns their exit code.
    /// </summary>
    static class Programs
    {
        public static readonly string Root = FindRoot();

        /// <summary>
        /// Walks up from the test binaries' folder until one holds a "stubs" directory, taking that
        /// folder as the root.
        /// </summary>
        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }

        public static int Run(string exe, string args, params string[] environment)
        {
            var start = new ProcessStartInfo("mono", exe + " " + args)
            {
                WorkingDirectory = Root,
                UseShellExecute = false
            };
            // environment holds alternating names and values, so index i is a name and i + 1 its
            // value.
            for (int i = 0; i < environment.Length; i += 2)
                start.EnvironmentVariables[environment[i]] = environment[i + 1];
            using (Process process = Process.Start(start))
            {
                // The exit code can only be read once the process has ended.
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        public static string TempDir()
        {
            // Format "N" gives 32 hex digits with no hyphens, so each call makes a new directory.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
