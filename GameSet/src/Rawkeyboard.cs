using System.Runtime.InteropServices;

namespace GameSet
{
    /// <summary>
    /// Win32 RAWKEYBOARD (16 bytes).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct Rawkeyboard
    {
        public ushort MakeCode;
        public ushort Flags;
        public ushort Reserved;
        public ushort VKey;
        public uint Message;
        public uint ExtraInformation;
    }
}
