/*
 * Runs QueryReg against a Mono registry seeded into a temporary HOME, then reads or edits the
 * stored XML files to check how its two modes report and change state. Mode 1 toggles the camera
 * value and mode 2 reports the touchpad Enabled value, each through the exit code.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    public class QueryRegTests
    {
        const string Exe = "QueryReg/bin/Release/net48/QueryReg.exe";
        /// <summary>
        /// Mono keeps the CurrentUser registry under HOME in lower-case folders, with each key's
        /// values in a values.xml file.
        /// </summary>
        const string Base = ".mono/registry/CurrentUser/software/microsoft/windows/currentversion";
        const string Camera = Base + "/deviceaccess/global/{e5323777-f976-4f5b-9b55-b94699c46e44}/values.xml";
        const string Touchpad = Base + "/precisiontouchpad/status/values.xml";

        /// <summary>
        /// The seed script writes the registry under the given HOME, so each test starts from its
        /// own seeded copy.
        /// </summary>
        static string SeededHome()
        {
            string home = Programs.TempDir();
            var seed = new ProcessStartInfo("bash", "stubs/seed-registry.sh") { WorkingDirectory = Programs.Root, UseShellExecute = false };
            seed.EnvironmentVariables["HOME"] = home;
            using (Process process = Process.Start(seed))
                process.WaitForExit();
            return home;
        }

        [Fact]
        public void CameraTogglesBetweenDenyAndAllow()
        {
            string home = SeededHome();
            // Exit code 0 means the value was switched to Deny and 1 that it was switched to
            // Allow.
            Assert.Equal(0, Programs.Run(Exe, "1", "HOME", home));
            Assert.Contains(">Deny<", File.ReadAllText(Path.Combine(home, Camera)));
            Assert.Equal(1, Programs.Run(Exe, "1", "HOME", home));
            Assert.Contains(">Allow<", File.ReadAllText(Path.Combine(home, Camera)));

            // A key without the value, or no key at all, counts as allowed and is switched to Deny.
            File.Delete(Path.Combine(home, Camera));
            Assert.Equal(0, Programs.Run(Exe, "1", "HOME", home));
            Assert.Contains(">Deny<", File.ReadAllText(Path.Combine(home, Camera)));
            Directory.Delete(Path.GetDirectoryName(Path.Combine(home, Camera)), true);
            Assert.Equal(0, Programs.Run(Exe, "1", "HOME", home));
            Assert.Contains(">Deny<", File.ReadAllText(Path.Combine(home, Camera)));
        }

        [Fact]
        public void TouchpadStateFollowsEnabled()
        {
            string home = SeededHome();
            // The seeded Enabled value makes mode 2 exit with 1.
            Assert.Equal(1, Programs.Run(Exe, "2", "HOME", home));
            string file = Path.Combine(home, Touchpad);
            // Replacing ">1<" with ">0<" in the XML changes the stored Enabled value without going
            // through a registry API.
            File.WriteAllText(file, File.ReadAllText(file).Replace(">1<", ">0<"));
            Assert.Equal(0, Programs.Run(Exe, "2", "HOME", home));

            // No Enabled value, or no precision touchpad at all, counts as disabled.
            File.Delete(file);
            Assert.Equal(0, Programs.Run(Exe, "2", "HOME", home));
            Directory.Delete(Path.GetDirectoryName(file), true);
            Assert.Equal(0, Programs.Run(Exe, "2", "HOME", home));
        }
    }
}
