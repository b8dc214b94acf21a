using System.Runtime.InteropServices;

namespace GameSet
{
    /// <summary>
    /// Win32 RAWHID. The report data runs on past bRawData (dwSizeHid bytes for each of dwCount
    /// reports); only its first byte is part of the struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct Rawhid
    {
        public uint dwSizeHid;
        public uint dwCount;
        public byte bRawData;
    }
}
