/*
 * Builds the main window at startup. It first merges a resource dictionary chosen by OEM_Model
 * before the XAML loads. For OEM_Model 1 it then whitens popup text, swaps the themed images to
 * their "1_" files and, depending on K15_Model, moves the XLIGHT preview elements. Culture
 * settings override the font and, for zh-CN, eight images, and a "-AUTO" first argument skips
 * Window1. LED part counts from MyWMI set the Non* flags and trim the hotkey list, the power plan
 * is shown and watched, and timers are wired with only one started.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Management;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Windows.Shapes;
using System.Windows.Threading;
using GameSetLib;
using Microsoft.Win32;
using Window = System.Windows.Window;
using TextBox = System.Windows.Controls.TextBox;
using Application = System.Windows.Application;
using IWin32Window = System.Windows.Forms.IWin32Window;
using MessageBox = System.Windows.MessageBox;
using Rectangle = System.Windows.Shapes.Rectangle;
using Image = System.Windows.Controls.Image;
using Point = System.Windows.Point;
using Cursors = System.Windows.Input.Cursors;
using ComboBox = System.Windows.Controls.ComboBox;
using KeyEventHandler = System.Windows.Input.KeyEventHandler;
using MouseEventHandler = System.Windows.Input.MouseEventHandler;
using System.Dynamic;
using System.IO.Ports;
using System.Windows.Ink;
using Application2 = System.Windows.Forms.Application;
using Clipboard = System.Windows.Clipboard;
using ContextMenu = System.Windows.Controls.ContextMenu;
using DataFormats = System.Windows.DataFormats;
using DragDropEffects = System.Windows.DragDropEffects;
using DragEventArgs = System.Windows.DragEventArgs;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using Label = System.Windows.Controls.Label;
using MenuItem = System.Windows.Controls.MenuItem;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using TextChangedEventArgs = System.Windows.Controls.TextChangedEventArgs;
using Timer = System.Windows.Forms.Timer;				// HotKey Setting 會用到，包含 starttimer 的使用
using DispatcherTimer = System.Windows.Threading.DispatcherTimer;
using Color = System.Windows.Media.Color;

namespace GameSet
{
    /// <summary>
    /// Interaction logic for MainWIndow.xaml
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// Holds whatever PowerCFG.PC_GetPowerPlan returned during construction and is -1 until
        /// then. If it matches none of the four PMPIndex cases, no power radio button gets checked.
        /// </summary>
        public int iNowPowerPlan = -1;
        /// <summary>
        /// Public and starting as gray, so code outside this class can read or replace it.
        /// </summary>
        public Color CurrentColor = Colors.Gray;
        /// <summary>
        /// One MyWMI instance is created with the window, and the constructor asks it for the
        /// per-part LED counts.
        /// </summary>
        MyWMI wmiEx = new MyWMI();
        /// <summary>
        /// readonly fixes only the reference, so the StringBuilder's contents can still be appended
        /// to or cleared by any member.
        /// </summary>
        private readonly StringBuilder report = new StringBuilder();
        /// <summary>
        /// The Stopwatch is created stopped, so Elapsed stays zero until Start is called.
        /// </summary>
        private Stopwatch stopwatch = new Stopwatch();						// 秒數計算用所需

        /// <summary>
        /// These four brushes and the gradient below are created empty, and nothing here assigns
        /// their colors or gradient stops.
        /// </summary>
        private SolidColorBrush myBrush1 = new SolidColorBrush();
        private SolidColorBrush myBrush2 = new SolidColorBrush();
        private SolidColorBrush myBrush3 = new SolidColorBrush();
        private SolidColorBrush myBrush4 = new SolidColorBrush();

        private LinearGradientBrush HingeBG = new LinearGradientBrush();

        int m_iMacroComboxStatus = -1;	                                            // 巨集目前下 listBox 的顯示型態
        int iEditingIndex = -1;						// 如果是使用者自行增減 => 要搬移其後項目，-1 表示不處理；Ex: CB_MACRO_HK1_List
        int iMacroSelIndex = -1;					    // 目前選的是哪個巨集  (OBSOLETE)

        private bool m_bKBBackLightOn = true;
        /// <summary>
        /// Four hotkey slots are numbered 1 to 4 through i_Num. Each starts with i_MainKey and
        /// i_SubKey at -1, which is below any valid list index.
        /// </summary>
        HotKeyChosen HK1 = new HotKeyChosen() { i_Num = 1, i_MainKey = -1, i_SubKey = -1 };
        HotKeyChosen HK2 = new HotKeyChosen() { i_Num = 2, i_MainKey = -1, i_SubKey = -1 };
        HotKeyChosen HK3 = new HotKeyChosen() { i_Num = 3, i_MainKey = -1, i_SubKey = -1 };
        HotKeyChosen HK4 = new HotKeyChosen() { i_Num = 4, i_MainKey = -1, i_SubKey = -1 };

        LightProfile nowLP = new LightProfile();                                    // 目前權限為正在預覽或是正在編輯輪流燈熱鍵所用 prof

        /// <summary>
        /// Four 1200-byte buffers are allocated with the window and zero-filled by the runtime. A
        /// write past index 1199 throws IndexOutOfRangeException.
        /// </summary>
        public byte[] m_bArrMacroForMX1 = new byte[1200];
        public byte[] m_bArrMacroForMX2 = new byte[1200];
        public byte[] m_bArrMacroForMX3 = new byte[1200];
        public byte[] m_bArrMacroForMX4 = new byte[1200];
        
        KEY KEY_tmpKey = new KEY();
        /// <summary>
        /// Starts at -1, below any valid insert position.
        /// </summary>
        int mEditingInsertIndex = -1;
        bool b_bIsEditingDelayInsertion = true;                                     // 判斷是新增還是改變 F64
        
        /// <summary>
        /// Starts from LightEffect.LightWaveSpeedDefault, so it holds a defined value until it is
        /// reassigned.
        /// </summary>
        int m_iWaveSpeed = LightEffect.LightWaveSpeedDefault;

        /// <summary>
        /// All seven timers are created on the thread that constructs the window. Each
        /// DispatcherTimer is therefore bound to that thread's dispatcher, and its Tick handler
        /// runs there, where WPF controls may be touched directly. The constructor sets each one's
        /// interval and handler, but only dispatcherTimer is started.
        /// </summary>
        private DispatcherTimer dispatcherTimer = new DispatcherTimer();	        // 光效預覽按鈕 Delay 之用 timer
        private DispatcherTimer random_timer = new DispatcherTimer();
        private DispatcherTimer random_timer_xlight = new DispatcherTimer();
        private DispatcherTimer CPUSystemInfo_timer = new DispatcherTimer();
        private DispatcherTimer GPUSystemInfo_timer = new DispatcherTimer();
        private DispatcherTimer FanInfo_timer = new DispatcherTimer();
        private DispatcherTimer auto_timer_xlight = new DispatcherTimer();

        /// <summary>
        /// The order of steps matters. Resources must be merged before InitializeComponent, and the
        /// OEM images must be set before the zh-CN overrides. The LED counts must also be read
        /// before the hotkey list is filled.
        /// </summary>
        public MainWindow()
        {
            var Normal_ResourceDictionary = new ResourceDictionary();

            // OEM_Model picks both the merged dictionary and png_string, the file prefix later
            // used for the zh-CN images. Any value other than 0, not only 1, takes the generic
            // dictionary and the "1_" prefix.
            if (OEM_Model == 0)
            {
                Normal_ResourceDictionary.Source = new Uri("GameSet_Dictionary_LS.xaml", UriKind.Relative);
                png_string = "0_";
            }
            else
            {

                Normal_ResourceDictionary.Source = new Uri("GameSet_Dictionary_Generic.xaml", UriKind.Relative);
                png_string = "1_";
            }


            // Merging into application resources before InitializeComponent lets resource
            // references in the window's XAML resolve while the markup loads. Merging afterwards
            // could make those lookups fail during loading.
            Application.Current.Resources.MergedDictionaries.Add(Normal_ResourceDictionary);
            InitializeComponent();

            // Both temperature readouts start hidden whatever the model.
            cpuTemp.Visibility = Visibility.Hidden;
            gpuTemp.Visibility = Visibility.Hidden;

            // Only OEM_Model 1 is rethemed here. A value such as 2 still gets the generic
            // dictionary and the "1_" zh-CN prefix, but keeps the XAML's own text colors and
            // images.
            if(OEM_Model == 1)
            {
                // Both are cleared first. logo is reassigned below from the 1_ set, while
                // lighting_view_png stays null in this branch.
                logo.ImageSource = null;
                lighting_view_png = null;

                // Each popup title, name and text block listed is given opaque white, which is
                // ARGB #FFFFFFFF, through StringToBrush.
                TB_MACRO_POPUP_TITLE.Foreground = StringToBrush("#FFFFFFFF");
                TB_MACRO_POPUP_NAME.Foreground = StringToBrush("#FFFFFFFF");
                TB_MACRO_POPUP_RENAME_TITLE.Foreground = StringToBrush("#FFFFFFFF");
                TB_MACRO_POPUP_RENAME_MAME.Foreground = StringToBrush("#FFFFFFFF");
                TB_POPUP_TITLE.Foreground = StringToBrush("#FFFFFFFF");
                TB_POPUP_WARN_CONTENT.Foreground = StringToBrush("#FFFFFFFF");
                TB_MACRO_POPUP_INSERTKEYSTROKE_TITLE.Foreground = StringToBrush("#FFFFFFFF");
                TB_MACRO_POPUP_INSERTKEYSTROKE_NAME.Foreground = StringToBrush("#FFFFFFFF");
                TB_INSERT_DELAY_TITLE.Foreground = StringToBrush("#FFFFFFFF");
                TB_INSERT_DELAY_NAME.Foreground = StringToBrush("#FFFFFFFF");
                TB_INSERT_DELAY_TEXT.Foreground = StringToBrush("#FFFFFFFF");
                TB_FIXED_DELAY_TITLE.Foreground = StringToBrush("#FFFFFFFF");
                TB_FIXED_DELAY_NAME.Foreground = StringToBrush("#FFFFFFFF");
                TB_FIXED_DELAY_TEXT.Foreground = StringToBrush("#FFFFFFFF");
                TB_TAB_MACRO_TITLE.Foreground = StringToBrush("#FFFFFFFF");
                TB_TAB_MACRO_NEWNAME_MARKER.Foreground = StringToBrush("#FFFFFFFF");
                TB_LIGHT_POPUP_TITLE.Foreground = StringToBrush("#FFFFFFFF");
                TB_LIGHT_POPUP_NAME.Foreground = StringToBrush("#FFFFFFFF");
                TB_LIGHT_POPUP_RENAME_TITLE.Foreground = StringToBrush("#FFFFFFFF");
                TB_LIGHT_POPUP_RENAME_NAME.Foreground = StringToBrush("#FFFFFFFF");
                TB_POPUP_LIGHT_TITLE.Foreground = StringToBrush("#FFFFFFFF");
                TB_LIGHT_POPUP_ON_TITLE.Foreground = StringToBrush("#FFFFFFFF");
                TB_LIGHT_PROFILE_TITLE.Foreground = StringToBrush("#FFFFFFFF");

               // Each themed image is replaced by its "1_" file from the assembly's Resources
               // folder through an absolute pack URI. Every assignment builds its own BitmapImage
               // even when the file repeats. A misspelt name is not caught at compile time and
               // fails only at runtime when that image is created.
               bg.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg.png", UriKind.Absolute));
               bg_pop_l.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_pop_l.png", UriKind.Absolute));
               logo.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_logo.png", UriKind.Absolute));
               BK_6.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_BK.png", UriKind.Absolute));
               welcome_6.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_welcome.png", UriKind.Absolute));
               pic1_chn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Question_img.png", UriKind.Absolute));
               p1_1.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_1.png", UriKind.Absolute));
               p2_1.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_2.png", UriKind.Absolute));
               p2_2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_2.png", UriKind.Absolute));
               Power_p_1.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_3.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_4.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_5.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_6.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_7.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_8.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               BK_7.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_BK.png", UriKind.Absolute));
               BK_7_1.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_BK.png", UriKind.Absolute));
               welcome_7.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_welcome.png", UriKind.Absolute));
               welcome_7_1.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_welcome.png", UriKind.Absolute));
               // pic2_chn and pic2_1_chn are among the eight pic*_chn images that the zh-CN branch
               // later replaces. For other cultures the images set here are final.
               pic2_chn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_img.png", UriKind.Absolute));
               pic2_1_chn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_system_info.png", UriKind.Absolute));
               p1_3.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_1.png", UriKind.Absolute));
               Power_p_9.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_10.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_11.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_12.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               BK_1.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_BK.png", UriKind.Absolute));
               welcome_1.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_welcome.png", UriKind.Absolute));
               pic3_chn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Macro_img.png", UriKind.Absolute));
               p1_5.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_1.png", UriKind.Absolute));
               p1_6.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_1.png", UriKind.Absolute));
               p2_5.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_2.png", UriKind.Absolute));
               p2_6.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_2.png", UriKind.Absolute));
               Power_p_13.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_14.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_15.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_16.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_17.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_18.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_19.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_20.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               BK_2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_BK.png", UriKind.Absolute));
               welcome_2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_welcome.png", UriKind.Absolute));
               pic4_chn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Macro_2_img.png", UriKind.Absolute));
               p1_7.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_1.png", UriKind.Absolute));
               p1_8.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_1.png", UriKind.Absolute));
               p2_7.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_2.png", UriKind.Absolute));
               p2_8.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_2.png", UriKind.Absolute));
               Power_p_21.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_22.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_23.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_24.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_25.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_26.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_27.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_28.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               BK_3.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_BK.png", UriKind.Absolute));
               welcome_3.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_welcome.png", UriKind.Absolute));
               pic5_chn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Light_img.png", UriKind.Absolute));
               p1_9.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_1.png", UriKind.Absolute));
               p1_10.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_1.png", UriKind.Absolute));
               p2_9.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_2.png", UriKind.Absolute));
               p2_10.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_2.png", UriKind.Absolute));
               p3_1.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_3.png", UriKind.Absolute));
               p3_2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_3.png", UriKind.Absolute));
               Power_p_29.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_30.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_31.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_32.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_33.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_34.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_35.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_36.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_37.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_38.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_39.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_40.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               BK_4.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_BK.png", UriKind.Absolute));
               welcome_4.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_welcome.png", UriKind.Absolute));
               pic6_chn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Light_2_img.png", UriKind.Absolute));
               p1_11.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_1.png", UriKind.Absolute));
               p1_12.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_1.png", UriKind.Absolute));
               Power_p_41.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_42.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_43.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_44.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               BK_5.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_BK.png", UriKind.Absolute));
               welcome_5.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_welcome.png", UriKind.Absolute));
               pic7_chn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Light_3_img.png", UriKind.Absolute));
               p1_13.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_1.png", UriKind.Absolute));
               p1_14.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_1.png", UriKind.Absolute));
               p2_11.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_2.png", UriKind.Absolute));
               p2_12.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_2.png", UriKind.Absolute));
               p3_3.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_3.png", UriKind.Absolute));
               p3_4.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_3.png", UriKind.Absolute));
               Power_p_45.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_46.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_47.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_48.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_49.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_50.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_51.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_52.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_53.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_54.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_55.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               Power_p_56.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_Power_p.png", UriKind.Absolute));
               // Popup backgrounds and input frames reuse the two shared files 1_bg_pop.png and
               // 1_input_pop_n.png. bg_macro_view is the one element here with its own file.
               bg_pop.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_pop.png", UriKind.Absolute));
               input_pop_n.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_input_pop_n.png", UriKind.Absolute));
               bg_pop_1.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_pop.png", UriKind.Absolute));
               input_pop_n_1.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_input_pop_n.png", UriKind.Absolute));
               bg_pop_2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_pop.png", UriKind.Absolute));
               bg_pop_3.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_pop.png", UriKind.Absolute));
               bg_pop_4.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_pop.png", UriKind.Absolute));
               bg_pop_5.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_pop.png", UriKind.Absolute));
               bg_pop_6.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_pop.png", UriKind.Absolute));
               input_pop_n_2.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_input_pop_n.png", UriKind.Absolute));
               bg_pop_7.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_pop.png", UriKind.Absolute));
               input_pop_n_3.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_input_pop_n.png", UriKind.Absolute));
               bg_pop_8.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_pop.png", UriKind.Absolute));
               input_pop_n_4.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_input_pop_n.png", UriKind.Absolute));
               bg_macro_view.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_macro_view.png", UriKind.Absolute));
               bg_pop_9.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_pop.png", UriKind.Absolute));
               input_pop_n_5.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_input_pop_n.png", UriKind.Absolute));
               bg_pop_10.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_pop.png", UriKind.Absolute));
               input_pop_n_6.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_input_pop_n.png", UriKind.Absolute));
               bg_pop_11.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_pop.png", UriKind.Absolute));
               bg_pop_12.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_pop.png", UriKind.Absolute));
               // The bg_keyboard and bg_xtrike sources set here stay in place when K15_Model is
               // neither 1 nor 2. Value 2 replaces both with "2_" files, and value 1 loads these
               // same files again.
               bg_arrow.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_arrow.png", UriKind.Absolute));
               bg_xtrike.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_xtrike.png", UriKind.Absolute));
               bg_keyboard.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_keyboard.png", UriKind.Absolute));
                bg_keyboard_top.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_keyboard_top.png", UriKind.Absolute));

                // Thickness takes left, top, right and bottom. All twelve unsuffixed XLIGHT
                // elements get the same box, 230 from the left and 345 from the top. In this case
                // the XLIGHT1 elements keep their XAML margins.
                if (K15_Model == 2)
                {
                    bg_keyboard.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/2_bg_keyboard.png", UriKind.Absolute));
                    bg_xtrike.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/2_bg_xtrike.png", UriKind.Absolute));
                    BREATH_XLIGHT.Margin = new Thickness(230, 345, 235, 49);
                    METEOR_XLIGHT.Margin = new Thickness(230, 345, 235, 49);
                    METEOR4_XLIGHT.Margin = new Thickness(230, 345, 235, 49);
                    STATIC_XLIGHT.Margin = new Thickness(230, 345, 235, 49);
                    STATIC4_XLIGHT.Margin = new Thickness(230, 345, 235, 49);
                    STATIC2_XLIGHT.Margin = new Thickness(230, 345, 235, 49);
                    DEFAULT_XLIGHT.Margin = new Thickness(230, 345, 235, 49);
                    STATIC4_BREATH_XLIGHT.Margin = new Thickness(230, 345, 235, 49);
                    CYCLING_XLIGHT.Margin = new Thickness(230, 345, 235, 49);
                    WAVE_XLIGHT.Margin = new Thickness(230, 345, 235, 49);
                    DOUBLE_XLIGHT.Margin = new Thickness(230, 345, 235, 49);
                    HEARTBEAT_XLIGHT.Margin = new Thickness(230, 345, 235, 49);
                }
                else if(K15_Model == 1)
                {
                    bg_keyboard.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_keyboard.png", UriKind.Absolute));
                    bg_xtrike.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_bg_xtrike.png", UriKind.Absolute));

                    BREATH_XLIGHT.Margin = new Thickness(94, 348, 585, 43);
                    METEOR_XLIGHT.Margin = new Thickness(94, 348, 585, 43);
                    METEOR4_XLIGHT.Margin = new Thickness(94, 348, 585, 43);
                    STATIC_XLIGHT.Margin = new Thickness(94, 348, 585, 43);
                    STATIC4_XLIGHT.Margin = new Thickness(94, 348, 585, 43);
                    STATIC2_XLIGHT.Margin = new Thickness(94, 348, 585, 43);
                    DEFAULT_XLIGHT.Margin = new Thickness(94, 348, 585, 43);
                    STATIC4_BREATH_XLIGHT.Margin = new Thickness(94, 348, 585, 43);
                    CYCLING_XLIGHT.Margin = new Thickness(94, 348, 585, 43);
                    WAVE_XLIGHT.Margin = new Thickness(94, 348, 585, 43);
                    DOUBLE_XLIGHT.Margin = new Thickness(94, 348, 585, 43);
                    HEARTBEAT_XLIGHT.Margin = new Thickness(94, 348, 585, 43);

                    BREATH_XLIGHT1.Margin = new Thickness(567, 348, 115, 43);
                    METEOR_XLIGHT1.Margin = new Thickness(567, 348, 115, 43);
                    METEOR4_XLIGHT1.Margin = new Thickness(567, 348, 115, 43);
                    STATIC_XLIGHT1.Margin = new Thickness(567, 348, 115, 43);
                    STATIC4_XLIGHT1.Margin = new Thickness(567, 348, 115, 43);
                    STATIC2_XLIGHT1.Margin = new Thickness(567, 348, 115, 43);
                    DEFAULT_XLIGHT1.Margin = new Thickness(567, 348, 115, 43);
                    STATIC4_BREATH_XLIGHT1.Margin = new Thickness(567, 348, 115, 43);
                    CYCLING_XLIGHT1.Margin = new Thickness(567, 348, 115, 43);
                    WAVE_XLIGHT1.Margin = new Thickness(567, 348, 115, 43);
                    DOUBLE_XLIGHT1.Margin = new Thickness(567, 348, 115, 43);
                    HEARTBEAT_XLIGHT1.Margin = new Thickness(567, 348, 115, 43);
                }


            }

            // This handler is attached in code, so attaching it again elsewhere would run
            // BTN_EXP_CrossAll twice per click.
            BTN_EXP_Cross.Click += BTN_EXP_CrossAll;


            // This branch runs after the OEM images are set, so its choices win. For zh-CN each
            // pic*_chn image gets a _cn file built from png_string: OEM_Model 1 gives
            // "1_Question_img_cn.png" and OEM_Model 0 gives "0_Question_img_cn.png". The
            // comparison is exact, so any other culture string only changes the font.
            if (App.Culture == "zh-CN")
            {
                // The font comes from the Fonts folder packed into the application. The part after
                // # names a font family inside that folder, not a file.
                MYWIN.FontFamily = new System.Windows.Media.FontFamily(new Uri("pack://application:,,,/"), "./Fonts/#msjh");
                pic1_chn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/" + png_string + "Question_img_cn.png", UriKind.Absolute));
                pic2_chn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/" + png_string + "Power_img_cn.png", UriKind.Absolute));
                pic2_1_chn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/" + png_string + "system_info_cn.png", UriKind.Absolute));
                pic3_chn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/" + png_string + "Macro_img_cn.png", UriKind.Absolute));
                pic4_chn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/" + png_string + "Macro_2_img_cn.png", UriKind.Absolute));
                pic5_chn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/" + png_string + "Light_img_cn.png", UriKind.Absolute));
                pic6_chn.ImageSource =  new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/" + png_string + "Light_2_img_cn.png", UriKind.Absolute));
                pic7_chn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/" + png_string + "Light_3_img_cn.png", UriKind.Absolute));
            }
            else
            {
                MYWIN.FontFamily = new System.Windows.Media.FontFamily(new Uri("pack://application:,,,/"), "./Fonts/#Orbitron");
            }

            // GetCommandLineArgs puts the executable path at index 0, so args[1] is the first real
            // argument.
            String[] args = Environment.GetCommandLineArgs();

            if (args.Length > 1)
            {
                // Only the first argument is checked, and the match is exact and case-sensitive.
                // So "-auto", or "-AUTO" given as the second argument, leaves both flags false.
                if (args[1] == "-AUTO")
                {
                    m_bAutoExec = true;
                    m_bHotkeyLaunch = true;
                }
            }

            // These defaults are passed by ref, and GetPartLedInformation may overwrite them. The
            // values left afterwards drive the Non* flags and the hotkey list below.
            byte bArrow = 1;
            byte bXTrike = 4;
            byte bXLight = 4;
            byte bHotkey = 1;

            wmiEx.GetPartLedInformation(ref bArrow, ref bXTrike, ref bXLight, ref bHotkey);

            // When all four counts come back zero, no Non* flag is set and every part is treated
            // as present. Otherwise each zero count sets its own flag, and bHotkey only takes part
            // in this all-zero test. For example, counts of 1, 0, 4 and 1 set NonDalvivo alone.
            if (bArrow != 0 || bXTrike != 0 || bXLight != 0 || bHotkey != 0)
            {
                if (bArrow == 0)
                {
                    NonArrow = true;
                }
                if (bXTrike == 0)
                {
                    NonDalvivo = true;
                }

                if (bXLight == 0)
                {
                    NonKeyboard = true;
                }
            }



            // This is set before the registry load and the radio-button checks below, so anything
            // they run during construction sees it as true.
            m_bIsFirstLaunch = true;

            // With -AUTO no Window1 is created. Otherwise Show opens it without blocking, so
            // construction carries on at once.
            if (!m_bAutoExec)
            {
               Window1 window1 = new Window1();
               window1.Show();
            }

            // RB_COLOR_CHOOSE_STATIC is checked only after LoadAndCreateDataFromReg returns, so
            // that selection holds whatever the load set before.
            LoadAndCreateDataFromReg();
            RB_COLOR_CHOOSE_STATIC.IsChecked = true;

            // A short-lived PowerCFG object is used just to read the active plan once at startup.
            PowerCFG PCObj = new PowerCFG();

            iNowPowerPlan = PCObj.PC_GetPowerPlan();

            // The plan number is matched against the four PMPIndex values. Any other result leaves
            // all four power radio buttons unchecked and is still kept in iNowPowerPlan.
            switch (iNowPowerPlan)
            {
                case (int)PMPIndex.BALANCE: RB_BAL.IsChecked = true;
                    break;
                case (int)PMPIndex.SAVING: RB_SAV.IsChecked = true;
                    break;
                case (int)PMPIndex.PERFORMANCE: RB_PER.IsChecked = true;
                    break;
                case (int)PMPIndex.SUPER: RB_SUP.IsChecked = true;
                    break;
            }

            // A new Thread is a foreground thread unless IsBackground is set, so this one keeps
            // the process alive while DetectPowerPlan runs. It also runs off the UI thread, so any
            // WPF control it touches must be reached through the Dispatcher.
            new Thread(DetectPowerPlan).Start();

            // A WPF Popup consults this callback only when its Placement is Custom.
            POPUP_TAB_LIGHT.CustomPopupPlacementCallback = placePopup;

            // Entries are added in a fixed order: default, performance, macro, light, turn-off.
            // FindResource throws if a key cannot be found from application resources, so every
            // key must exist in whichever dictionary was merged.
            String strSystemDefault = (String)Application.Current.FindResource("String65_hotkeydefault");	// 系統 hot key 預設 1~7
            CB_POPUP_HOTKEY_LISTALL.Items.Add(strSystemDefault);

            String strSystemPerformance = (String)Application.Current.FindResource("String66_hotkeypower");
            CB_POPUP_HOTKEY_LISTALL.Items.Add(strSystemPerformance);

            String strMacroReplay = (String)Application.Current.FindResource("String67_hotkeymacro");
            CB_POPUP_HOTKEY_LISTALL.Items.Add(strMacroReplay);

            String strLightMotion = (String)Application.Current.FindResource("String68_hotkeylight");
            CB_POPUP_HOTKEY_LISTALL.Items.Add(strLightMotion);

            // Removing the light entry shifts every later entry up, so the turn-off entry lands at
            // index 3 instead of 4. This check sits outside the all-zero guard, so it removes the
            // entry even when every part count is zero.
            if (bXLight == 0)
            {
                CB_POPUP_HOTKEY_LISTALL.Items.Remove(strLightMotion);           // 不支援 xlight
            }

            // Turn-off is added after any removal, so it always stays last in the list.
            String strLightTurnoffEffect = (String)Application.Current.FindResource("String69_hotkeyturnoff");
            CB_POPUP_HOTKEY_LISTALL.Items.Add(strLightTurnoffEffect);

            // The sub-list starts hidden, so only the main hotkey list shows at startup.
            CB_POPUP_HOTKEY_LISTSUB.Visibility = Visibility.Hidden;


            // This one-second timer is the only timer started in the constructor, and it ticks on
            // the UI thread from then on.
            this.dispatcherTimer.Tick += dispatcherTimer_Tick;
            this.dispatcherTimer.Interval = new TimeSpan(0, 0, 1);
            this.dispatcherTimer.Start();

            InitializeNotifyIcon();

            // The four tooltip handlers are called directly with a null event argument to fill the
            // tooltips at startup, so those handlers must not read e.
            BTN_HOTKEY1_ToolTipOpening(this, null);
            BTN_HOTKEY2_ToolTipOpening(this, null);
            BTN_HOTKEY3_ToolTipOpening(this, null);
            BTN_HOTKEY4_ToolTipOpening(this, null);

            // Only intervals and handlers are set here, so 621 ms and 666 ms apply once Start is
            // called.
            random_timer.Interval = TimeSpan.FromMilliseconds(621);
            random_timer.Tick += random_timer_Tick;

            random_timer_xlight.Interval = TimeSpan.FromMilliseconds(666);
            random_timer_xlight.Tick += random_timer_xlight_Tick;


            // At 50 ms this handler can fire up to 20 times a second on the UI thread. Slow work
            // in it would therefore delay input and rendering.
            auto_timer_xlight.Interval = TimeSpan.FromMilliseconds(50);
            auto_timer_xlight.Tick += auto_timer_xlight_Tick;


            // The macro tab and all four hotkey buttons start hidden whatever the model, culture
            // or LED counts.
            TAB_MAIN_MACRO.Visibility = Visibility.Hidden;

            BTN_HOTKEY1.Visibility = Visibility.Hidden;
            BTN_HOTKEY2.Visibility = Visibility.Hidden;
            BTN_HOTKEY3.Visibility = Visibility.Hidden;
            BTN_HOTKEY4.Visibility = Visibility.Hidden;

            // The CPU, GPU and fan timers share a 500 ms interval, so each can tick up to twice a
            // second once started.
            CPUSystemInfo_timer.Interval = TimeSpan.FromMilliseconds(500);
            CPUSystemInfo_timer.Tick += CPUSystemInfo_timer_Tick;

            GPUSystemInfo_timer.Interval = TimeSpan.FromMilliseconds(500);
            GPUSystemInfo_timer.Tick += GPUSystemInfo_timer_Tick;

            FanInfo_timer.Interval = TimeSpan.FromMilliseconds(500);
            FanInfo_timer.Tick += FanInfo_timer_Tick;
        }

        /// <summary>
        /// readonly only stops the field from being replaced. The instance's X and Y stay settable,
        /// and anything holding this same instance sees those changes.
        /// </summary>
        private readonly TranslateTransform _markerTransform = new TranslateTransform();
    }

}
