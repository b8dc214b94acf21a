/*
 * Describes fixed binary messages for a set of numbered hardware functions. Every message starts
 * with the same eight-byte header, and its payload follows at byte offset 8. Each function struct
 * uses explicit layout, so several payload views of one function can overlay the same bytes. The
 * caller reads the view that matches the request. Outcomes are given as ErrorCode values, and
 * SUB_TYPE_OF_MAIN_17 names the kinds of function 17 records.
 */
using System;
using System.Runtime.InteropServices;

namespace GameSet
{
    [ComImport, Guid("679A116F-2811-4216-8FD8-A40A1A2C6AD9")]
    public class PeldatixGenericFunction
    {
        /// <summary>
        /// Result codes for a request. Small values report plain outcomes, such as an unsupported
        /// function or a buffer that is too small. Values with the top bit set report service,
        /// timeout, status and command-format failures.
        /// </summary>
        [Flags]
        protected enum ErrorCode : uint
        {
            Success = 0,
            FunctionIsNotSupport = 1,
            BufferSizeInsufficient = 2,
            GFN = 0x80000005,
            TimeOut = 0x80000006,
            Service = 0x80000007,
            StatusError = 0x80000008,
            ServiceNotSupport = 0x8000000a,
            CommandFormat = 0xffffffff
        }

        /// <summary>
        /// Common header made of three 16-bit fields and two bytes: 2+2+2+1+1 = 8 bytes with no
        /// padding, which is why every payload below sits at FieldOffset(8). Changing a field type
        /// here moves that boundary for every function struct.
        /// </summary>
        protected struct Header
        {
            public Int16 int16MainFunction;
            public Int16 int16SubFunction;
            public Int16 int16BufferLength;
            public Byte byteStatus;
            public Byte byteErrorCode;
        }

        /// <summary>
        /// Function 10 carries one 32-bit wake-up delay right after the header, so the message
        /// covers bytes 0 to 11.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        protected struct structFunction_10
        {
            [FieldOffset(0)]
            public Header structHeader;
            [FieldOffset(8)]
            public Int32 int32WakupDelayTime;
        }

        /// <summary>
        /// Names the three records of function 17; they match the three payload views overlaid in
        /// structFunction_17.
        /// </summary>
        [Flags]
        public enum SUB_TYPE_OF_MAIN_17 : UInt32
        {
            ModelName = 1,
            BiosRevision = 2,
            EcRevision = 3
        }

        /// <summary>
        /// The three views share offset 8, so writing one overwrites the others; read only the view
        /// that matches the requested record.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        protected struct structFunction_17
        {
            [FieldOffset(0)]
            public Header structHeader;
            [FieldOffset(8)]
            public ModelName structModelName;
            [FieldOffset(8)]
            public BiosRevision structBiosRevision;
            [FieldOffset(8)]
            public EcRevision structEcRevision;

            /// <summary>
            /// Each function 17 record has the same shape: a size byte followed by a 16-element
            /// character array marshaled inline.
            /// </summary>
            public struct BiosRevision
            {
                public Byte byteInfoSize;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
                public char[] charBiosVersion;
            }

            public struct EcRevision
            {
                public Byte byteInfoSize;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
                public char[] charEcVersion;
            }

            public struct ModelName
            {
                public Byte byteInfoSize;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
                public char[] charModelName;
            }
        }

        /// <summary>
        /// Reduced form of function 17 that keeps only the model-name view after the header.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        protected struct structFunction_17my
        {
            [FieldOffset(0)]
            public Header structHeader;
            [FieldOffset(8)]
            public ModelName structModelName;

            public struct ModelName
            {
                public Byte byteInfoSize;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
                public char[] charModelName;
            }
        }

        [StructLayout(LayoutKind.Explicit)]
        protected struct structFunction_30
        {
            [FieldOffset(0)]
            public Header structHeader;
            [FieldOffset(8)]
            public EcExtendedCommand structEcExtendedCommand;

            public struct ECControlFunction
            {
                public UInt16 MainVer;

                public UInt16 SubVer;
            }

            /// <summary>
            /// One command byte and five data bytes, packed back to back from offset 8 to offset
            /// 13.
            /// </summary>
            public struct EcExtendedCommand
            {
                public Byte byteCMcmd;

                public Byte byteCMDat1;

                public Byte byteCMDat2;

                public Byte byteCMDat3;

                public Byte byteCMDat4;

                public Byte byteCMDat5;
            }
        }

        /// <summary>
        /// Function 61 puts two 16-bit identifiers after the header, with the sub ID at offset 8
        /// and the main ID at offset 10.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        protected struct structFunction_61
        {
            [FieldOffset(0)]
            public Header structHeader;
            [FieldOffset(8)]
            public GetOemId structOEMID;

            public struct GetOemId
            {
                public UInt16 OEMSubID;

                public UInt16 OEMMainID;
            }
        }

        /// <summary>
        /// Function 63 overlays three readout views at offset 8: thermal sensor, system device
        /// temperature and fan information. Only the view that was requested holds meaningful data.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        protected struct structFunction_63
        {
            [FieldOffset(0)]
            public Header structHeader;
            [FieldOffset(8)]
            public GetThermalSensorTemperature structGetThermalSensorTemperature;
            [FieldOffset(8)]
            public GetSystemDeviceTemperature structGetSystemDeviceTemperature;
            [FieldOffset(8)]
            public GetFanInformation structGetFanInformation;

            /// <summary>
            /// The 16-bit tach value follows two bytes, so with natural two-byte alignment it falls
            /// at offset 10 of the message.
            /// </summary>
            public struct GetFanInformation
            {
                public Byte byteFan;

                public Byte byteFanStgs;

                public UInt16 wordTach;

                public Byte byteTrgg;
            }

            public struct GetSystemDeviceTemperature
            {
                public Byte byteDevice;

                public Byte byteTemperature;
            }

            public struct GetThermalSensorTemperature
            {
                public Byte byteSensor;

                public Byte byteTSR;

                public Byte byteTSL;
            }
        }

        /// <summary>
        /// Function 6B overlays four views at offset 8: utility version, LED color and mode, key
        /// status and per-part LED counts.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        protected struct structFunction_6B
        {
            [FieldOffset(0)]
            public Header structHeader;
            [FieldOffset(8)]
            public GetGamingUtilityVersion structGetGamingUtilVer;
            [FieldOffset(8)]
            public LEDColorAndModeControl structLedModeControl;
            [FieldOffset(8)]
            public GetSetKeyStatus structGetSetKey;
            [FieldOffset(8)]
            public GetPartLEDInfo structGetPartLedInfo;

            public struct GetGamingUtilityVersion
            {
                public UInt16 MainVer;

                public UInt16 SubVer;
            }

            public struct GetPartLEDInfo
            {
                public Byte bNumA_Cover;

                public Byte bNumHinge;

                public Byte bNumKeyboard;

                public Byte bNumHotkey;
            }

            public struct GetSetKeyStatus
            {
                public Byte Func;

                public Byte EnDisableOrStatus;

                public Byte KeySelect;
            }

            /// <summary>
            /// Sixteen bytes in all: profile, LED selection, mode and speed, then four colors, each
            /// stored as R, G, B.
            /// </summary>
            public struct LEDColorAndModeControl
            {
                public Byte Profile;

                public Byte LEDSel;

                public Byte Mode;

                public Byte Speed;

                public Byte Color1_R;

                public Byte Color1_G;

                public Byte Color1_B;

                public Byte Color2_R;

                public Byte Color2_G;

                public Byte Color2_B;

                public Byte Color3_R;

                public Byte Color3_G;

                public Byte Color3_B;

                public Byte Color4_R;

                public Byte Color4_G;

                public Byte Color4_B;
            }
        }
    }
}
