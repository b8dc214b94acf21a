/*
 * Round-trips PersistentSettings through a file in a fresh temporary directory and checks how
 * typed reads treat stored strings. Save followed by Load must restore strings, ints, floats,
 * bools and colours; a damaged file must be replaced by its backup; and values that do not parse
 * give the caller's default.
 */
using System.Drawing;
using System.IO;
using GameSet;
using Xunit;

namespace Tests
{
    public class PersistentSettingsTests
    {
        [Fact]
        public void ValuesOfEachKindAreSavedAndLoadedBack()
        {
            // A new directory per test keeps the settings file and its backup apart from other
            // tests.
            string file = Path.Combine(Programs.TempDir(), "settings.config");
            var saved = new PersistentSettings();
            saved.SetValue("name", "GameSet");
            saved.SetValue("count", 42);
            saved.SetValue("scale", 1.5f);
            saved.SetValue("shown", true);
            saved.SetValue("colour", Color.FromArgb(255, 255, 0, 0));
            saved.Save(file);

            var loaded = new PersistentSettings();
            loaded.Load(file);
            Assert.Equal("GameSet", loaded.GetValue("name", ""));
            Assert.Equal(42, loaded.GetValue("count", 0));
            Assert.Equal(1.5f, loaded.GetValue("scale", 0f));
            Assert.True(loaded.GetValue("shown", false));
            Assert.Equal(Color.FromArgb(255, 255, 0, 0).ToArgb(), loaded.GetValue("colour", Color.Black).ToArgb());
            // A successful save leaves no backup file behind.
            Assert.False(File.Exists(file + ".backup"));
        }

        [Fact]
        public void DamagedFileFallsBackToBackup()
        {
            string file = Path.Combine(Programs.TempDir(), "settings.config");
            var saved = new PersistentSettings();
            saved.SetValue("count", 7);
            saved.Save(file);
            // Moving the good file to the backup name and writing an unclosed root element leaves
            // valid data only in the backup.
            File.Move(file, file + ".backup");
            File.WriteAllText(file, "<configuration><appSettings>");

            var loaded = new PersistentSettings();
            loaded.Load(file);
            Assert.Equal(7, loaded.GetValue("count", 0));
            // After falling back, nothing is left at the damaged file's path.
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void OnlyExactTrueAndParsableNumbersAreRead()
        {
            var settings = new PersistentSettings();
            // Strings stored directly are parsed on read: "True" with a capital letter reads as
            // false, and "forty" and "red" give the defaults 3 and blue.
            settings.SetValue("shown", "True");
            settings.SetValue("count", "forty");
            settings.SetValue("colour", "red");
            Assert.False(settings.GetValue("shown", true));
            Assert.Equal(3, settings.GetValue("count", 3));
            Assert.Equal(Color.Blue.ToArgb(), settings.GetValue("colour", Color.Blue).ToArgb());
            // A key that was never set returns the default.
            Assert.True(settings.GetValue("absent", true));
        }
    }
}
