using GameSetLib;
using GameSetLib.Enums;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using GameSetLib.Interfaces;
using System.Xml.Serialization;
using System.Windows.Forms;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using Timer = System.Timers.Timer;
using Visibility = System.Windows.Visibility;
using Brushes = System.Windows.Media.Brushes;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using System.Windows.Threading;
using Point = System.Windows.Point;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using GameSetLib.Interface;

using System.Windows.Controls.Primitives;

using GameSet.Hardware;
using GameSet.Hardware.CPU;
using GameSet.Hardware.Nvidia;
using GameSet.Views;
using GameSet.Views.TabMain;
using GameSet.Views.TabColor;
using GameSet.Views.TabMacro;

using static GameSetLib.Enums.ST.SubmenuNames;


namespace GameSet
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        //設定檔
        private PersistentSettings settings;
        private Computer computer;
        private NvidiaGPU nvidiaGPU;
        private IntelCPU Intelcpu;

        /// <summary>
        /// Jagged array of CPUID entries, three levels deep, indexed [outer][middle][inner]. Each
        /// level can hold a different number of entries, so take every bound from the array being
        /// indexed.
        /// </summary>
        public CPUID[][][] threads;
        private int casual_class;
        private IntPtr windowHandle;

        public bool m_bAutoExec;            //判別是不是UI的STARTUP狀態在跑        
        public bool m_bPhotkeyLaunch;       //判別是不是HOTKEY啟動         
        public bool m_bFirstLaunch;          //判斷是不是第一次開啟程式           

        public bool PowerOn = false;



        //Arrow light + light strip---------------------------                                    
        private long m_lTimeStamp;
        /// <summary>
        /// When set, the arrow lamps are excluded from the lighting state this window tracks.
        /// </summary>
        private bool NonArrow;
        /// <summary>
        /// When set, the lamps named Dalvivo are excluded from the lighting state.
        /// </summary>
        private bool NonDalvivo;
        /// <summary>
        /// When set, the keyboard lamps are excluded from the lighting state.
        /// </summary>
        private bool NonKeyboard;
        //----------------------------------------------------        

        //判斷startup時要不要show出COMBOBOX              
        private bool m_bIsFirstLaunch;
        //判斷插入#的動作是否是新建item之後的聚焦插入?
        private bool bDelItemFromExpansion;
        //插入# expansion的combobox  聚焦selection INDEX
        private string strMacroSelName;
        //flag判斷是否是新增item之後   插在#之前
        private bool bMacroNewItemIsAdding;
        //全域變數記錄按下絕對DELAY那刻的INDEX == DELAY 秒數
        private int m_iDelay;
        //判斷mousedown發生在哪個button
        private bool m_iM1_IsPress;
        private bool m_iM2_IsPress;
        private bool m_iM3_IsPress;
        private bool m_iM4_IsPress;

        private int m_iColorChooseBtnNum;
        //判斷現在選的燈效
        private int m_iLightActive;
        //錄製中判斷悶燒
        private bool bRecording;
        //判斷是覆蓋還是插入else?
        private bool bInsert;

        /// <summary>
        /// Starts empty, so code that reads it before it is filled gets an empty string.
        /// </summary>
        string strBIOSVer = "";


        /// <summary>
        /// Windows Forms tray icon hosted inside a WPF window. It needs Dispose before exit, or the
        /// icon can stay in the tray.
        /// </summary>
        private System.Windows.Forms.NotifyIcon notify;


        public string png_string = "";
        /// <summary>
        /// Explanation pages are numbered from 1, not 0.
        /// </summary>
        private int explain_page = 1;


        /// <summary>
        /// PowerGetActiveScheme returns a Win32 error code, where 0 means success, and on success
        /// writes a pointer to the active scheme GUID into ActivePolicyGuid. That buffer is
        /// allocated by the system and must be released with LocalFree after it is read.
        /// </summary>
        [DllImport("powrprof.dll")]
        public static extern uint PowerGetActiveScheme(IntPtr UserPowerKey, out IntPtr ActivePolicyGuid);


    }
}
