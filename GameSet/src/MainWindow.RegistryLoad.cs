/*
 * Loads the settings from the registry when the window starts and applies them to the window. If
 * the stored language or version string differs from the running one, the stored tree is deleted.
 * If the settings key is then missing, it is rebuilt with fixed delays, four built-in light
 * profiles and default active and on/off values. It then reads the active profile and backlight
 * flag, adds extra profiles to the combo box, and calls LoadActiveItemsFromReg to fill the shared
 * nowLP object. Last, it picks the visible light tab, restores the four M hotkeys and their macro
 * bytes, fills the macro list and sets the speed combo from nowLP.
 */
using System;
using System.Windows;
using Microsoft.Win32;

namespace GameSet {
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window {
        //從登錄檔讀出所有要用的參數變數
        void LoadAndCreateDataFromReg() {
            // The stored language and version strings are read first. Comparing them with the
            // running culture and assembly version decides whether the old settings tree is thrown
            // away.
            string tmp_lang = RegstryOP.ReadRegStrTorrovio("GameSet\\", -1, "Lang");
            string tmp_ver = RegstryOP.ReadRegStrTorrovio("GameSet\\", -1, "Ver");
            // Version.ToString() gives the full dotted form, so a change in any part of the
            // assembly version makes the comparison at the next line fail.
            Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            // A change in either value triggers the delete. A first run with no stored strings
            // also goes into this branch, as long as the read returns something other than the
            // current values.
            if (tmp_lang != App.Culture || tmp_ver != ver.ToString()) {
                // DeleteSubKeyTree throws if the key does not exist or access is refused. The
                // empty catch swallows any such exception, so startup goes on to the existence
                // check below either way.
                try {
                    Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\WOW6432Node\TORROVIO\GameSet");
                } catch {
                }
            }
            // Defaults are written only when the settings key is absent. An existing key is left
            // as it is, and all the reads after this block run in both cases.
            if (Registry.LocalMachine.OpenSubKey(@"Software\TORROVIO\GameSet\") == null) {//當登錄檔設定並不存在時
                // If the root key cannot be created, only a message box is shown and none of the
                // defaults are written. The reads that follow the block still run against whatever
                // the registry holds.
                if (RegstryOP.CreateGameSetKey() == false) {
                    System.Windows.MessageBox.Show("Initial failed!! Please launch me by admin!");
                } else {//create initial key:value in registry
                    // One subkey is created for each area: light, the four M hotkeys, macros and
                    // fixed delay. The value writes below need these subkeys to exist first.
                    RegstryOP.CreateGameSetSubKey(MyUsualStr.MyGameSetLightTerm);
                    RegstryOP.CreateGameSetSubKey(MyUsualStr.MyGameSetM1Term);
                    RegstryOP.CreateGameSetSubKey(MyUsualStr.MyGameSetM2Term);
                    RegstryOP.CreateGameSetSubKey(MyUsualStr.MyGameSetM3Term);
                    RegstryOP.CreateGameSetSubKey(MyUsualStr.MyGameSetM4Term);
                    RegstryOP.CreateGameSetSubKey(MyUsualStr.MyGameSetMacroTerm);
                    RegstryOP.CreateGameSetSubKey(MyUsualStr.MyGameSetFixedDelay);

                    // The fixed-delay subkey gets two numbered values and an Active value of 0.
                    // These are the only defaults written outside the light profiles.
                    RegstryOP.SetNewRegVal(MyUsualStr.MyGameSetFixedDelay, -1, "0", 100);
                    RegstryOP.SetNewRegVal(MyUsualStr.MyGameSetFixedDelay, -1, "1", 500);
                    RegstryOP.SetNewRegVal(MyUsualStr.MyGameSetFixedDelay, -1, MyUsualStr.KeyValNameActive, 0);

                    // Four profile subkeys are created here. The writes below address them by int
                    // index 0 to 3, which matches the numeric names that the profile loop later
                    // turns back into ints with int.Parse.
                    RegstryOP.CreateGameSetSubKey(MyUsualStr.MyGameSetLightTerm + "\\00");
                    RegstryOP.CreateGameSetSubKey(MyUsualStr.MyGameSetLightTerm + "\\01");
                    RegstryOP.CreateGameSetSubKey(MyUsualStr.MyGameSetLightTerm + "\\02");
                    RegstryOP.CreateGameSetSubKey(MyUsualStr.MyGameSetLightTerm + "\\03");
                    // index selects the profile being filled. bLight is a zero-filled three-byte
                    // buffer, and the same buffer is passed to every binary write for all four
                    // profiles.
                    int index = 0;
                    byte[] bLight = new byte[3];
                    // Profile 0 gets every arrow and X colour value set to the zero-filled buffer.
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameArrowLight, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLight01, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLight02, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLight03, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLight04, bLight);

                    bLight[0] = 0x00;
                    bLight[1] = 0x00;
                    bLight[2] = 0x00;
                    // The keyboard colour values of profile 0 are written from the same all-zero
                    // buffer, just after it is set to zero again.
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameKBLight01, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameKBLight02, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameKBLight03, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameKBLight04, bLight);

                    // Profile 0 is named Default. Its styles are arrow static, X meteor and
                    // keyboard static, and it uses the default X speed.
                    RegstryOP.SetNewRegVal(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameArrowLightStyle, LightEffect.LightEffStatic);
                    RegstryOP.SetNewRegVal(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLightStyle, LightEffect.LightEffMeteor);
                    RegstryOP.SetNewRegVal(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameKBLightStyle, LightEffect.LightEffStatic);
                    RegstryOP.SetNewRegStr(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameProfileName, "Default");
                    RegstryOP.SetNewRegVal(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLightSpeed, LightEffect.LightWaveSpeedDefault);

                    // Profile 1 is named Gaming. It writes the same nine zero-filled colour
                    // values, then arrow static, X wave, keyboard cyclic and the default speed.
                    index = 1;
                    bLight[0] = 0;
                    bLight[1] = 0;
                    bLight[2] = 0;
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameArrowLight, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLight01, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLight02, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLight03, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLight04, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameKBLight01, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameKBLight02, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameKBLight03, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameKBLight04, bLight);
                    RegstryOP.SetNewRegVal(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameArrowLightStyle, LightEffect.LightEffStatic);
                    RegstryOP.SetNewRegVal(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLightStyle, LightEffect.LightEffWave);
                    RegstryOP.SetNewRegVal(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameKBLightStyle, LightEffect.LightEffCyclic);
                    RegstryOP.SetNewRegStr(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameProfileName, "Gaming");
                    RegstryOP.SetNewRegVal(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLightSpeed, LightEffect.LightWaveSpeedDefault);

                    // Profile 2 is named Casual. It has arrow static, X wave and keyboard static,
                    // with all colours zero and the default speed.
                    index = 2;
                    bLight[0] = 0;
                    bLight[1] = 0;
                    bLight[2] = 0;
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameArrowLight, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLight01, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLight02, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLight03, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLight04, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameKBLight01, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameKBLight02, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameKBLight03, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameKBLight04, bLight);
                    RegstryOP.SetNewRegVal(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameArrowLightStyle, LightEffect.LightEffStatic);
                    RegstryOP.SetNewRegVal(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLightStyle, LightEffect.LightEffWave);
                    RegstryOP.SetNewRegVal(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameKBLightStyle, LightEffect.LightEffStatic);
                    RegstryOP.SetNewRegStr(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameProfileName, "Casual");
                    RegstryOP.SetNewRegVal(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLightSpeed, LightEffect.LightWaveSpeedDefault);

                    // Profile 3 is named Silent. All three styles are static, all colours are zero
                    // and it uses the default speed.
                    index = 3;
                    bLight[0] = 0;
                    bLight[1] = 0;
                    bLight[2] = 0;
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameArrowLight, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLight01, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLight02, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLight03, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLight04, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameKBLight01, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameKBLight02, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameKBLight03, bLight);
                    RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameKBLight04, bLight);
                    RegstryOP.SetNewRegVal(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameArrowLightStyle, LightEffect.LightEffStatic);
                    RegstryOP.SetNewRegVal(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLightStyle, LightEffect.LightEffStatic);
                    RegstryOP.SetNewRegVal(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameKBLightStyle, LightEffect.LightEffStatic);
                    RegstryOP.SetNewRegStr(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameProfileName, "Silent");
                    RegstryOP.SetNewRegVal(MyUsualStr.MyGameSetLightTerm, index, MyUsualStr.keyValNameXLightSpeed, LightEffect.LightWaveSpeedDefault);

                    // A fresh install starts with profile 0 as the active one and the light on/off
                    // value set to 1. The light reads just below pick these values up.
                    RegstryOP.SetLightActivVal(0);
                    RegstryOP.SetLightOnOffVal(1);
                }
            }

            // m_iLightActive must be set before LoadActiveItemsFromReg, because that method reads
            // every value from the profile at this index.
            m_iLightActive = RegstryOP.ReadItemNumFromGameSetKey(MyUsualStr.MyGameSetLightTerm, MyUsualStr.KeyValNameActive);
            // Only 0 counts as backlight off. Any other stored number, negative ones included,
            // turns m_bKBBackLightOn on.
            int i = RegstryOP.ReadItemNumFromGameSetKey(MyUsualStr.MyGameSetLightTerm, MyUsualStr.KeyValNameBacklight);
            if (i == 0) m_bKBBackLightOn = false;
            else m_bKBBackLightOn = true;

            //load other light profile except 00,01,02,03
            i = 4;
            // Every light subkey whose name is not one of the four built-in names is treated as a
            // user profile and added to the profile combo box.
            string[] result = RegstryOP.ListSubKeyNumber(MyUsualStr.MyGameSetLightTerm);
            foreach (string str in result) {
                // The test is on exact strings. Each built-in name has to match exactly to be
                // skipped here.
                if (str != "00" && str != "01" && str != "02" && str != "03") {
                    // int.Parse throws a FormatException on a subkey name that is not a number,
                    // and nothing here catches it. The parsed number picks the subkey whose
                    // profile name is read.
                    string tmp_s = RegstryOP.ReadRegStr(MyUsualStr.MyGameSetLightTerm, int.Parse(str), MyUsualStr.keyValNameProfileName);
                    LightProfileForCCBOX profileItem = new LightProfileForCCBOX();
                    profileItem.str_NameOnCCBOX = tmp_s;
                    // MyIndex is the item's position in the listing plus 4, not its subkey number.
                    // For subkeys 00, 01, 02, 03, 05 and 07, profile 05 gets MyIndex 4 and profile
                    // 07 gets 5.
                    profileItem.MyIndex = i;
                    CB_LIGHT_PROFILE.Items.Add(profileItem);
                    i++;
                }
            }
            // This bounds the stored active index to the items now in the combo box. With five
            // items (the largest valid index is 4), a stored 7 is reset to 0 in both the field and
            // the registry. The reset must come before LoadActiveItemsFromReg so that a valid
            // profile is read.
            if (m_iLightActive > CB_LIGHT_PROFILE.Items.Count - 1) {
                m_iLightActive = 0;
                RegstryOP.SetLightActivVal(0);
            }
            // This fills nowLP from the active profile. The speed combo at the end of this method
            // depends on this call having run first.
            LoadActiveItemsFromReg();
            //把所有支援的燈光都打開
            NonArrow = true;
            // The Non flags mark unsupported light areas. With NonArrow forced to true above, the
            // whole light tab is disabled only when the other two areas are unsupported as well.
            if (NonArrow && NonDalvivo && NonKeyboard) {
                TABI_LIGHT.IsEnabled = false;
            } else if (NonArrow == false && NonDalvivo == false && NonKeyboard == false) {
                // Each Checked handler is detached while its radio button and tab are set in code,
                // so the handler does not run during load. It is attached again right after.
                RB_LIGHT_ARROW.Checked -= RB_LIGHT_ARROW_Checked;
                RB_LIGHT_ARROW.IsChecked = true;
                TI_TAB_LIGHT_ARROW_LIGHT.IsSelected = true;
                RB_LIGHT_ARROW.Checked += RB_LIGHT_ARROW_Checked;
            } else {
                // These three blocks run one after another, not as alternatives. A later block can
                // therefore override the tab that an earlier one selected. The radio button of
                // each unsupported area is hidden, and the first supported area is selected.
                if (NonArrow) {
                    RB_LIGHT_ARROW.Visibility = Visibility.Hidden;
                    // With both arrow and Dalvivo unsupported, the keyboard tab is the only one
                    // left. The NonDalvivo block below then repeats the same keyboard selection.
                    if (NonDalvivo) {//arrow and xstrike all non, get next tab
                        RB_LIGHT_KEYBOARD.Checked -= RB_LIGHT_KEYBOARD_Checked;
                        RB_LIGHT_KEYBOARD.IsChecked = true;
                        TI_TAB_LIGHT_KEYBOARD.IsSelected = true;
                        RB_LIGHT_KEYBOARD.Checked += RB_LIGHT_KEYBOARD_Checked;
                    } else {//arrow have support but dalvivo no support, go dalvivo tab
                        RB_LIGHT_DALVIVO.Checked -= RB_LIGHT_DALVIVO_Checked;
                        RB_LIGHT_DALVIVO.IsChecked = true;
                        TI_TAB_LIGHT_DALVIVO_LIGHT.IsSelected = true;
                        RB_LIGHT_DALVIVO.Checked += RB_LIGHT_DALVIVO_Checked;
                    }
                }
                // Example: NonDalvivo true and NonKeyboard false. The arrow block has already
                // chosen the keyboard tab, and this block hides the Dalvivo button and chooses the
                // keyboard tab again.
                if (NonDalvivo) {
                    RB_LIGHT_DALVIVO.Visibility = Visibility.Hidden;
                    if (NonArrow) {
                        RB_LIGHT_KEYBOARD.Checked -= RB_LIGHT_KEYBOARD_Checked;
                        RB_LIGHT_KEYBOARD.IsChecked = true;
                        TI_TAB_LIGHT_KEYBOARD.IsSelected = true;
                        RB_LIGHT_KEYBOARD.Checked += RB_LIGHT_KEYBOARD_Checked;
                    } else {
                        RB_LIGHT_ARROW.Checked -= RB_LIGHT_ARROW_Checked;
                        RB_LIGHT_ARROW.IsChecked = true;
                        TI_TAB_LIGHT_ARROW_LIGHT.IsSelected = true;
                        RB_LIGHT_ARROW.Checked += RB_LIGHT_ARROW_Checked;
                    }
                }
                // Example: NonKeyboard true and NonDalvivo false. The arrow block has already
                // chosen Dalvivo, and this block hides the keyboard button and chooses Dalvivo
                // again, since NonArrow is true.
                if (NonKeyboard) {
                    RB_LIGHT_KEYBOARD.Visibility = Visibility.Hidden;
                    if (NonArrow) {
                        RB_LIGHT_DALVIVO.Checked -= RB_LIGHT_DALVIVO_Checked;
                        RB_LIGHT_DALVIVO.IsChecked = true;
                        TI_TAB_LIGHT_DALVIVO_LIGHT.IsSelected = true;
                        RB_LIGHT_DALVIVO.Checked += RB_LIGHT_DALVIVO_Checked;
                    } else {
                        RB_LIGHT_ARROW.Checked -= RB_LIGHT_ARROW_Checked;
                        RB_LIGHT_ARROW.IsChecked = true;
                        TI_TAB_LIGHT_ARROW_LIGHT.IsSelected = true;
                        RB_LIGHT_ARROW.Checked += RB_LIGHT_ARROW_Checked;
                    }
                }
            }

            // The index is set only after the extra profiles are added and the index has been
            // bounded. Because of that, it points at an item that exists in the combo box.
            CB_LIGHT_PROFILE.SelectedIndex = m_iLightActive;
            //讀出HOTKEY
            int main = RegstryOP.ReadItemNumFromGameSetKey(MyUsualStr.MyGameSetM1Term, MyUsualStr.KeyValNameMXMain);
            int sub = RegstryOP.ReadItemNumFromGameSetKey(MyUsualStr.MyGameSetM1Term, MyUsualStr.KeyValNameMXSub);
            // A value of -1 from the read means no assignment is stored for this key, and its
            // firmware hotkey is switched off. With main equal to 2, sub is the index of a macro
            // subkey. The macro's value name is looked up first, and then its bytes are read into
            // the buffer for M1.
            if (main != -1 && sub != -1) {
                // When the key is assigned, the firmware hotkey is switched on, the button gets
                // its image, and the main and sub numbers are passed to HK1.
                BIOS_SetMXHkeyOnOff(0, true);
                System.Windows.Media.ImageBrush myImageBrush = new System.Windows.Media.ImageBrush();
                // The pack URI is built by putting the png_string prefix in front of the file
                // name. The image must exist as a resource under that name, or loading the
                // BitmapImage fails.
                myImageBrush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/" + png_string + "btn_m1_p.png", UriKind.Absolute));
                BTN_HOTKEY1.Background = myImageBrush;
                HK1.SetMyMX(main, sub);
                if (main == 2) {//it's Macro
                    string tmp_str = RegstryOP.GetValName(sub, MyUsualStr.MyGameSetMacroTerm);
                    // The macro bytes are read by ref into m_bArrMacroForMX1. The value name comes
                    // from GetValName for the macro subkey at index sub.
                    RegstryOP.ReadRegBin(MyUsualStr.MyGameSetMacroTerm, sub, tmp_str, ref m_bArrMacroForMX1);
                }
            } else {
                BIOS_SetMXHkeyOnOff(0, false);
            }
            // After the if/else, BTN_HOTKEY1 is given the same image again, whichever branch ran.
            System.Windows.Media.ImageBrush hk1Brush = new System.Windows.Media.ImageBrush();
            hk1Brush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/" + png_string + "btn_m1_p.png", UriKind.Absolute));
            BTN_HOTKEY1.Background = hk1Brush;

            // M2 follows the M1 steps with firmware slot 1, HK2 and the buffer m_bArrMacroForMX2.
            main = RegstryOP.ReadItemNumFromGameSetKey(MyUsualStr.MyGameSetM2Term, MyUsualStr.KeyValNameMXMain);
            sub = RegstryOP.ReadItemNumFromGameSetKey(MyUsualStr.MyGameSetM2Term, MyUsualStr.KeyValNameMXSub);
            if (main != -1 && sub != -1) {
                BIOS_SetMXHkeyOnOff(1, true);
                System.Windows.Media.ImageBrush myImageBrush = new System.Windows.Media.ImageBrush();
                myImageBrush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/" + png_string + "btn_m2_p.png", UriKind.Absolute));
                BTN_HOTKEY2.Background = myImageBrush;
                HK2.SetMyMX(main, sub);
                if (main == 2) {//it's Macro
                    string tmp_str = RegstryOP.GetValName(sub, MyUsualStr.MyGameSetMacroTerm);
                    RegstryOP.ReadRegBin(MyUsualStr.MyGameSetMacroTerm, sub, tmp_str, ref m_bArrMacroForMX2);
                }
            } else {
                BIOS_SetMXHkeyOnOff(1, false);
            }
            System.Windows.Media.ImageBrush hk2Brush = new System.Windows.Media.ImageBrush();
            hk2Brush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/" + png_string + "btn_m2_p.png", UriKind.Absolute));
            BTN_HOTKEY2.Background = hk2Brush;

            // M3 follows the M1 steps with firmware slot 2, HK3 and the buffer m_bArrMacroForMX3.
            main = RegstryOP.ReadItemNumFromGameSetKey(MyUsualStr.MyGameSetM3Term, MyUsualStr.KeyValNameMXMain);
            sub = RegstryOP.ReadItemNumFromGameSetKey(MyUsualStr.MyGameSetM3Term, MyUsualStr.KeyValNameMXSub);
            if (main != -1 && sub != -1) {
                BIOS_SetMXHkeyOnOff(2, true);
                System.Windows.Media.ImageBrush myImageBrush = new System.Windows.Media.ImageBrush();
                myImageBrush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/" + png_string + "btn_m3_p.png", UriKind.Absolute));
                BTN_HOTKEY3.Background = myImageBrush;
                HK3.SetMyMX(main, sub);
                if (main == 2) {//it's Macro
                    string tmp_str = RegstryOP.GetValName(sub, MyUsualStr.MyGameSetMacroTerm);
                    RegstryOP.ReadRegBin(MyUsualStr.MyGameSetMacroTerm, sub, tmp_str, ref m_bArrMacroForMX3);
                }
            } else {
                BIOS_SetMXHkeyOnOff(2, false);
            }
            System.Windows.Media.ImageBrush hk3Brush = new System.Windows.Media.ImageBrush();
            hk3Brush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/" + png_string + "btn_m3_p.png", UriKind.Absolute));
            BTN_HOTKEY3.Background = hk3Brush;

            // M4 follows the M1 steps with firmware slot 3, HK4 and the buffer m_bArrMacroForMX4.
            main = RegstryOP.ReadItemNumFromGameSetKey(MyUsualStr.MyGameSetM4Term, MyUsualStr.KeyValNameMXMain);
            sub = RegstryOP.ReadItemNumFromGameSetKey(MyUsualStr.MyGameSetM4Term, MyUsualStr.KeyValNameMXSub);
            if (main != -1 && sub != -1) {
                BIOS_SetMXHkeyOnOff(3, true);
                System.Windows.Media.ImageBrush myImageBrush = new System.Windows.Media.ImageBrush();
                myImageBrush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/" + png_string + "btn_m4_p.png", UriKind.Absolute));
                BTN_HOTKEY4.Background = myImageBrush;
                HK4.SetMyMX(main, sub);
                if (main == 2) {//it's Macro
                    string tmp_str = RegstryOP.GetValName(sub, MyUsualStr.MyGameSetMacroTerm);
                    RegstryOP.ReadRegBin(MyUsualStr.MyGameSetMacroTerm, sub, tmp_str, ref m_bArrMacroForMX4);
                }
            } else {
                BIOS_SetMXHkeyOnOff(3, false);
            }
            System.Windows.Media.ImageBrush hk4Brush = new System.Windows.Media.ImageBrush();
            hk4Brush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/" + png_string + "btn_m4_p.png", UriKind.Absolute));
            BTN_HOTKEY4.Background = hk4Brush;

            //讀出所有Macro珠列表
            string[] str_macroindex_list = RegstryOP.ListSubKeyNumber(MyUsualStr.MyGameSetMacroTerm);
            // Macro items get MyIndex from their position in the listing, starting at 0, not from
            // their subkey number. int.Parse of a subkey name that is not a number throws here
            // too.
            int i_mytmp = 0;
            foreach (string tmp_index in str_macroindex_list) {
                string tmp_name = RegstryOP.GetValName(int.Parse(tmp_index), MyUsualStr.MyGameSetMacroTerm);
                CB_MACRO_LIST.Items.Add(new MacroProfile { str_Name = tmp_name, MyIndex = i_mytmp });
                i_mytmp++;
            }
            // The handler is detached so that setting the index from nowLP does not run the
            // speed-change code while loading. The cast turns the stored uint speed into a list
            // position, so the stored speed has to be a valid index into CB_LIGHT_SPEED's items.
            CB_LIGHT_SPEED.SelectionChanged -= CB_LIGHT_SPEED_SelectionChanged;
            CB_LIGHT_SPEED.SelectedIndex = (int)nowLP.ui_xtrikelightSpeed;
            CB_LIGHT_SPEED.SelectionChanged += CB_LIGHT_SPEED_SelectionChanged;
        }
        /// <summary>
        /// Copies every value of the light profile at m_iLightActive into the shared nowLP object:
        /// colour arrays, per-effect arrays, styles, X speed and name. Each binary read goes by ref
        /// into its nowLP field. Any array that is still null after its read is replaced with a
        /// zero-filled array of fixed length, so later code always finds an array. The caller has
        /// to bound m_iLightActive first, as LoadAndCreateDataFromReg does.
        /// </summary>
        private void LoadActiveItemsFromReg() {
            RegstryOP.ReadRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameArrowLight, ref nowLP.bArray_arrowlight);
            RegstryOP.ReadRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLight01, ref nowLP.bArray_xtrikelight01);
            RegstryOP.ReadRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLight02, ref nowLP.bArray_xtrikelight02);
            RegstryOP.ReadRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLight03, ref nowLP.bArray_xtrikelight03);
            RegstryOP.ReadRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLight04, ref nowLP.bArray_xtrikelight04);

            // Profiles written without these four X colour values would otherwise leave the fields
            // null. Each one falls back to three zero bytes.
            if (nowLP.bArray_xtrikelight01 == null)    //contain old version, no these 4 items
                nowLP.bArray_xtrikelight01 = new byte[3];
            if (nowLP.bArray_xtrikelight02 == null)
                nowLP.bArray_xtrikelight02 = new byte[3];
            if (nowLP.bArray_xtrikelight03 == null)
                nowLP.bArray_xtrikelight03 = new byte[3];
            if (nowLP.bArray_xtrikelight04 == null)
                nowLP.bArray_xtrikelight04 = new byte[3];

            RegstryOP.ReadRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLight01, ref nowLP.bArray_keyboard01);
            RegstryOP.ReadRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLight02, ref nowLP.bArray_keyboard02);
            RegstryOP.ReadRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLight03, ref nowLP.bArray_keyboard03);
            RegstryOP.ReadRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLight04, ref nowLP.bArray_keyboard04);

            // The four keyboard colour arrays use the same three-byte zero fallback.
            if (nowLP.bArray_keyboard01 == null)
                nowLP.bArray_keyboard01 = new byte[3];
            if (nowLP.bArray_keyboard02 == null)
                nowLP.bArray_keyboard02 = new byte[3];
            if (nowLP.bArray_keyboard03 == null)
                nowLP.bArray_keyboard03 = new byte[3];
            if (nowLP.bArray_keyboard04 == null)
                nowLP.bArray_keyboard04 = new byte[3];

            RegstryOP.ReadRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLightStatic, ref nowLP.bArray_xtrikelight_static);
            RegstryOP.ReadRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLightBreath, ref nowLP.bArray_xtrikelight_breath);
            RegstryOP.ReadRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLightCycling, ref nowLP.bArray_xtrikelight_cycling);
            RegstryOP.ReadRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLightMeteor, ref nowLP.bArray_xtrikelight_meteor);
            RegstryOP.ReadRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLightHeartbeat, ref nowLP.bArray_xtrikelight_heartbeat);

            // The fallback lengths differ between effects. Static, breath and heartbeat get 3
            // bytes, while cycling and meteor get 12. Code that reads these arrays must expect the
            // same lengths.
            if (nowLP.bArray_xtrikelight_static == null) //contain old verion, no these 4 items
                nowLP.bArray_xtrikelight_static = new byte[3];
            if (nowLP.bArray_xtrikelight_breath == null)
                nowLP.bArray_xtrikelight_breath = new byte[3];
            if (nowLP.bArray_xtrikelight_heartbeat == null)
                nowLP.bArray_xtrikelight_heartbeat = new byte[3];
            if (nowLP.bArray_xtrikelight_cycling == null)
                nowLP.bArray_xtrikelight_cycling = new byte[12];
            if (nowLP.bArray_xtrikelight_meteor == null)
                nowLP.bArray_xtrikelight_meteor = new byte[12];

            RegstryOP.ReadRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightStatic, ref nowLP.bArray_keyboard_static);
            RegstryOP.ReadRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightBreath, ref nowLP.bArray_keyboard_breath);
            RegstryOP.ReadRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightCycling, ref nowLP.bArray_keyboard_cycling);
            RegstryOP.ReadRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightFlow, ref nowLP.bArray_keyboard_flow);
            RegstryOP.ReadRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightHeartbeat, ref nowLP.bArray_keyboard_heartbeat);

            // The keyboard fallbacks are 12 bytes for static, cycling, flow and heartbeat, but 3
            // bytes for breath.
            if (nowLP.bArray_keyboard_static == null)
                nowLP.bArray_keyboard_static = new byte[12];
            if (nowLP.bArray_keyboard_breath == null)
                nowLP.bArray_keyboard_breath = new byte[3];
            if (nowLP.bArray_keyboard_cycling == null)
                nowLP.bArray_keyboard_cycling = new byte[12];
            if (nowLP.bArray_keyboard_flow == null)
                nowLP.bArray_keyboard_flow = new byte[12];
            if (nowLP.bArray_keyboard_heartbeat == null)
                nowLP.bArray_keyboard_heartbeat = new byte[12];

            // Each style, and the X speed, is cast to uint from the stored value of the active
            // profile. The speed set here is what the caller later uses as the CB_LIGHT_SPEED
            // index.
            nowLP.ui_arrowlightStyle = (uint)RegstryOP.ReadRegValue(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameArrowLightStyle);
            nowLP.ui_xtrikelightStyle = (uint)RegstryOP.ReadRegValue(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLightStyle);
            nowLP.ui_keyboardStyle = (uint)RegstryOP.ReadRegValue(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightStyle);
            nowLP.ui_xtrikelightSpeed = (uint)RegstryOP.ReadRegValue(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLightSpeed);
            // The profile name is read last. For the built-in profiles it is one of the four names
            // written during first-time setup.
            nowLP.str_LPName = RegstryOP.ReadRegStr(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameProfileName);
        }
    }
}
