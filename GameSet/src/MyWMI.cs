using System;
using System.Management;
using System.Runtime.InteropServices;
using GameSet;

namespace GameSetLib
{
    /// <summary>
    /// Calls the firmware's WMI method in root\WMI with the buffers laid out by
    /// PeldatixGenericFunction: a header (main function, sub-function, payload length, status,
    /// error code) and the payload. A call that gets no reply, or a reply whose status or error
    /// code is not Success, leaves the ref values unchanged and returns false (or -1).
    /// </summary>
    public class MyWMI
    {
        private const string WmiNamespace = @"root\WMI";
        private const string WmiClass = "PeldatixGenericFunction";
        private const string WmiMethod = "GenericFunction";
        /// <summary>
        /// The method's byte-array parameter, in and out.
        /// </summary>
        private const string WmiData = "Data";

        /// <summary>
        /// Function 0x6B sub 4: the number of LEDs of the arrow light, the hinge light, the
        /// keyboard and the hotkeys.
        /// </summary>
        public bool GetPartLedInformation(ref byte bArrow, ref byte bXTrike, ref byte bXLight, ref byte bHotkey)
        {
            return Function.GetPartLedInformation(ref bArrow, ref bXTrike, ref bXLight, ref bHotkey);
        }

        /// <summary>
        /// Function 0x6B sub 2: sets the mode, speed and four colours of the LEDs ledSel.
        /// </summary>
        public bool SetLedMode(byte profile, byte ledSel, byte mode, byte speed, byte c1r, byte c1g, byte c1b, byte c2r, byte c2g, byte c2b, byte c3r, byte c3g, byte c3b, byte c4r, byte c4g, byte c4b)
        {
            return Function.SetLedMode(new byte[] { profile, ledSel, mode, speed, c1r, c1g, c1b, c2r, c2g, c2b, c3r, c3g, c3b, c4r, c4g, c4b });
        }

        /// <summary>
        /// Function 0x6B sub 3: switches key keySelect (the M-key slot) on or off.
        /// </summary>
        public bool SetKeyStatus(int keySelect, bool enable)
        {
            return Function.SetKeyStatus((byte)keySelect, enable);
        }

        /// <summary>
        /// Function 0x61: the OEM main and sub id.
        /// </summary>
        public bool GetOemId(ref int oemMainId, ref int oemSubId)
        {
            return Function.GetOemId(ref oemMainId, ref oemSubId);
        }

        /// <summary>
        /// Function 0x63 sub 2: the temperature of device 0 (CPU) or 1 (GPU), -1 without answer.
        /// </summary>
        public int GetDeviceTemperature(byte device)
        {
            return Function.GetDeviceTemperature(device);
        }

        /// <summary>
        /// Function 0x63 sub 3: the tach of fan 0 (CPU) or 1 (GPU), -1 without answer.
        /// </summary>
        public int GetFanTach(byte fan)
        {
            return Function.GetFanTach(fan);
        }

        /// <summary>
        /// Sends data to the firmware's method and returns its reply, or null when the call fails
        /// in any way (no WMI, no such class or method on this machine).
        /// </summary>
        private static byte[] Invoke(byte[] data)
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(WmiNamespace, "SELECT * FROM " + WmiClass))
                {
                    foreach (ManagementObject instance in searcher.Get())
                    {
                        ManagementBaseObject inParams = instance.GetMethodParameters(WmiMethod);
                        inParams[WmiData] = data;
                        return instance.InvokeMethod(WmiMethod, inParams, null)[WmiData] as byte[];
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Derives from PeldatixGenericFunction only to reach its protected layouts, and is never
        /// constructed: constructing a class derived from a [ComImport] class activates that COM
        /// class, which fails where it is not registered. For the same reason MyWMI itself does
        /// not derive from it.
        /// </summary>
        private sealed class Function : PeldatixGenericFunction
        {
            internal static bool GetPartLedInformation(ref byte bArrow, ref byte bXTrike, ref byte bXLight, ref byte bHotkey)
            {
                structFunction_6B function = new structFunction_6B();
                function.structHeader = NewHeader(0x6B, 4, typeof(structFunction_6B.GetPartLEDInfo));
                if (!Call(ref function))
                    return false;
                bArrow = function.structGetPartLedInfo.bNumA_Cover;
                bXTrike = function.structGetPartLedInfo.bNumHinge;
                bXLight = function.structGetPartLedInfo.bNumKeyboard;
                bHotkey = function.structGetPartLedInfo.bNumHotkey;
                return true;
            }

            /// <summary>
            /// control holds the 16 bytes in the LEDColorAndModeControl field order.
            /// </summary>
            internal static bool SetLedMode(byte[] control)
            {
                structFunction_6B function = new structFunction_6B();
                Type payload = typeof(structFunction_6B.LEDColorAndModeControl);
                function.structHeader = NewHeader(0x6B, 2, payload);
                GCHandle pinned = GCHandle.Alloc(control, GCHandleType.Pinned);
                try
                {
                    function.structLedModeControl = (structFunction_6B.LEDColorAndModeControl)Marshal.PtrToStructure(pinned.AddrOfPinnedObject(), payload);
                }
                finally
                {
                    pinned.Free();
                }
                return Call(ref function);
            }

            internal static bool SetKeyStatus(byte keySelect, bool enable)
            {
                structFunction_6B function = new structFunction_6B();
                function.structHeader = NewHeader(0x6B, 3, typeof(structFunction_6B.GetSetKeyStatus));
                function.structGetSetKey.Func = 1;
                function.structGetSetKey.EnDisableOrStatus = (byte)(enable ? 1 : 0);
                function.structGetSetKey.KeySelect = keySelect;
                return Call(ref function);
            }

            internal static bool GetOemId(ref int oemMainId, ref int oemSubId)
            {
                structFunction_61 function = new structFunction_61();
                function.structHeader = NewHeader(0x61, 1, typeof(structFunction_61.GetOemId));
                if (!Call(ref function))
                    return false;
                oemMainId = function.structOEMID.OEMMainID;
                oemSubId = function.structOEMID.OEMSubID;
                return true;
            }

            internal static int GetDeviceTemperature(byte device)
            {
                structFunction_63 function = new structFunction_63();
                function.structHeader = NewHeader(0x63, 2, typeof(structFunction_63.GetSystemDeviceTemperature));
                function.structGetSystemDeviceTemperature.byteDevice = device;
                if (!Call(ref function))
                    return -1;
                return function.structGetSystemDeviceTemperature.byteTemperature;
            }

            internal static int GetFanTach(byte fan)
            {
                structFunction_63 function = new structFunction_63();
                function.structHeader = NewHeader(0x63, 3, typeof(structFunction_63.GetFanInformation));
                function.structGetFanInformation.byteFan = fan;
                if (!Call(ref function))
                    return -1;
                return function.structGetFanInformation.wordTach;
            }

            private static Header NewHeader(int mainFunction, int subFunction, Type payload)
            {
                Header header = new Header();
                header.int16MainFunction = (short)mainFunction;
                header.int16SubFunction = (short)subFunction;
                header.int16BufferLength = (short)Marshal.SizeOf(payload);
                return header;
            }

            /// <summary>
            /// Sends the function's bytes and reads the reply back into it. False, with function
            /// unchanged, when there is no reply or its status or error code is not Success.
            /// </summary>
            private static bool Call<T>(ref T function) where T : struct
            {
                int size = Marshal.SizeOf(typeof(T));
                IntPtr buffer = Marshal.AllocHGlobal(size);
                try
                {
                    Marshal.StructureToPtr(function, buffer, false);
                    byte[] data = new byte[size];
                    Marshal.Copy(buffer, data, 0, size);
                    byte[] reply = Invoke(data);
                    if (reply == null || reply.Length < Marshal.SizeOf(typeof(Header)))
                        return false;
                    Marshal.Copy(reply, 0, buffer, Math.Min(reply.Length, size));
                    Header header = (Header)Marshal.PtrToStructure(buffer, typeof(Header));
                    if (header.byteStatus != (byte)ErrorCode.Success || header.byteErrorCode != (byte)ErrorCode.Success)
                        return false;
                    function = (T)Marshal.PtrToStructure(buffer, typeof(T));
                    return true;
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }
        }
    }
}
