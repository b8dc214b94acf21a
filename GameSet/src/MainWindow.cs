/*
 * Event handlers for the main window drive the keyboard lighting panels, restart light animations
 * when the window comes back from hidden, edit the macro list, and pick the power plan, macro
 * delay type and arrow-light style. In the macro list a keystroke is a key-down row and a key-up
 * row with the same KeyName, and delay rows built in this file carry bHeader 84 and a millisecond
 * count. The insert-key text box and its OK button share the bInsert flag and the KEY_tmpKey key.
 * Each popup's Opened handler calls MYWIN.FreezeMyWin(true) and its Closed handler calls
 * FreezeMyWin(false), so these calls come in pairs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using GameSetLib;
using Microsoft.Win32;
namespace GameSet
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        //------- 以指定的面板編號來著色
        private void ColorMyKeyboard(int iMode)
        {
            // All thirteen keyboard panels are hidden first, and nothing in this method makes one
            // visible again, so the panel that ends up showing is left to the KBMode call. An
            // iMode outside 0 to 3 leaves every panel hidden and applies no mode.
            BREATH_KB.Visibility = Visibility.Hidden;
            METEOR_KB.Visibility = Visibility.Hidden;
            METEOR4_KB.Visibility = Visibility.Hidden;
            STATIC_KB.Visibility = Visibility.Hidden;
            STATIC4_KB.Visibility = Visibility.Hidden;
            STATIC2_KB.Visibility = Visibility.Hidden;
            DEFAULT_KB.Visibility = Visibility.Hidden;
            STATIC4_BREATH_KB.Visibility = Visibility.Hidden;
            CYCLING_KB.Visibility = Visibility.Hidden;
            WAVE_KB.Visibility = Visibility.Hidden;
            DOUBLE_KB.Visibility = Visibility.Hidden;
            STATIC4_BREATH_KB_FLOW.Visibility = Visibility.Hidden;
            STATIC4_BREATH_KB_HEARTBEAT.Visibility = Visibility.Hidden;
            if (iMode == 0) //靜態四色發光
            {
                Static4_Light_Set("KB", StringToBrush("#FFFF0000"), StringToBrush("#FF008000"), StringToBrush("#FF00008B"), StringToBrush("#FF800080"));
                KBMode("STATIC4");
            }
            else if (iMode == 1) //靜態四色呼吸發光
            {
                // No colours are set here, so the four-colour breathing mode runs with whatever
                // colours the panel already holds.
                KBMode("STATIC4_BREATH");
            }
            else if (iMode == 2) //靜態兩色交錯發光
            {
                // random_color_pair picks one of six fixed colour pairs. For any other value no
                // colours are set, but STATIC2 mode is still applied with whatever colours the
                // panel already had.
                switch (random_color_pair)
                {
                    case 0:
                        Static2_Light_Set("Kb", StringToBrush("#FFFFC5B7"), StringToBrush("#FFFFFF00"));
                        break;
                    case 1:
                        Static2_Light_Set("Kb", StringToBrush("#FFFFC5B7"), StringToBrush("#FF3EFF70"));
                        break;
                    case 2:
                        Static2_Light_Set("Kb", StringToBrush("#FFFFC5B7"), StringToBrush("#FF43E4FF"));
                        break;
                    case 3:
                        Static2_Light_Set("Kb", StringToBrush("#FF3EFF70"), StringToBrush("#FFFFFF00"));
                        break;
                    case 4:
                        Static2_Light_Set("Kb", StringToBrush("#FF3EFF70"), StringToBrush("#FF43E4FF"));
                        break;
                    case 5:
                        Static2_Light_Set("Kb", StringToBrush("#FF43E4FF"), StringToBrush("#FFFFFF00"));
                        break;
                    default:
                        break;
                }

                KBMode("STATIC2");
            }
            else if (iMode == 3)//靜態單色發光
            {
                // A single dark blue colour is applied before the mode switch, the same
                // set-then-mode order used by modes 0 and 2.
                Static_Light_Set("KB", StringToBrush("#FF002C6B"));
                KBMode("STATIC");
            }
        }

        //轉換Brush
        private System.Windows.Media.SolidColorBrush StringToBrush(string str)
        {
            // ColorConverter reads an ARGB hex string and throws if the text cannot be parsed.
            // Color.FromRgb then drops the alpha, so the brush is always fully opaque; for example
            // "#80FF0000" gives opaque red.
            Color color;
            color = (Color)ColorConverter.ConvertFromString(str);
            return new System.Windows.Media.SolidColorBrush(Color.FromRgb(color.R, color.G, color.B));
        }
        private void MYWIN_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.Visibility == Visibility.Visible)
            {
                // On the first launch nothing is done here; the steps below run only when the
                // window is shown again after being hidden.
                if (!m_bIsFirstLaunch)
                {
                    //resume from hide state
                    this.WindowState = WindowState.Minimized;
                    // Each resume creates and shows a new Window1 and restarts dispatcherTimer.
                    Window1 b = new Window1();
                    b.Show();
                    dispatcherTimer.Start();
                    // Raising LoadedEvent by hand runs again whatever is hooked to Loaded on these
                    // elements, which restarts the effect that matches the checked light style and
                    // target (DALVIVO or keyboard). Several of these blocks can fire on the same
                    // resume.
                    if (this.Visibility == Visibility.Visible && RB_LIGHT_DALVIVO.Visibility == Visibility.Visible && RB_LIGHT_CYCLING.IsChecked == true && RB_LIGHT_DALVIVO.IsChecked == true)
                    {
                        //強制更新輕觸燈效為循環模式，避免切換以下任一頁面會造成燈效出錯
                        CYCLING_XLIGHT.RaiseEvent(new RoutedEventArgs(FrameworkElement.LoadedEvent));
                        CYCLING_XLIGHT1.RaiseEvent(new RoutedEventArgs(FrameworkElement.LoadedEvent));
                    }
                    //強制更新鍵盤燈效為循環模式，避免切換以下任一頁面會造成燈效出錯
                    if (this.Visibility == Visibility.Visible && RB_LIGHT_KEYBOARD.Visibility == Visibility.Visible && RB_LIGHT_CYCLING.IsChecked == true && RB_LIGHT_KEYBOARD.IsChecked == true)
                    {
                        CYCLING_KB.RaiseEvent(new RoutedEventArgs(FrameworkElement.LoadedEvent));
                    }
                    if (this.Visibility == Visibility.Visible && RB_LIGHT_DALVIVO.Visibility == Visibility.Visible && RB_LIGHT_BREATHING.IsChecked == true && RB_LIGHT_DALVIVO.IsChecked == true)
                    {
                        LBL_XLIGHT_BREATH.RaiseEvent(new RoutedEventArgs(FrameworkElement.LoadedEvent));
                        LBL_XLIGHT_BREATH1.RaiseEvent(new RoutedEventArgs(FrameworkElement.LoadedEvent));
                    }
                    //強制更新鍵盤燈效為混合呼吸模式，避免切換以下任一頁面會造成燈效出錯
                    if (this.Visibility == Visibility.Visible && RB_LIGHT_KEYBOARD.Visibility == Visibility.Visible && RB_LIGHT_BREATHING.IsChecked == true && RB_LIGHT_KEYBOARD.IsChecked == true)
                    {
                        LBL_KB_BREATH.RaiseEvent(new RoutedEventArgs(FrameworkElement.LoadedEvent));
                    }
                    // This block fires on heartbeat or on profile index 1, but it restarts the
                    // DALVIVO heartbeat elements only when the DALVIVO target is checked.
                    if (this.Visibility == Visibility.Visible && RB_LIGHT_KEYBOARD.Visibility == Visibility.Visible && (RB_LIGHT_HEARTBEAT.IsChecked == true || CB_LIGHT_PROFILE.SelectedIndex == 1))
                    {
                        if (RB_LIGHT_DALVIVO.IsChecked == true)
                        {
                            LBL_XLIGHT_HEARTBEAT.RaiseEvent(new RoutedEventArgs(FrameworkElement.LoadedEvent));
                            LBL_XLIGHT_HEARTBEAT1.RaiseEvent(new RoutedEventArgs(FrameworkElement.LoadedEvent));
                        }
                    }
                    //強制更新鍵盤燈效為心跳，避免切換以下任一頁面會造成燈效出錯
                    if (this.Visibility == Visibility.Visible && RB_LIGHT_KEYBOARD.Visibility == Visibility.Visible && (RB_LIGHT_HEARTBEAT.IsChecked == true && RB_LIGHT_KEYBOARD.IsChecked == true))
                    {
                        STATIC4_BREATH_KB_HEARTBEAT.RaiseEvent(new RoutedEventArgs(FrameworkElement.LoadedEvent));
                    }
                    if (this.Visibility == Visibility.Visible && RB_LIGHT_KEYBOARD.Visibility == Visibility.Visible && (RB_LIGHT_FLOW.IsChecked == true))
                    {
                        if (RB_LIGHT_KEYBOARD.IsChecked == true)
                        {
                            //強制更新鍵盤燈效為流動，避免切換以下任一頁面會造成燈效出錯
                            STATIC4_BREATH_KB_FLOW.RaiseEvent(new RoutedEventArgs(FrameworkElement.LoadedEvent));
                        }
                    }
                    // Profile index 1 with the keyboard target also restarts the four-colour
                    // breathing keyboard panel, whichever style button is checked.
                    if (this.Visibility == Visibility.Visible && RB_LIGHT_KEYBOARD.Visibility == Visibility.Visible && CB_LIGHT_PROFILE.SelectedIndex == 1 && RB_LIGHT_KEYBOARD.IsChecked == true)
                    {
                        STATIC4_BREATH_KB.RaiseEvent(new RoutedEventArgs(FrameworkElement.LoadedEvent));
                    }

                    // The CPU and GPU fan icons are re-raised on every resume, whatever lighting
                    // is selected.
                    cpurpmicon.RaiseEvent(new RoutedEventArgs(FrameworkElement.LoadedEvent));
                    gpurpmicon.RaiseEvent(new RoutedEventArgs(FrameworkElement.LoadedEvent));
                }
            }
        }
        private void BTN_DEL_CMD_YES_Click(object sender, RoutedEventArgs e)
        {
            int index = LB_MACRO.SelectedIndex;
            ListData ldataSelected = (ListData)LB_MACRO.SelectedItem;
            // A delay row stands alone, so only the selected row is removed.
            if (ldataSelected.bHeader == 84)
            {
                LB_MACRO.Items.RemoveAt(index);
            }
            else
            if (ldataSelected.UpDownDelay == showkeyup)
            {
                // Removing the up row does not move the rows before it, so the backward search
                // from index - 1 still works on the original positions and finds the matching down
                // row by KeyName, skipping delay rows.
                LB_MACRO.Items.RemoveAt(LB_MACRO.SelectedIndex);
                ListData ldata;
                int i = index - 1;
                while (true)
                {
                    ldata = (ListData)LB_MACRO.Items.GetItemAt(i);
                    if (ldata.bHeader == 84 || ldata.KeyName != ldataSelected.KeyName)
                        i--;
                    else
                        break;
                }

                LB_MACRO.Items.RemoveAt(i);
            }
            else
            {
                ListData ldata;
                // A key-down row is selected. The search walks forwards, skipping delay rows and
                // rows of other keys, until it finds a row with the same KeyName.
                int i = index + 1;
                while (true)
                {
                    ldata = (ListData)LB_MACRO.Items.GetItemAt(i);
                    if (ldata.bHeader == 84 || ldata.KeyName != ldataSelected.KeyName)
                        i++;
                    else
                        if (ldata.KeyName == ldataSelected.KeyName)
                        break;
                }

                // The matching row is removed first. It sits after the selection, so removing it
                // leaves SelectedIndex pointing at the same row. It is removed only when its
                // UpDownDelay differs from the selected row's, that is, when it is the partner up
                // row and not a second down row.
                if (ldata.UpDownDelay != ldataSelected.UpDownDelay)
                    LB_MACRO.Items.RemoveAt(i);

                LB_MACRO.Items.RemoveAt(LB_MACRO.SelectedIndex);
            }

            POPUP_DEL_CMD.IsOpen = false;
        }

        private void LB_MACRO_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void RB_COLOR_CHOOSE_USER_Checked(object sender, RoutedEventArgs e)
        {
            // The content text works as a check mark: "V" while checked, empty while unchecked.
            // The STATIC button does the same below.
            RB_COLOR_CHOOSE_USER.Content = "V";
        }

        private void RB_COLOR_CHOOSE_USER_Unchecked(object sender, RoutedEventArgs e)
        {
            RB_COLOR_CHOOSE_USER.Content = "";
        }

        private void RB_COLOR_CHOOSE_STATIC_Unchecked(object sender, RoutedEventArgs e)
        {
            RB_COLOR_CHOOSE_STATIC.Content = "";
        }

        private void RB_COLOR_CHOOSE_STATIC_Checked(object sender, RoutedEventArgs e)
        {
            RB_COLOR_CHOOSE_STATIC.Content = "V";
        }

        private void Border_GotMouseCapture(object sender, MouseEventArgs e)
        {
            // Capturing the mouse on the colour border selects the user colour option.
            RB_COLOR_CHOOSE_USER.IsChecked = true;
        }

        private void MYWIN_Closing(object sender, CancelEventArgs e)
        {
            // X hides the window to the tray; the tray's close item ends the program.
            e.Cancel = true;
            Hide();
        }

        private void BTN_MACRO_POPUP_INSERTKEYSTROKE_CANCEL_Click(object sender, RoutedEventArgs e)
        {
            POPUP_INSERT_KEYSTROKE.IsOpen = false;
        }

        private void BTN_MACRO_POPUP_INSERTKEYSTROKE_OK_Click(object sender, RoutedEventArgs e)
        {
            // Both rows go in at the same index, so the down row, inserted second, sits above the
            // up row. For example, with row 3 selected, row 3 becomes the down row, row 4 the up
            // row, and the old row 3 moves to 5. Image 0 goes with the up row and image 1 with the
            // down row.
            bInsert = true;
            string strkey = KEY_tmpKey.ToString();
            int index = LB_MACRO.SelectedIndex;
            ListData ldata = new ListData { bHeader = 75, KeyName = strkey, UpDownDelay = showkeyup, Image = ImageHelper.BufferFromUri(0), keyInvolve = KEY_tmpKey };
            LB_MACRO.Items.Insert(index, ldata);
            ldata = new ListData { bHeader = 75, KeyName = strkey, UpDownDelay = showkeydown, Image = ImageHelper.BufferFromUri(1), keyInvolve = KEY_tmpKey };
            LB_MACRO.Items.Insert(index, ldata);
            POPUP_INSERT_KEYSTROKE.IsOpen = false;
        }
        #region  MACRO 子視窗
        private void POPUP_INSERTKEY_TBX_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only the last character typed is used. It is upper-cased, and it is kept as its
            // character code when it is a digit or a letter, so "a" gives vkey 65. Any other
            // character, or an empty box (LastOrDefault gives '\0'), gives vkey 0.
            if (bInsert)
            {
                char c = char.ToUpperInvariant(POPUP_INSERTKEY_TBX.Text.LastOrDefault());
                KEY_tmpKey = new KEY { vkey = (short)((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') ? c : 0) };
            }
        }

        private void POPUP_INSERT_KEYSTROKE_Opened(object sender, EventArgs e)
        {
            MYWIN.FreezeMyWin(true);
            this.POPUP_INSERTKEY_TBX.Text = "";
            // The box is cleared and bInsert is set each time the popup opens, so the TextChanged
            // handler starts capturing from an empty box.
            bInsert = true;
        }

        private void POPUP_INSERT_KEYSTROKE_Closed(object sender, EventArgs e)
        {
            MYWIN.FreezeMyWin(false);

            POPUP_INSERT_KEYSTROKE.IsOpen = false;
        }

        private void POPUP_INSERT_DELAY_Closed(object sender, EventArgs e)
        {
            MYWIN.FreezeMyWin(false);

            POPUP_INSERT_DELAY.IsOpen = false;
        }

        private void BTN_MACRO_POPUP_INSERT_DELAY_OK_Click(object sender, RoutedEventArgs e)
        {
            uint d = 0;
            int index;
            ListData ldata;
            index = LB_MACRO.SelectedIndex;
            // The guard checks that a macro is chosen in CB_MACRO_LIST, and the edited row is
            // LB_MACRO's selected row.
            if (this.CB_MACRO_LIST.SelectedIndex != -1)
            {
                ldata = (ListData)LB_MACRO.Items.GetItemAt(index);
                int SumDelay;
                // Text that is not an integer or falls outside 0 to 20000 clears the box and
                // returns with the popup still open, so the user can type again.
                if (!int.TryParse(POPUP_INSERT_DELAY_TBX.Text, out SumDelay) || SumDelay>20000 || SumDelay<0)
                {
                    POPUP_INSERT_DELAY_TBX.Text = "";
                    return;
                }
                // Only rows whose keyInvolve.vkey is 0, such as the delay rows built here, are
                // changed. The typed value is added to the row's existing miniSec; for example, a
                // 100 ms row plus 50 typed becomes 150 with KeyName "150". When the checkbox is
                // ticked the box holds "30", so 30 is added.
                if (ldata.keyInvolve.vkey == 0)
                {
                    if (POPUP_INSERT_DELAY_checkBox.IsChecked.Value == true)
                    {
                        d = ldata.miniSec + 30;
                    }
                    d = (uint)int.Parse(POPUP_INSERT_DELAY_TBX.Text) + ldata.miniSec;
                    ListData ldatatmp = new ListData { bHeader = 84, miniSec = d, KeyName = d.ToString(), UpDownDelay = timedelay, Image = ImageHelper.BufferFromUri(2) };
                    // The row is replaced by a new ListData object, not changed in place, so the
                    // list shows the new KeyName and image.
                    LB_MACRO.Items.RemoveAt(index);
                    LB_MACRO.Items.Insert(index, ldatatmp);
                    LB_MACRO.SelectedIndex = index;
                }

                // At an even index the row right after the selection, if there is one, is also
                // checked and updated the same way. The selection is then put back on the original
                // row.
                if (index % 2 == 0 && index + 1 < LB_MACRO.Items.Count)
                {
                    index = index + 1;
                    ldata = (ListData)LB_MACRO.Items.GetItemAt(index);
                    if (ldata.keyInvolve.vkey == 0)
                    {
                        if (POPUP_INSERT_DELAY_checkBox.IsChecked.Value == true)
                        {
                            d = ldata.miniSec + 30;
                        }
                        d = (uint)int.Parse(POPUP_INSERT_DELAY_TBX.Text) + ldata.miniSec;
                        ListData ldatatmp = new ListData { bHeader = 84, miniSec = d, KeyName = d.ToString(), UpDownDelay = timedelay, Image = ImageHelper.BufferFromUri(2) };
                        LB_MACRO.Items.RemoveAt(index);
                        LB_MACRO.Items.Insert(index, ldatatmp);
                        LB_MACRO.SelectedIndex = index - 1;
                    }

                }

            }

            // The popup closes whether or not a row was updated, including when no macro is
            // chosen.
            POPUP_INSERT_DELAY.IsOpen = false;
        }

        private void POPUP_INSERT_DELAY_Opened(object sender, EventArgs e)
        {
            MYWIN.FreezeMyWin(true);
            this.POPUP_INSERT_DELAY_TBX.Text = "";
        }

        private void BTN_MACRO_POPUP_INSERT_DELAY_CANCEL_Click(object sender, RoutedEventArgs e)
        {
            POPUP_INSERT_DELAY.IsOpen = false;
        }

        private void POPUP_INSERT_DELAY_checkBox_Click(object sender, RoutedEventArgs e)
        {
            // Ticking the box fixes the delay at 30 and locks the text box; unticking clears and
            // unlocks it for a typed value.
            if (POPUP_INSERT_DELAY_checkBox.IsChecked.Value == true)
            {
                POPUP_INSERT_DELAY_checkBox.IsChecked = true;
                this.POPUP_INSERT_DELAY_TBX.Text = "30";
                this.POPUP_INSERT_DELAY_TBX.IsEnabled = false;
            }
            else
            {
                POPUP_INSERT_DELAY_checkBox.IsChecked = false;
                this.POPUP_INSERT_DELAY_TBX.Text = "";
                this.POPUP_INSERT_DELAY_TBX.IsEnabled = true;
            }
        }

        private void POPUP_INSERT_DELAY_TBX_KeyDown(object sender, KeyEventArgs e)
        {
            //為數字or backspace
            if (!((e.Key >= Key.D0 && e.Key <= Key.D9)
          || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
          || (e.Key == Key.Back)))
            {
                e.Handled = true;
            }

            // The keypad decimal and arithmetic keys are let through again after the block above.
            // Their characters reach the box, and the OK handler's parse and range check then
            // decides whether the text is used.
            if (e.Key == Key.Decimal || e.Key == Key.Add || e.Key == Key.Subtract || e.Key == Key.Multiply || e.Key == Key.Divide)
            {
                e.Handled = false;
            }
        }
        #endregion

        private void POPUP_DEL_CMD_Opened(object sender, EventArgs e)
        {
            MYWIN.FreezeMyWin(true);
        }

        private void POPUP_DEL_CMD_Closed(object sender, EventArgs e)
        {
            MYWIN.FreezeMyWin(false);
        }

        private void RB_BAL_Checked(object sender, RoutedEventArgs e)
        {
            // Each power radio button passes its PMPIndex value as an int to PowerPlanChoose. The
            // delay radio buttons below store their DelayType the same way in m_iDelay.
            PowerPlanChoose((int)PMPIndex.BALANCE);
        }

        private void RB_SAV_Checked(object sender, RoutedEventArgs e)
        {
            PowerPlanChoose((int)PMPIndex.SAVING);
        }

        private void RB_PER_Checked(object sender, RoutedEventArgs e)
        {
            PowerPlanChoose((int)PMPIndex.PERFORMANCE);
        }

        private void RB_SUP_Checked(object sender, RoutedEventArgs e)
        {
            PowerPlanChoose((int)PMPIndex.SUPER);
        }

        private void RB_FIXEDDELAY_Checked(object sender, RoutedEventArgs e)
        {
            m_iDelay = (int)DelayType.FIXED;
        }

        private void RB_RECORDDELAY_Checked(object sender, RoutedEventArgs e)
        {
            m_iDelay = (int)DelayType.RECORD;
        }

        private void RB_NODELAY_Checked(object sender, RoutedEventArgs e)
        {
            m_iDelay = (int)DelayType.NODELAY;
        }

        private void RB_LIGHT_ARROW_Checked(object sender, RoutedEventArgs e)
        {
            // Profiles with an index above 3 load the arrow-light style and colour from nowLP. The
            // first three bytes of bArray_arrowlight are read as red, green and blue and painted
            // on both the colour chooser border and the arrow-light grid.
            if(CB_LIGHT_PROFILE.SelectedIndex>3)
            {
                SetLightStyleBtnStatus((int)nowLP.ui_arrowlightStyle);
                System.Windows.Media.SolidColorBrush solidColorBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(nowLP.bArray_arrowlight[0], nowLP.bArray_arrowlight[1], nowLP.bArray_arrowlight[2]));
                BORDER_COLOR_CHOOSE1.Background = solidColorBrush;
                GRID_ARROWLIGHT_MAKER.Background= solidColorBrush;
                // Only static and breathing are offered for the arrow light; the other four style
                // buttons are hidden.
                RB_LIGHT_STATIC.Visibility = Visibility.Visible;
                RB_LIGHT_BREATHING.Visibility=Visibility.Visible;
                RB_LIGHT_CYCLING.Visibility= Visibility.Hidden;
                RB_LIGHT_WAVE.Visibility= Visibility.Hidden;
                RB_LIGHT_METEOR.Visibility = Visibility.Hidden;
                RB_LIGHT_NONE.Visibility = Visibility.Hidden;
                HideColorChooseBtn(14);
            }
            else
            {
                // For profiles 0 to 3 all six style buttons are hidden, and nothing is loaded from
                // nowLP.
                RB_LIGHT_STATIC.Visibility = Visibility.Hidden;
                RB_LIGHT_BREATHING.Visibility = Visibility.Hidden;
                RB_LIGHT_CYCLING.Visibility = Visibility.Hidden;
                RB_LIGHT_WAVE.Visibility = Visibility.Hidden;
                RB_LIGHT_METEOR.Visibility = Visibility.Hidden;
                RB_LIGHT_NONE.Visibility = Visibility.Hidden;
            }
            // The arrow-light tab is selected on both paths.
            TI_TAB_LIGHT_ARROW_LIGHT.IsSelected=true;
        }
    }

}
