using GameSetLib;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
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

using System.Windows.Controls.Primitives;

using GameSet.Hardware;



namespace GameSet
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        //設定檔
        private PersistentSettings settings;

        private int random_color_pair;
        private IntPtr windowHandle;

        public bool m_bAutoExec;            //判別是不是UI的STARTUP狀態在跑        
        public bool m_bHotkeyLaunch;       //判別是不是HOTKEY啟動         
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
        private bool m_bM1_IsPress;
        private bool m_bM2_IsPress;
        private bool m_bM3_IsPress;
        private bool m_bM4_IsPress;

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

        /// <summary>
        /// The firmware's OEM main id, set by App before the window is built (0 when the firmware
        /// does not answer).
        /// </summary>
        public static int OEM_Model;
        /// <summary>
        /// The firmware's OEM sub id, set by App with OEM_Model.
        /// </summary>
        public static int K15_Model;

        /// <summary>
        /// Text of a macro row's up/down/delay column.
        /// </summary>
        private string showkeyup = "Up";
        private string showkeydown = "Down";
        private string timedelay = "Delay";

        private readonly Random random = new Random();

        /// <summary>
        /// Switches the firmware's M-key slot (0 to 3) on or off.
        /// </summary>
        private void BIOS_SetMXHkeyOnOff(int slot, bool on)
        {
            wmiEx.SetKeyStatus(slot, on);
        }

        private void PowerPlanChoose(int i)
        {
            new PowerCFG().PC_SetPowerPlan(i);
            iNowPowerPlan = i;
        }

        /// <summary>
        /// Runs on its own background thread: once a second it reads the active power plan and,
        /// when it has changed, checks the matching radio button without running its handler.
        /// </summary>
        private void DetectPowerPlan()
        {
            Thread.CurrentThread.IsBackground = true;
            PowerCFG pc = new PowerCFG();
            while (true)
            {
                Thread.Sleep(1000);
                int plan = pc.PC_GetPowerPlan();
                if (plan == iNowPowerPlan)
                    continue;
                iNowPowerPlan = plan;
                Dispatcher.Invoke(() =>
                {
                    switch (plan)
                    {
                        case (int)PMPIndex.BALANCE: CheckWithoutHandler(RB_BAL, RB_BAL_Checked);
                            break;
                        case (int)PMPIndex.SAVING: CheckWithoutHandler(RB_SAV, RB_SAV_Checked);
                            break;
                        case (int)PMPIndex.PERFORMANCE: CheckWithoutHandler(RB_PER, RB_PER_Checked);
                            break;
                        case (int)PMPIndex.SUPER: CheckWithoutHandler(RB_SUP, RB_SUP_Checked);
                            break;
                    }
                });
            }
        }

        /// <summary>
        /// Checks the button with its Checked handler detached, as the -=/+= pairs of
        /// LoadAndCreateDataFromReg do.
        /// </summary>
        private static void CheckWithoutHandler(ToggleButton button, RoutedEventHandler handler)
        {
            button.Checked -= handler;
            button.IsChecked = true;
            button.Checked += handler;
        }

        /// <summary>
        /// Places the palette popup centred over its target.
        /// </summary>
        private CustomPopupPlacement[] placePopup(System.Windows.Size popupSize, System.Windows.Size targetSize, System.Windows.Point offset)
        {
            return new[] { new CustomPopupPlacement(new Point((targetSize.Width - popupSize.Width) / 2 + offset.X, (targetSize.Height - popupSize.Height) / 2 + offset.Y), PopupPrimaryAxis.None) };
        }

        #region Lighting previews
        /// <summary>
        /// Shows the keyboard preview of the mode ("FLOW" and "HEARTBEAT" are STATIC4_BREATH_KB_FLOW
        /// and STATIC4_BREATH_KB_HEARTBEAT, any other NAME is NAME_KB) and hides the others.
        /// </summary>
        private void KBMode(string mode)
        {
            ShowPreview(mode == "FLOW" || mode == "HEARTBEAT" ? "STATIC4_BREATH_KB_" + mode : mode + "_KB",
                BREATH_KB, METEOR_KB, METEOR4_KB, STATIC_KB, STATIC4_KB, STATIC2_KB, DEFAULT_KB, STATIC4_BREATH_KB, CYCLING_KB, WAVE_KB, DOUBLE_KB, STATIC4_BREATH_KB_FLOW, STATIC4_BREATH_KB_HEARTBEAT);
        }

        /// <summary>
        /// Shows the hinge preview NAME_XLIGHT and hides the others.
        /// </summary>
        private void HingeMode(string mode)
        {
            ShowPreview(mode + "_XLIGHT",
                BREATH_XLIGHT, METEOR_XLIGHT, METEOR4_XLIGHT, STATIC_XLIGHT, STATIC4_XLIGHT, STATIC2_XLIGHT, DEFAULT_XLIGHT, STATIC4_BREATH_XLIGHT, CYCLING_XLIGHT, WAVE_XLIGHT, DOUBLE_XLIGHT, HEARTBEAT_XLIGHT);
        }

        /// <summary>
        /// The same for the second hinge preview: "STATIC1" shows STATIC_XLIGHT1.
        /// </summary>
        private void HingeMode1(string mode)
        {
            ShowPreview(mode.Substring(0, mode.Length - 1) + "_XLIGHT1",
                BREATH_XLIGHT1, METEOR_XLIGHT1, METEOR4_XLIGHT1, STATIC_XLIGHT1, STATIC4_XLIGHT1, STATIC2_XLIGHT1, DEFAULT_XLIGHT1, STATIC4_BREATH_XLIGHT1, CYCLING_XLIGHT1, WAVE_XLIGHT1, DOUBLE_XLIGHT1, HEARTBEAT_XLIGHT1);
        }

        private static void ShowPreview(string name, params FrameworkElement[] previews)
        {
            foreach (FrameworkElement preview in previews)
                preview.Visibility = preview.Name == name ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// The preview for the part: "KB" (any case) the keyboard one, "Hinge" the hinge one.
        /// </summary>
        private static Grid PartPreview(string part, Grid kb, Grid hinge)
        {
            if (string.Equals(part, "KB", StringComparison.OrdinalIgnoreCase))
                return kb;
            return string.Equals(part, "Hinge", StringComparison.OrdinalIgnoreCase) ? hinge : null;
        }

        /// <summary>
        /// Fills the preview's rectangles with the brushes in colour order. A null brush leaves its
        /// rectangle as it is.
        /// </summary>
        private static void Paint(Grid g, params Brush[] brushes)
        {
            for (int i = 0; g != null && i < brushes.Length && i < g.Children.Count; i++)
                if (brushes[i] != null)
                    ((System.Windows.Shapes.Shape)g.Children[i]).Fill = brushes[i];
        }

        private void Static_Light_Set(string part, SolidColorBrush b1)
        {
            Paint(PartPreview(part, STATIC_KB, STATIC_XLIGHT), b1);
        }

        private void Static_Light1_Set(string part, SolidColorBrush b1)
        {
            Paint(PartPreview(part, STATIC_KB, STATIC_XLIGHT1), b1);
        }

        private void Static2_Light_Set(string part, SolidColorBrush b1, SolidColorBrush b2)
        {
            Paint(PartPreview(part, STATIC2_KB, STATIC2_XLIGHT), b1, b2);
        }

        private void Static4_Light_Set(string part, SolidColorBrush b1, SolidColorBrush b2, SolidColorBrush b3, SolidColorBrush b4)
        {
            Paint(PartPreview(part, STATIC4_KB, STATIC4_XLIGHT), b1, b2, b3, b4);
        }

        private void Breath_Light_Set(string part, SolidColorBrush b1)
        {
            Paint(PartPreview(part, BREATH_KB, BREATH_XLIGHT), b1);
        }

        private void Breath_Light1_Set(string part, SolidColorBrush b1)
        {
            Paint(PartPreview(part, BREATH_KB, BREATH_XLIGHT1), b1);
        }

        private void Cycling_Light_Set(string part, SolidColorBrush b1, SolidColorBrush b2, SolidColorBrush b3, SolidColorBrush b4)
        {
            Paint(PartPreview(part, CYCLING_KB, CYCLING_XLIGHT), b1, b2, b3, b4);
        }

        private void Cycling_Light1_Set(string part, SolidColorBrush b1, SolidColorBrush b2, SolidColorBrush b3, SolidColorBrush b4)
        {
            Paint(PartPreview(part, CYCLING_KB, CYCLING_XLIGHT1), b1, b2, b3, b4);
        }

        /// <summary>
        /// The last argument (always 0) plays no part in the preview.
        /// </summary>
        private void Meteor4_Light_Set(string part, SolidColorBrush b1, SolidColorBrush b2, SolidColorBrush b3, SolidColorBrush b4, int unused)
        {
            Paint(PartPreview(part, METEOR4_KB, METEOR4_XLIGHT), b1, b2, b3, b4);
        }

        private void Meteor4_Light1_Set(string part, SolidColorBrush b1, SolidColorBrush b2, SolidColorBrush b3, SolidColorBrush b4, int unused)
        {
            Paint(PartPreview(part, METEOR4_KB, METEOR4_XLIGHT1), b1, b2, b3, b4);
        }

        /// <summary>
        /// Flow exists on the keyboard only.
        /// </summary>
        private void Flow_Light_Set(string part, SolidColorBrush b1, SolidColorBrush b2, SolidColorBrush b3, SolidColorBrush b4)
        {
            Paint(PartPreview(part, STATIC4_BREATH_KB_FLOW, null), b1, b2, b3, b4);
        }

        private void Heartbeat_Light_Set(string part, SolidColorBrush b1, SolidColorBrush b2, SolidColorBrush b3, SolidColorBrush b4)
        {
            Paint(PartPreview(part, STATIC4_BREATH_KB_HEARTBEAT, HEARTBEAT_XLIGHT), b1, b2, b3, b4);
        }

        private void Heartbeat_Light1_Set(string part, SolidColorBrush b1, SolidColorBrush b2, SolidColorBrush b3, SolidColorBrush b4)
        {
            Paint(PartPreview(part, STATIC4_BREATH_KB_HEARTBEAT, HEARTBEAT_XLIGHT1), b1, b2, b3, b4);
        }
        #endregion

        /// <summary>
        /// The style radios indexed by style number: 0 static, 1 breath, 2 cycling, 3 wave,
        /// 5 meteor, 7 flow, 8 heartbeat (4 and 6 have none).
        /// </summary>
        private ToggleButton[] LightStyleButtons
        {
            get { return new ToggleButton[] { RB_LIGHT_STATIC, RB_LIGHT_BREATHING, RB_LIGHT_CYCLING, RB_LIGHT_WAVE, null, RB_LIGHT_METEOR, null, RB_LIGHT_FLOW, RB_LIGHT_HEARTBEAT }; }
        }

        private void SetLightStyleBtnStatus(int style)
        {
            ToggleButton[] buttons = LightStyleButtons;
            if (style >= 0 && style < buttons.Length && buttons[style] != null)
                buttons[style].IsChecked = true;
        }

        /// <summary>
        /// Colour slot BORDER_COLOR_CHOOSEn is hidden when bit n-1 of the mask is set (14 leaves
        /// slot 1 alone) and shown otherwise.
        /// </summary>
        private void HideColorChooseBtn(int mask)
        {
            UIElement[] slots = { BORDER_COLOR_CHOOSE1, BORDER_COLOR_CHOOSE2, BORDER_COLOR_CHOOSE3, BORDER_COLOR_CHOOSE4 };
            for (int n = 0; n < slots.Length; n++)
                slots[n].Visibility = (mask & (1 << n)) != 0 ? Visibility.Hidden : Visibility.Visible;
        }

        private void RB_LIGHT_DALVIVO_Checked(object sender, RoutedEventArgs e)
        {
            uint style = nowLP.ui_xtrikelightStyle;
            ShowLightPart(TI_TAB_LIGHT_DALVIVO_LIGHT, new[] { 0, 1, 2, 3, 5, 8 }, (int)style, style == 0 || style == 1 || style == 8,
                nowLP.bArray_xtrikelight01, nowLP.bArray_xtrikelight02, nowLP.bArray_xtrikelight03, nowLP.bArray_xtrikelight04);
        }

        private void RB_LIGHT_KEYBOARD_Checked(object sender, RoutedEventArgs e)
        {
            uint style = nowLP.ui_keyboardStyle;
            ShowLightPart(TI_TAB_LIGHT_KEYBOARD, new[] { 0, 1, 2, 3, 7, 8 }, (int)style, style == 1,
                nowLP.bArray_keyboard01, nowLP.bArray_keyboard02, nowLP.bArray_keyboard03, nowLP.bArray_keyboard04);
        }

        /// <summary>
        /// Does for the hinge or the keyboard what RB_LIGHT_ARROW_Checked does for the arrow light.
        /// Profiles above 3 show the part's style buttons, check the stored style and put the
        /// stored slot colours on the four slots (one-colour styles show slot 1 only). Lower
        /// indexes hide every style button. The part's tab is selected in both cases.
        /// </summary>
        private void ShowLightPart(TabItem tab, int[] styles, int style, bool oneColour, params byte[][] colours)
        {
            bool editable = CB_LIGHT_PROFILE.SelectedIndex > 3;
            ToggleButton[] buttons = LightStyleButtons;
            for (int s = 0; s < buttons.Length; s++)
                if (buttons[s] != null)
                    buttons[s].Visibility = editable && Array.IndexOf(styles, s) >= 0 ? Visibility.Visible : Visibility.Hidden;
            RB_LIGHT_NONE.Visibility = Visibility.Hidden;
            if (editable)
            {
                SetLightStyleBtnStatus(style);
                Border[] slots = { BORDER_COLOR_CHOOSE1, BORDER_COLOR_CHOOSE2, BORDER_COLOR_CHOOSE3, BORDER_COLOR_CHOOSE4 };
                for (int n = 0; n < slots.Length; n++)
                    slots[n].Background = new SolidColorBrush(Color.FromRgb(colours[n][0], colours[n][1], colours[n][2]));
                HideColorChooseBtn(oneColour ? 14 : 0);
            }
            tab.IsSelected = true;
        }

        /// <summary>
        /// Stores the chosen speed in nowLP and in the active profile.
        /// </summary>
        private void CB_LIGHT_SPEED_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            nowLP.ui_xtrikelightSpeed = (uint)CB_LIGHT_SPEED.SelectedIndex;
            RegstryOP.SetNewRegVal(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLightSpeed, CB_LIGHT_SPEED.SelectedIndex);
        }

        /// <summary>
        /// One second after the splash: restores the window, and later shows run the resume
        /// refresh.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            dispatcherTimer.Stop();
            WindowState = WindowState.Normal;
            m_bIsFirstLaunch = false;
        }

        private void random_timer_Tick(object sender, EventArgs e)
        {
            random_color_pair = random.Next(6);
            ColorMyKeyboard(random.Next(4));
        }

        /// <summary>
        /// A random static colour on both hinge previews.
        /// </summary>
        private void random_timer_xlight_Tick(object sender, EventArgs e)
        {
            byte[] rgb = new byte[3];
            random.NextBytes(rgb);
            SolidColorBrush brush = new SolidColorBrush(Color.FromRgb(rgb[0], rgb[1], rgb[2]));
            Static_Light_Set("Hinge", brush);
            HingeMode("STATIC");
            Static_Light1_Set("Hinge", brush);
            HingeMode1("STATIC1");
        }

        /// <summary>
        /// Moves HingeBG's gradient one step along the wave previews. The first tick gives it a
        /// repeating rainbow, so the shift wraps round without a seam.
        /// </summary>
        private void auto_timer_xlight_Tick(object sender, EventArgs e)
        {
            if (HingeBG.GradientStops.Count == 0)
            {
                Color[] rainbow = { Colors.Red, Colors.Yellow, Colors.Lime, Colors.Cyan, Colors.Blue, Colors.Magenta, Colors.Red };
                for (int i = 0; i < rainbow.Length; i++)
                    HingeBG.GradientStops.Add(new GradientStop(rainbow[i], i / 6.0));
                HingeBG.StartPoint = new Point(0, 0.5);
                HingeBG.EndPoint = new Point(1, 0.5);
                HingeBG.SpreadMethod = GradientSpreadMethod.Repeat;
                HingeBG.RelativeTransform = new TranslateTransform();
            }
            TranslateTransform shift = (TranslateTransform)HingeBG.RelativeTransform;
            shift.X = (shift.X + 0.02) % 1;
            Paint(WAVE_XLIGHT, HingeBG, HingeBG, HingeBG, HingeBG);
            Paint(WAVE_XLIGHT1, HingeBG, HingeBG, HingeBG, HingeBG);
        }

        private void CPUSystemInfo_timer_Tick(object sender, EventArgs e)
        {
            ShowReading(cpuTemp, wmiEx.GetDeviceTemperature(0), "°C");
        }

        private void GPUSystemInfo_timer_Tick(object sender, EventArgs e)
        {
            ShowReading(gpuTemp, wmiEx.GetDeviceTemperature(1), "°C");
        }

        private void FanInfo_timer_Tick(object sender, EventArgs e)
        {
            ShowReading(cpuRpm, wmiEx.GetFanTach(0), " RPM");
            ShowReading(gpuRpm, wmiEx.GetFanTach(1), " RPM");
        }

        /// <summary>
        /// Shows a firmware reading; -1 (no answer) leaves the text block as it is.
        /// </summary>
        private static void ShowReading(TextBlock text, int value, string unit)
        {
            if (value < 0)
                return;
            text.Text = value + unit;
            text.Visibility = Visibility.Visible;
        }

        private void BTN_EXP_CrossAll(object sender, RoutedEventArgs e)
        {
            foreach (Popup popup in new Popup[] { POPUP_EXPLAIN, POPUP_EXPLAIN_1, POPUP_EXPLAIN_2, POPUP_EXPLAIN_3, POPUP_EXPLAIN_4, POPUP_EXPLAIN_5, POPUP_EXPLAIN_6, POPUP_EXPLAIN_7 })
                popup.IsOpen = false;
            explain_page = 1;
        }

        private void BTN_HOTKEY1_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            SetHotkeyToolTip(BTN_HOTKEY1, HK1);
        }

        private void BTN_HOTKEY2_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            SetHotkeyToolTip(BTN_HOTKEY2, HK2);
        }

        private void BTN_HOTKEY3_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            SetHotkeyToolTip(BTN_HOTKEY3, HK3);
        }

        private void BTN_HOTKEY4_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            SetHotkeyToolTip(BTN_HOTKEY4, HK4);
        }

        /// <summary>
        /// The tooltip names the slot's function in CB_POPUP_HOTKEY_LISTALL and its sub item
        /// (counted from 1), or the dictionary's "none" text when nothing is assigned.
        /// </summary>
        private void SetHotkeyToolTip(FrameworkElement button, HotKeyChosen hk)
        {
            if (hk.i_MainKey >= 0 && hk.i_MainKey < CB_POPUP_HOTKEY_LISTALL.Items.Count)
                button.ToolTip = (CB_POPUP_HOTKEY_LISTALL.Items[hk.i_MainKey] as string) + (hk.i_SubKey >= 0 ? " " + (hk.i_SubKey + 1) : "");
            else
                button.ToolTip = (string)FindResource("StringNone_hotkey");
        }

        #region Palette
        /// <summary>
        /// A click on colour slot BORDER_COLOR_CHOOSEn (Tag "n") makes it the slot the palette's
        /// Apply fills, and opens the palette.
        /// </summary>
        private void BORDER_COLOR_CHOOSE_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_iColorChooseBtnNum = int.Parse((string)((FrameworkElement)sender).Tag);
            POPUP_TAB_LIGHT.IsOpen = true;
        }

        /// <summary>
        /// Capturing the mouse raises GotMouseCapture, which checks RB_COLOR_CHOOSE_USER.
        /// </summary>
        private void BORDER_PALETTE_SURFACE_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            BORDER_PALETTE_SURFACE.CaptureMouse();
            PickPaletteColor(e);
        }

        private void BORDER_PALETTE_SURFACE_MouseMove(object sender, MouseEventArgs e)
        {
            if (BORDER_PALETTE_SURFACE.IsMouseCaptured)
                PickPaletteColor(e);
        }

        private void BORDER_PALETTE_SURFACE_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            BORDER_PALETTE_SURFACE.ReleaseMouseCapture();
        }

        /// <summary>
        /// The colour under the mouse, at full saturation: hue from left (red) to right, value from
        /// top (full colour) to bottom (black). The marker follows the point.
        /// </summary>
        private void PickPaletteColor(MouseEventArgs e)
        {
            Point p = e.GetPosition(BORDER_PALETTE_SURFACE);
            double w = BORDER_PALETTE_SURFACE.ActualWidth;
            double h = BORDER_PALETTE_SURFACE.ActualHeight;
            p.X = Math.Max(0, Math.Min(w, p.X));
            p.Y = Math.Max(0, Math.Min(h, p.Y));
            double hue = w > 0 ? 6 * p.X / w : 0;
            double value = h > 0 ? 1 - p.Y / h : 1;
            BORDER_PALETTE_COLOR.Background = new SolidColorBrush(Color.FromRgb(HueChannel(5, hue, value), HueChannel(3, hue, value), HueChannel(1, hue, value)));
            PALETTE_MARKER.RenderTransform = _markerTransform;
            _markerTransform.X = p.X;
            _markerTransform.Y = p.Y;
        }

        /// <summary>
        /// One channel of a fully saturated HSV colour; hue in sixths (0 to 6), n 5 red, 3 green,
        /// 1 blue.
        /// </summary>
        private static byte HueChannel(int n, double hue, double value)
        {
            double k = (n + hue) % 6;
            return (byte)Math.Round(255 * value * (1 - Math.Max(0, Math.Min(1, Math.Min(k, 4 - k)))));
        }

        private void SWATCH_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            BORDER_FINAL_COLOR_STATIC.Background = ((Border)sender).Background.CloneCurrentValue();
            RB_COLOR_CHOOSE_STATIC.IsChecked = true;
        }
        #endregion

    }
}
