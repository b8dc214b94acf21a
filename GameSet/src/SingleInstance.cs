/*
 * Declares two SetupAPI device records, whose cbSize must hold the struct's size before any
 * SetupAPI call, and the single-instance mode values.
 */
using System.Runtime.InteropServices;
using System.Windows;

namespace GameSet
{
    internal struct SP_DEVICE_INTERFACE_DATA
    {
        public int cbSize;
        public System.Guid interfaceClassGuid;
        public int flags;
        private System.UIntPtr reserved;
    }

    internal struct SP_DEVINFO_DATA
    {
        public int cbSize;
        public System.Guid classGuid;
        public uint devInst;
        public System.IntPtr reserved;
    }

    public enum SingleInstanceModes
    {
        NotInited = 0,
        ForEveryUser = 1,
    }
}
