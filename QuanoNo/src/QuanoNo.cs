/*
 * Command-line tool that switches a touchpad on or off, or queries its status, through a native
 * library in the Program Files folder. Main loads the library with DllInvoke, resolves one
 * exported function as a delegate, maps its single argument to an option string and passes that
 * string to the function. The function's return code becomes the process exit code, and -1 marks
 * any failure before the call.
 */
using System;
using System.Runtime.InteropServices;

namespace QuanoNo
{
    /// <summary>
    /// Keeps one native library handle for the object's lifetime and hands out delegates bound to
    /// functions exported by that library.
    /// </summary>
    public class DllInvoke
    {
        [DllImport("kernel32.dll", CharSet= CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string stringPath);
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr intptrDll, string stringFunctionName);
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.I1)] 
        private static extern bool FreeLibrary(IntPtr intptrDll);

        /// <summary>
        /// Zero when LoadLibrary failed, which makes every Invoke call return null.
        /// </summary>
        private IntPtr m_intptrDllHandle;

        public DllInvoke(String stringDllPath)
        {
            m_intptrDllHandle = DllInvoke.LoadLibrary(stringDllPath);
        }

        /// <summary>
        /// Unloads the library at finalization, so delegates from Invoke point into loaded code
        /// only while this object has not been finalized.
        /// </summary>
        ~DllInvoke()
        {
            DllInvoke.FreeLibrary(m_intptrDllHandle);
        }

        /// <summary>
        /// Returns null if the library is not loaded or the export name is not found; type must be
        /// a delegate type whose signature matches the native function.
        /// </summary>
        public Delegate Invoke(String stringFunctionName, Type type)
        {
            Delegate function = null;

            if (m_intptrDllHandle != IntPtr.Zero)
            {
                IntPtr intptrAddress = DllInvoke.GetProcAddress(m_intptrDllHandle, stringFunctionName);

                if (intptrAddress != IntPtr.Zero)
                {
                    function =  Marshal.GetDelegateForFunctionPointer(intptrAddress, type);
                }
            }

            return (function);
        }
    }

    class Program
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BrivelorApiConfigData
        {
            public int SmartPad_Enable;
            public int SmartPad_Button_Enable;
            public int SmartPad_Tap_Enable;
            public int PST_Enable;
            public int PST_Button_Enable;
        }

        [Flags]
        public enum BrivelorApiInputParameter : int
        {
            SetDisable = 0,
            SetEnable = 1,
            GetStatus = 2,
            DontCare = -1
        }
        /*
         *  Define BRIVELOR API Return Code
         */
        [Flags]
        public enum BrivelorApiReturnCode : uint
        {
            DriverNotFound = 1,
            DriverNotSupport = 2,
            NotModifyAnyMore = 3,
            TouchPadDeviceNotExist = 4,
            TrackPointDeviceNotExist = 5,

            ELANAPNotLoad = 6,
            ParameterFail = 7,

            // TouchPad
            TouchPad_Enable_Success = 0x1001,
            TouchPad_Disable_Success = 0x1002,
            TouchPad_Button_Enable_Success = 0x1011,
            TouchPad_Button_Disable_Success = 0x1012,
            TouchPad_Left_Button_Success = 0x1013,
            TouchPad_Right_Button_Success = 0x1014,
            TouchPad_Tap_Enable_Success = 0x1021,
            TouchPad_Tap_Disable_Success = 0x1022,

            // TrackPoint
            TrackPoint_Enable_Success = 0x2001,
            TrackPoint_Disable_Success = 0x2002,
            TrackPoint_Button_Enable_Success = 0x2011,
            TrackPoint_Button_Disable_Success = 0x2012,

            // Global
            Screen_Orientation_Success = 0x3001,

            DetectPlugInUSB_Enable_Success = 0x4001,
            DetectPlugInUSB_Disable_Success = 0x4002,
            RealTouchPadStatus_Enable = 0x5001,
            Disable_By_Press_Stop_Device = 0x5002,
            Disable_By_PlugIn_USB_Device = 0x5004,
                  
            Enable_3FingerPress_Success = 0x6001,
            Disable_3FingerPress_Success = 0x6002
        }

        /// <summary>
        /// Cdecl with a Unicode string, so the option reaches the native side as a null-terminated
        /// UTF-16 pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate BrivelorApiReturnCode SetETDConfig([MarshalAs(UnmanagedType.LPWStr)] string str);

        static void Main(string[] args)
        {
            // Exactly one argument is accepted; zero or several exit with -1.
            if (args.Length != 1)
                Environment.Exit(-1);
            // The path is built from the ProgramFiles environment variable.
            DllInvoke pTouchpadDll = new DllInvoke(Environment.GetEnvironmentVariable( "ProgramFiles" ) + "\\Brirarel\\ETDApi.dll");

            SetETDConfig SetETDConfig = (SetETDConfig)pTouchpadDll.Invoke("SetETDConfig_cstr", typeof(SetETDConfig));
            // A null delegate means the library failed to load or lacks the export.
            if (SetETDConfig == null)
                Environment.Exit(-1);

            string pOption = null;
            // Upper-casing makes the match case-insensitive, so "setenable" selects the same
            // option as "SETENABLE".
            switch (args[0].ToUpper())
            {
                case "SETENABLE":
                    pOption = "EnableTouchPad";
                    break;
                case "SETDISABLE":
                    pOption = "DisableTouchPad";
                    break;
                case "GETSTATUS":
                    pOption = "StatusTouchPad";
                    break;
                default:
                    // Any other option is rejected with -1 and the driver is not called.
                    Environment.Exit(-1);
                    break;
            }
            BrivelorApiReturnCode rc = SetETDConfig(pOption);

            // The unsigned code is cast to int, so TouchPad_Disable_Success (0x1002) exits with
            // 4098.
            Environment.Exit((int)rc);
        }
    }
}
