using System.Globalization;
using System.Reflection;
using Microsoft.Win32;

namespace GameSet
{
    /// <summary>
    /// Reads and writes the program's settings under HKLM\Software\TORROVIO\GameSet. A term is a
    /// subkey of that key. An index of -1 addresses the term key itself, and an index n its
    /// subkey named n.ToString("00"). Writes go only to keys that exist; reads of a missing key or
    /// value give null, or -1 for numbers.
    /// </summary>
    public static class RegstryOP
    {
        private const string TorrovioKey = @"Software\TORROVIO\";
        private const string GameSetKey = TorrovioKey + @"GameSet\";

        /// <summary>
        /// Creates the GameSet key and stores the UI culture (Lang) and program version (Ver) that
        /// the start-up check compares. Returns false when the key cannot be written, as without
        /// administrator rights.
        /// </summary>
        public static bool CreateGameSetKey()
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(GameSetKey.TrimEnd('\\')))
                {
                    key.SetValue("Lang", CultureInfo.CurrentUICulture.Name);
                    key.SetValue("Ver", Assembly.GetExecutingAssembly().GetName().Version.ToString());
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// path is a term or a term plus "\\nn".
        /// </summary>
        public static void CreateGameSetSubKey(string path)
        {
            Registry.LocalMachine.CreateSubKey(GameSetKey + path).Close();
        }

        public static void SetNewRegVal(string term, int index, string name, int value)
        {
            SetValue(term, index, name, value, RegistryValueKind.DWord);
        }

        public static void SetNewRegBin(string term, int index, string name, byte[] value)
        {
            SetValue(term, index, name, value, RegistryValueKind.Binary);
        }

        public static void SetNewRegStr(string term, int index, string name, string value)
        {
            SetValue(term, index, name, value, RegistryValueKind.String);
        }

        /// <summary>
        /// Stores the active lighting profile number.
        /// </summary>
        public static void SetLightActivVal(int value)
        {
            SetNewRegVal(MyUsualStr.MyGameSetLightTerm, -1, MyUsualStr.KeyValNameActive, value);
        }

        /// <summary>
        /// Stores the backlight switch: 0 off, anything else on.
        /// </summary>
        public static void SetLightOnOffVal(int value)
        {
            SetNewRegVal(MyUsualStr.MyGameSetLightTerm, -1, MyUsualStr.KeyValNameBacklight, value);
        }

        /// <summary>
        /// Sets bytes to the stored binary value, or to null when the key or the value is missing.
        /// </summary>
        public static void ReadRegBin(string term, int index, string name, ref byte[] bytes)
        {
            bytes = GetValue(GameSetKey + term, index, name) as byte[];
        }

        /// <summary>
        /// Returns the stored DWORD, or -1 when the key or the value is missing.
        /// </summary>
        public static int ReadRegValue(string term, int index, string name)
        {
            object value = GetValue(GameSetKey + term, index, name);
            return value is int ? (int)value : -1;
        }

        /// <summary>
        /// Reads a DWORD of the term key itself, -1 when missing.
        /// </summary>
        public static int ReadItemNumFromGameSetKey(string term, string name)
        {
            return ReadRegValue(term, -1, name);
        }

        public static string ReadRegStr(string term, int index, string name)
        {
            return GetValue(GameSetKey + term, index, name) as string;
        }

        /// <summary>
        /// Like ReadRegStr, but term is relative to HKLM\Software\TORROVIO (e.g. "GameSet\\").
        /// </summary>
        public static string ReadRegStrTorrovio(string term, int index, string name)
        {
            return GetValue(TorrovioKey + term, index, name) as string;
        }

        /// <summary>
        /// Returns the names of the term's subkeys ("00", "01", ...), none when the term is missing.
        /// </summary>
        public static string[] ListSubKeyNumber(string term)
        {
            using (RegistryKey key = OpenKey(GameSetKey + term, -1, false))
            {
                return key == null ? new string[0] : key.GetSubKeyNames();
            }
        }

        /// <summary>
        /// Returns the name of the value held by subkey index of term (a macro keeps one value,
        /// named after the macro), or null when there is none.
        /// </summary>
        public static string GetValName(int index, string term)
        {
            using (RegistryKey key = OpenKey(GameSetKey + term, index, false))
            {
                string[] names = key == null ? new string[0] : key.GetValueNames();
                return names.Length == 0 ? null : names[0];
            }
        }

        private static RegistryKey OpenKey(string path, int index, bool writable)
        {
            path = path.TrimEnd('\\');
            if (index >= 0)
                path += "\\" + index.ToString("00");
            return Registry.LocalMachine.OpenSubKey(path, writable);
        }

        private static object GetValue(string path, int index, string name)
        {
            using (RegistryKey key = OpenKey(path, index, false))
            {
                return key == null ? null : key.GetValue(name);
            }
        }

        private static void SetValue(string term, int index, string name, object value, RegistryValueKind kind)
        {
            using (RegistryKey key = OpenKey(GameSetKey + term, index, true))
            {
                if (key != null)
                    key.SetValue(name, value, kind);
            }
        }
    }
}
