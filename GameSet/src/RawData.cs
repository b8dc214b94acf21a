/*
 * Overlays mouse, keyboard and HID payloads at offset 0; read only the view that matches the
 * input.
 */
using System.Runtime.InteropServices;

namespace GameSet
{
    [StructLayout(LayoutKind.Explicit)]
    public struct RawData
    {
        [FieldOffset(0)]
        internal Rawmouse mouse;
        [FieldOffset(0)]
        internal Rawkeyboard keyboard;
        [FieldOffset(0)]
        internal Rawhid hid;
    }
}
