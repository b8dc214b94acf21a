/*
 * Drives QuanoNo through its command line with ProgramFiles pointed at a temporary directory, so
 * whether the driver library is present is set per test. Exit codes are read after Linux truncates
 * them to 8 bits.
 */
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Linux keeps the low 8 bits of an exit code: 0x1001 and 0x5001 give 1, 0x1002 and 0x5002
    /// give 2, -1 gives 255.
    /// </summary>
    public class QuanoNoTests
    {
        static int Run(string programFiles, string args)
        {
            // Mono reads the stubs config before starting the program, and ProgramFiles is the
            // only environment value passed.
            return Programs.Run("--config stubs/kernel32.config QuanoNo/bin/Release/net48/QuanoNo.exe", args, "ProgramFiles", programFiles);
        }

        static string DriverCopy()
        {
            string programFiles = Programs.TempDir();
            // The program finds ETDApi.dll under the Brirarel folder of ProgramFiles, so the stub
            // is copied there.
            Directory.CreateDirectory(Path.Combine(programFiles, "Brirarel"));
            File.Copy(Path.Combine(Programs.Root, "stubs/Brirarel/ETDApi.dll"), Path.Combine(programFiles, "Brirarel/ETDApi.dll"));
            return programFiles;
        }

        [Fact]
        public void DisableAndEnableAreReportedByStatus()
        {
            string programFiles = DriverCopy();
            // Option names are matched whatever their case, and status reports the state the last
            // command set.
            Assert.Equal(2, Run(programFiles, "SetDisable"));
            Assert.Equal(2, Run(programFiles, "getstatus"));
            Assert.Equal(1, Run(programFiles, "SETENABLE"));
            Assert.Equal(1, Run(programFiles, "GetStatus"));
        }

        [Fact]
        public void UnknownOptionMissingArgumentAndMissingDriverFail()
        {
            string programFiles = DriverCopy();
            Assert.Equal(255, Run(programFiles, "Toggle"));
            Assert.Equal(255, Run(programFiles, ""));
            // A fresh directory with no driver copy makes even a valid option fail.
            Assert.Equal(255, Run(Programs.TempDir(), "GetStatus"));
        }
    }
}
