/*
 * Exercises RegstryOP against Mono's machine registry inside a key created per test. Values are
 * written to numbered subkeys by index or, with index -1, to the test key itself, then read back
 * through the matching readers; absent values read as null or -1.
 */
using System;
using System.Globalization;
using System.Linq;
using GameSet;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Mono keeps HKLM under /etc/mono/registry: each test works in a term of its own, deleted
    /// afterwards.
    /// </summary>
    public class RegistryTests : IDisposable
    {
        /// <summary>
        /// A GUID suffix keeps tests from sharing, or deleting, each other's keys.
        /// </summary>
        readonly string term = "Test" + Guid.NewGuid().ToString("N");

        public RegistryTests()
        {
            RegstryOP.CreateGameSetSubKey(term);
        }

        public void Dispose()
        {
            // Passing false ignores a key that is already gone.
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\TORROVIO\GameSet\" + term, false);
        }

        [Fact]
        public void ProfileValuesAreStoredByIndexAndReadBack()
        {
            // Index 1 addresses subkey "01", so numbered subkeys use two digits.
            RegstryOP.CreateGameSetSubKey(term + "\\00");
            RegstryOP.CreateGameSetSubKey(term + "\\01");
            RegstryOP.SetNewRegBin(term, 1, MyUsualStr.keyValNameXLight01, new byte[] { 1, 2, 3 });
            RegstryOP.SetNewRegVal(term, 1, MyUsualStr.keyValNameXLightStyle, LightEffect.LightEffMeteor);
            RegstryOP.SetNewRegStr(term, 1, MyUsualStr.keyValNameProfileName, "Gaming");
            // Index -1 writes to the test key itself, which ReadItemNumFromGameSetKey then reads.
            RegstryOP.SetNewRegVal(term, -1, MyUsualStr.KeyValNameActive, 1);

            byte[] bytes = null;
            RegstryOP.ReadRegBin(term, 1, MyUsualStr.keyValNameXLight01, ref bytes);
            Assert.Equal(new byte[] { 1, 2, 3 }, bytes);
            Assert.Equal(LightEffect.LightEffMeteor, RegstryOP.ReadRegValue(term, 1, MyUsualStr.keyValNameXLightStyle));
            Assert.Equal("Gaming", RegstryOP.ReadRegStr(term, 1, MyUsualStr.keyValNameProfileName));
            Assert.Equal(1, RegstryOP.ReadItemNumFromGameSetKey(term, MyUsualStr.KeyValNameActive));
            // Subkey order is not relied on, so names are sorted before comparing.
            Assert.Equal(new[] { "00", "01" }, RegstryOP.ListSubKeyNumber(term).OrderBy(s => s));
        }

        [Fact]
        public void AbsentValuesReadAsNullOrMinusOne()
        {
            RegstryOP.CreateGameSetSubKey(term + "\\00");
            // Starting with a non-null array shows the reader sets it to null when the value is
            // absent.
            byte[] bytes = { 9 };
            RegstryOP.ReadRegBin(term, 0, MyUsualStr.keyValNameXLightHeartbeat, ref bytes);
            Assert.Null(bytes);
            Assert.Equal(-1, RegstryOP.ReadRegValue(term, 0, MyUsualStr.keyValNameXLightStyle));
            Assert.Equal(-1, RegstryOP.ReadItemNumFromGameSetKey(term, MyUsualStr.KeyValNameBacklight));
            // Index 3 has no subkey, and reading from it gives null.
            Assert.Null(RegstryOP.ReadRegStr(term, 3, MyUsualStr.keyValNameProfileName));
        }

        [Fact]
        public void MacroSubkeyGivesItsNumberNameAndBytes()
        {
            RegstryOP.CreateGameSetSubKey(term + "\\05");
            RegstryOP.SetNewRegBin(term, 5, "Combo", new byte[] { 75, 65, 84 });

            string[] numbers = RegstryOP.ListSubKeyNumber(term);
            Assert.Equal(new[] { "05" }, numbers);
            // GetValName takes the number before the term, the reverse of the other calls, and
            // returns the value's name in that subkey.
            string name = RegstryOP.GetValName(int.Parse(numbers[0]), term);
            Assert.Equal("Combo", name);
            byte[] bytes = null;
            RegstryOP.ReadRegBin(term, 5, name, ref bytes);
            Assert.Equal(new byte[] { 75, 65, 84 }, bytes);
        }

        [Fact]
        public void GameSetKeyStoresLanguageAndVersion()
        {
            // CreateGameSetKey stores the UI culture name as Lang and the assembly version as Ver
            // on the GameSet key, read back with index -1.
            Assert.True(RegstryOP.CreateGameSetKey());
            Assert.Equal(CultureInfo.CurrentUICulture.Name, RegstryOP.ReadRegStrTorrovio("GameSet\\", -1, "Lang"));
            Assert.Equal(typeof(RegstryOP).Assembly.GetName().Version.ToString(), RegstryOP.ReadRegStrTorrovio("GameSet\\", -1, "Ver"));
        }
    }
}
