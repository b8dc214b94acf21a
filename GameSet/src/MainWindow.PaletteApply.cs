/*
 * Applies a color picked in the light popup to one of four color slots, then saves it and pushes
 * it to the lighting hardware. The click handler copies the chosen brush into the slot border
 * selected by m_iColorChooseBtnNum. It then rereads the shared fields myBrush1 to myBrush4 from
 * all four slot borders and picks a branch from the selected light tab and the current style held
 * in nowLP. A full branch updates nowLP, writes the matching byte array to the registry under
 * MyGameSetLightTerm and m_iLightActive, calls wmiEx.SetLedMode, and refreshes the on-screen
 * preview and mode. The popup is closed once the switch finishes.
 */
using GameSetLib;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GameSet
{
    public partial class MainWindow : Window
    {
        #region Color-Filled Event callers
        /// <summary>
        /// Handles the popup's apply button. Preconditions: all four BORDER_COLOR_CHOOSE borders
        /// must hold SolidColorBrush backgrounds, because each one is cast. A background of another
        /// brush type throws InvalidCastException, and a null one throws at the first .Color
        /// access. m_iColorChooseBtnNum must be 1 to 4 for anything to change. Any other value
        /// skips the switch and only closes the popup.
        /// </summary>
        private void BTN_POPUP_PALLATE_APPLY_Click(object sender, RoutedEventArgs e)
        {
            // Holds the source of the new slot color. It is never modified here, only cloned into
            // the chosen slot below.
            Brush selectedColorBrush;
            // IsChecked is a nullable bool, so comparing it with true sends both false and null
            // (indeterminate) to the else branch. That branch takes the static final-color border
            // instead of the user palette border.
            if (RB_COLOR_CHOOSE_USER.IsChecked == true) { selectedColorBrush = BORDER_PALETTE_COLOR.Background; }
            else { selectedColorBrush = BORDER_FINAL_COLOR_STATIC.Background; }

            // Chooses which slot receives the color. Only slot 1 checks the arrow-light tab, and
            // it falls back to the keyboard branch when neither of its first two tabs is selected.
            // Slots 2 to 4 test the keyboard tab explicitly, so with any other tab they change
            // only their border before the popup closes.
            switch (m_iColorChooseBtnNum)
            {
                // Slot 1 feeds every single-color style as well as the multi-color ones, so this
                // case handles the most styles. Hinge static, breath and heartbeat, and keyboard
                // breath, read slot 1 alone.
                case 1:
                    // CloneCurrentValue gives the slot its own modifiable brush. Later edits to
                    // the palette or final-color border therefore do not repaint this slot, and
                    // the slot never shares a brush object with its source.
                    BORDER_COLOR_CHOOSE1.Background = selectedColorBrush.CloneCurrentValue();
                    // All four fields are reread after the assignment, so myBrush1 now carries the
                    // new color while the other three keep the colors already in their slots. The
                    // fields reference the slot borders' own brush objects, not copies.
                    myBrush1 = (SolidColorBrush)BORDER_COLOR_CHOOSE1.Background;
                    myBrush2 = (SolidColorBrush)BORDER_COLOR_CHOOSE2.Background;
                    myBrush3 = (SolidColorBrush)BORDER_COLOR_CHOOSE3.Background;
                    myBrush4 = (SolidColorBrush)BORDER_COLOR_CHOOSE4.Background;
                    // Tab order matters here: the arrow-light tab is tested first, then the
                    // DALVIVO tab, and any other selection is handled as keyboard.
                    if (TI_TAB_LIGHT_ARROW_LIGHT.IsSelected)
                    {
                        // The grid receives the same brush object as slot 1's border, so a later
                        // change to that brush would show in both places.
                        GRID_ARROWLIGHT_MAKER.Background = myBrush1;
                        // The arrow-light path only stores the color and writes the registry. No
                        // style branch and no wmiEx.SetLedMode call follow it.
                        nowLP.SetArrowlight(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B);
                        // The registry write passes nowLP.bArray_arrowlight after SetArrowlight
                        // has been given the color. The setter has to stay first for the stored
                        // bytes to follow the new color.
                        RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameArrowLight, nowLP.bArray_arrowlight);
                    }                        
                    else if (TI_TAB_LIGHT_DALVIVO_LIGHT.IsSelected)
                    {
                        // Records slot 1 for the hinge light whatever the current style is, before
                        // any style-specific update runs.
                        nowLP.SetXtrikelight01(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B);
                        RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLight01, nowLP.bArray_xtrikelight01);
                        // Every style branch keeps the same order. It updates the style data in
                        // nowLP, writes that style's array to the registry, sends the colors with
                        // SetLedMode, then refreshes both previews and their modes. Styles 4, 6, 7
                        // and any unlisted value fall through with only the slot saved.
                        if (nowLP.ui_xtrikelightStyle == 0)
                        {
                            // Hinge static uses only slot 1. This is why cases 2 to 4 leave style
                            // 0 empty for the hinge.
                            nowLP.SetxtrikelightStatic(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLightStatic, nowLP.bArray_xtrikelight_static);
                            // This is a single-color SetLedMode call: the color fills the first
                            // RGB triple and the remaining nine color arguments are zero. The
                            // leading numeric arguments differ from branch to branch, so keep each
                            // set with the branch it belongs to.
                            wmiEx.SetLedMode(3, 1, 1, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            // Each hinge branch refreshes two preview sets, the second through the
                            // Light1_Set method with a mode name ending in 1. Updating one without
                            // the other leaves the two previews out of step.
                            this.Static_Light_Set("Hinge", myBrush1);
                            this.HingeMode("STATIC");
                            this.Static_Light1_Set("Hinge", myBrush1);
                            this.HingeMode1("STATIC1");
                        }
                        else if (nowLP.ui_xtrikelightStyle == 1)
                        {
                            // Hinge breath also reads slot 1 only. Slots 2 to 4 leave hinge style
                            // 1 empty for that reason.
                            nowLP.SetxtrikelightBreath(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLightBreath, nowLP.bArray_xtrikelight_breath);
                            // Uses the same single-color argument layout as the static branch,
                            // with a different third argument.
                            wmiEx.SetLedMode(3, 1, 2, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            this.Breath_Light_Set("Hinge", myBrush1);
                            this.HingeMode("BREATH");
                            this.Breath_Light1_Set("Hinge", myBrush1);
                            this.HingeMode1("BREATH1");
                        }
                        else if (nowLP.ui_xtrikelightStyle == 2)
                        {
                            // Cycling takes all four slots in order as twelve bytes, R, G, B per
                            // slot. For example, slots (255,0,0), (0,255,0), (0,0,255) and
                            // (255,255,255) pass as 255,0,0, 0,255,0, 0,0,255, 255,255,255.
                            // Because every slot feeds it, this branch is repeated in cases 2 to
                            // 4.
                            nowLP.SetxtrikelightCycling(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLightCycling, nowLP.bArray_xtrikelight_cycling);
                            // This is a four-color SetLedMode call: all twelve color arguments are
                            // filled, in the same slot order given to nowLP just above.
                            wmiEx.SetLedMode(3, 1, 3, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            // Both preview calls receive all four brushes in slot order, matching
                            // the hardware call.
                            this.Cycling_Light_Set("Hinge", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.HingeMode("CYCLING");
                            this.Cycling_Light1_Set("Hinge", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.HingeMode1("CYCLING1");
                        }
                        else if (nowLP.ui_xtrikelightStyle == 3) { }
                        else if (nowLP.ui_xtrikelightStyle == 5)
                        {
                            // Style 3, the empty branch above, does nothing for slot 1. Only slot
                            // 4 reacts to it, and then only by switching the preview modes.
                            nowLP.SetxtrikelightMeteor(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLightMeteor, nowLP.bArray_xtrikelight_meteor);
                            wmiEx.SetLedMode(3, 1, 7, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            // The trailing 0 is passed identically to both Meteor4 preview calls,
                            // so keep the two calls matching when changing either one.
                            this.Meteor4_Light_Set("Hinge", myBrush1, myBrush2, myBrush3, myBrush4, 0);
                            this.HingeMode("METEOR4");
                            this.Meteor4_Light1_Set("Hinge", myBrush1, myBrush2, myBrush3, myBrush4, 0);
                            this.HingeMode1("METEOR41");
                        }
                        else if (nowLP.ui_xtrikelightStyle == 8)
                        {
                            // Hinge heartbeat is single-color: only slot 1 reaches nowLP and
                            // SetLedMode. The preview calls get null for the other three brushes,
                            // so those positions must tolerate null. Cases 2 to 4 have no hinge
                            // heartbeat branch for the same reason.
                            nowLP.SetxtrikelightHeartbeat(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLightHeartbeat, nowLP.bArray_xtrikelight_heartbeat);
                            // Uses the single-color layout: only the first RGB triple carries slot
                            // 1, and the rest are zero.
                            wmiEx.SetLedMode(3, 1, 6, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            this.Heartbeat_Light_Set("Hinge", myBrush1, null, null, null);
                            this.HingeMode("HEARTBEAT");
                            this.Heartbeat_Light1_Set("Hinge", myBrush1, null, null, null);
                            this.HingeMode1("HEARTBEAT1");
                        }
                    }
                    else
                    {
                        // This keyboard fallback runs whenever neither the arrow-light nor the
                        // DALVIVO tab is selected, not only when the keyboard tab is. The slot
                        // color is saved first, then the style branch below runs.
                        nowLP.SetKeyboard01(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B);
                        RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLight01, nowLP.bArray_keyboard01);
                        // Keyboard styles acted on for slot 1 are 0, 1, 2, 7 and 8. Style 3 is an
                        // empty branch, and any other value only saves the slot.
                        if (nowLP.ui_keyboardStyle == 0)
                        {
                            // Keyboard static stores all four slot colors, unlike hinge static,
                            // which stores one. That is why every slot case rebuilds it.
                            nowLP.SetKeyboardStatic(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightStatic, nowLP.bArray_keyboard_static);
                            // The hardware receives keyboard static as four single-color calls,
                            // one per slot, differing only in the second argument. Slot 1 goes
                            // with 7, slot 2 with 8, slot 3 with 9 and slot 4 with 10.
                            wmiEx.SetLedMode(3, 7, 1, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            wmiEx.SetLedMode(3, 8, 1, 0, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            wmiEx.SetLedMode(3, 9, 1, 0, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            wmiEx.SetLedMode(3, 10, 1, 0, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            // Keyboard branches refresh one preview and one mode, unlike the hinge
                            // branches, which refresh two of each.
                            this.Static4_Light_Set("Kb", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.KBMode("STATIC4");
                        }
                        else if (nowLP.ui_keyboardStyle == 1)
                        {
                            // Keyboard breath is single-color, so cases 2 to 4 have no keyboard
                            // style 1 branch.
                            nowLP.SetKeyboardBreath(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightBreath, nowLP.bArray_keyboard_breath);
                            // The same slot 1 color is sent four times, with second arguments 7 to
                            // 10, so all four calls carry identical colors.
                            wmiEx.SetLedMode(3, 7, 2, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            wmiEx.SetLedMode(3, 8, 2, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            wmiEx.SetLedMode(3, 9, 2, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            wmiEx.SetLedMode(3, 10, 2, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            this.Breath_Light_Set("Kb", myBrush1);
                            this.KBMode("BREATH");
                        }
                        else if (nowLP.ui_keyboardStyle == 2)
                        {
                            // Keyboard cycling stores all four slots, in the same twelve-byte slot
                            // order as the hinge cycling.
                            nowLP.SetKeyboardCycling(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightCycling, nowLP.bArray_keyboard_cycling);
                            // The keyboard multi-color styles (cycling, flow, heartbeat) each send
                            // one four-color call with second argument 6, rather than four
                            // separate calls as static does.
                            wmiEx.SetLedMode(3, 6, 3, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            this.Cycling_Light_Set("Kb", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.KBMode("CYCLING");
                        }
                        else if (nowLP.ui_keyboardStyle == 3) { }
                        else if (nowLP.ui_keyboardStyle == 7)
                        {
                            // Flow is style 7 and appears only in the keyboard branches.
                            nowLP.SetKeyboardFlow(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightFlow, nowLP.bArray_keyboard_flow);
                            wmiEx.SetLedMode(3, 6, 5, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            // The preview receives all four brushes in slot order, matching the
                            // SetLedMode call above.
                            this.Flow_Light_Set("Kb", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.KBMode("FLOW");
                        }
                        else if (nowLP.ui_keyboardStyle == 8)
                        {
                            // Keyboard heartbeat takes all four slots, unlike hinge heartbeat, so
                            // it is rebuilt for every slot.
                            nowLP.SetKeyboardHeartbeat(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightHeartbeat, nowLP.bArray_keyboard_heartbeat);
                            wmiEx.SetLedMode(3, 6, 6, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            this.Heartbeat_Light_Set("Kb", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.KBMode("HEARTBEAT");
                        }
                    }
                    break;
                // Slots 2 to 4 share one pattern: only styles that read more than slot 1 are
                // rebuilt. For example, with DALVIVO selected and style 0, changing slot 2 stores
                // the slot and writes its registry value but sends nothing to the hardware.
                case 2:
                    // Uses the same cloning as slot 1, here into slot 2's border.
                    BORDER_COLOR_CHOOSE2.Background = selectedColorBrush.CloneCurrentValue();
                    // Rereading all four slots keeps the unchanged slots' current colors in the
                    // multi-slot calls below.
                    myBrush1 = (SolidColorBrush)BORDER_COLOR_CHOOSE1.Background;
                    myBrush2 = (SolidColorBrush)BORDER_COLOR_CHOOSE2.Background;
                    myBrush3 = (SolidColorBrush)BORDER_COLOR_CHOOSE3.Background;
                    myBrush4 = (SolidColorBrush)BORDER_COLOR_CHOOSE4.Background;
                    // There is no arrow-light test here. On that tab, changing slot 2 updates only
                    // the border before the popup closes.
                    if (TI_TAB_LIGHT_DALVIVO_LIGHT.IsSelected)
                    {
                        // Stores the slot from myBrush2, the slot just changed, not from slot 1.
                        nowLP.SetXtrikelight02(myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B);
                        RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLight02, nowLP.bArray_xtrikelight02);
                        // Styles 0 and 1 are empty because those hinge styles read slot 1 alone.
                        if (nowLP.ui_xtrikelightStyle == 0) { }
                        else if (nowLP.ui_xtrikelightStyle == 1) { }
                        else if (nowLP.ui_xtrikelightStyle == 2)
                        {
                            // Repeats the cycling rebuild from case 1 so the new slot 2 color
                            // reaches nowLP, the registry, the hardware and both previews.
                            nowLP.SetxtrikelightCycling(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLightCycling, nowLP.bArray_xtrikelight_cycling);
                            wmiEx.SetLedMode(3, 1, 3, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            this.Cycling_Light_Set("Hinge", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.HingeMode("CYCLING");
                            this.Cycling_Light1_Set("Hinge", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.HingeMode1("CYCLING1");
                        }
                        else if (nowLP.ui_xtrikelightStyle == 3) { }
                        else if (nowLP.ui_xtrikelightStyle == 5)
                        {
                            // Meteor reads all four slots, so it is rebuilt the same way as in
                            // case 1.
                            nowLP.SetxtrikelightMeteor(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLightMeteor, nowLP.bArray_xtrikelight_meteor);
                            wmiEx.SetLedMode(3, 1, 7, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            this.Meteor4_Light_Set("Hinge", myBrush1, myBrush2, myBrush3, myBrush4, 0);
                            this.HingeMode("METEOR4");
                            this.Meteor4_Light1_Set("Hinge", myBrush1, myBrush2, myBrush3, myBrush4, 0);
                            this.HingeMode1("METEOR41");
                        }
                    }
                    else if (TI_TAB_LIGHT_KEYBOARD.IsSelected)
                    {
                        // This branch needs the keyboard tab to be selected explicitly; with any
                        // other tab, only the border changes.
                        nowLP.SetKeyboard02(myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B);
                        RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLight02, nowLP.bArray_keyboard02);
                        // There is no style 1 branch below, because keyboard breath reads slot 1
                        // only.
                        if (nowLP.ui_keyboardStyle == 0)
                        {
                            // Static is rebuilt on any slot change, since all four slots feed it
                            // through the four SetLedMode calls below.
                            nowLP.SetKeyboardStatic(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightStatic, nowLP.bArray_keyboard_static);
                            wmiEx.SetLedMode(3, 7, 1, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            wmiEx.SetLedMode(3, 8, 1, 0, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            wmiEx.SetLedMode(3, 9, 1, 0, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            wmiEx.SetLedMode(3, 10, 1, 0, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            this.Static4_Light_Set("Kb", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.KBMode("STATIC4");
                        }
                        else if (nowLP.ui_keyboardStyle == 2)
                        {
                            // Same cycling rebuild as case 1, now carrying the new slot 2 color.
                            nowLP.SetKeyboardCycling(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightCycling, nowLP.bArray_keyboard_cycling);
                            wmiEx.SetLedMode(3, 6, 3, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            this.Cycling_Light_Set("Kb", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.KBMode("CYCLING");
                        }
                        else if (nowLP.ui_keyboardStyle == 3) { }
                        else if (nowLP.ui_keyboardStyle == 7)
                        {
                            // Same flow rebuild as case 1, now carrying the new slot 2 color.
                            nowLP.SetKeyboardFlow(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightFlow, nowLP.bArray_keyboard_flow);
                            wmiEx.SetLedMode(3, 6, 5, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            this.Flow_Light_Set("Kb", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.KBMode("FLOW");
                        }
                        else if (nowLP.ui_keyboardStyle == 8)
                        {
                            // Same heartbeat rebuild as case 1, since keyboard heartbeat reads all
                            // four slots.
                            nowLP.SetKeyboardHeartbeat(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightHeartbeat, nowLP.bArray_keyboard_heartbeat);
                            wmiEx.SetLedMode(3, 6, 6, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            this.Heartbeat_Light_Set("Kb", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.KBMode("HEARTBEAT");
                        }
                    }
                    break;
                // Example: slot 3 is set to (0,128,255) with the keyboard tab and style 7. The
                // border gets a clone, and SetKeyboard03(0,128,255) and its registry write run.
                // SetKeyboardFlow then receives 0,128,255 as its seventh to ninth arguments,
                // followed by the flow registry write, SetLedMode and the FLOW preview.
                case 3:
                    // Uses the same cloning as the other cases, here into slot 3's border.
                    BORDER_COLOR_CHOOSE3.Background = selectedColorBrush.CloneCurrentValue();
                    myBrush1 = (SolidColorBrush)BORDER_COLOR_CHOOSE1.Background;
                    myBrush2 = (SolidColorBrush)BORDER_COLOR_CHOOSE2.Background;
                    myBrush3 = (SolidColorBrush)BORDER_COLOR_CHOOSE3.Background;
                    myBrush4 = (SolidColorBrush)BORDER_COLOR_CHOOSE4.Background;
                    if (TI_TAB_LIGHT_DALVIVO_LIGHT.IsSelected)
                    {
                        // Stores the slot from myBrush3, the slot just changed.
                        nowLP.SetXtrikelight03(myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B);
                        RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLight03, nowLP.bArray_xtrikelight03);
                        // Styles 0 and 1 are empty again, because those hinge styles ignore slot
                        // 3.
                        if (nowLP.ui_xtrikelightStyle == 0) { }
                        else if (nowLP.ui_xtrikelightStyle == 1) { }
                        else if (nowLP.ui_xtrikelightStyle == 2)
                        {
                            // Same cycling rebuild as case 1, now carrying the new slot 3 color.
                            nowLP.SetxtrikelightCycling(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLightCycling, nowLP.bArray_xtrikelight_cycling);
                            wmiEx.SetLedMode(3, 1, 3, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            this.Cycling_Light_Set("Hinge", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.HingeMode("CYCLING");
                            this.Cycling_Light1_Set("Hinge", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.HingeMode1("CYCLING1");
                        }
                        else if (nowLP.ui_xtrikelightStyle == 3) { }
                        else if (nowLP.ui_xtrikelightStyle == 5)
                        {
                            // Same meteor rebuild as case 1, now carrying the new slot 3 color.
                            nowLP.SetxtrikelightMeteor(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLightMeteor, nowLP.bArray_xtrikelight_meteor);
                            wmiEx.SetLedMode(3, 1, 7, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            this.Meteor4_Light_Set("Hinge", myBrush1, myBrush2, myBrush3, myBrush4, 0);
                            this.HingeMode("METEOR4");
                            this.Meteor4_Light1_Set("Hinge", myBrush1, myBrush2, myBrush3, myBrush4, 0);
                            this.HingeMode1("METEOR41");
                        }
                    }
                    else if (TI_TAB_LIGHT_KEYBOARD.IsSelected)
                    {
                        // Saves slot 3 for the keyboard before the style branch, as the other slot
                        // cases do.
                        nowLP.SetKeyboard03(myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B);
                        RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLight03, nowLP.bArray_keyboard03);
                        if (nowLP.ui_keyboardStyle == 0)
                        {
                            // Static is rebuilt because slot 3 feeds the third of its four
                            // SetLedMode calls, the one with second argument 9.
                            nowLP.SetKeyboardStatic(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightStatic, nowLP.bArray_keyboard_static);
                            wmiEx.SetLedMode(3, 7, 1, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            wmiEx.SetLedMode(3, 8, 1, 0, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            wmiEx.SetLedMode(3, 9, 1, 0, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            wmiEx.SetLedMode(3, 10, 1, 0, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            this.Static4_Light_Set("Kb", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.KBMode("STATIC4");
                        }
                        else if (nowLP.ui_keyboardStyle == 2)
                        {
                            // Same cycling rebuild as case 1, now carrying the new slot 3 color.
                            nowLP.SetKeyboardCycling(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightCycling, nowLP.bArray_keyboard_cycling);
                            wmiEx.SetLedMode(3, 6, 3, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            this.Cycling_Light_Set("Kb", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.KBMode("CYCLING");
                        }
                        else if (nowLP.ui_keyboardStyle == 3) { }
                        else if (nowLP.ui_keyboardStyle == 7)
                        {
                            // Same flow rebuild as case 1, now carrying the new slot 3 color.
                            nowLP.SetKeyboardFlow(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightFlow, nowLP.bArray_keyboard_flow);
                            wmiEx.SetLedMode(3, 6, 5, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            this.Flow_Light_Set("Kb", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.KBMode("FLOW");
                        }
                        else if (nowLP.ui_keyboardStyle == 8)
                        {
                            // Same heartbeat rebuild as case 1, now carrying the new slot 3 color.
                            nowLP.SetKeyboardHeartbeat(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightHeartbeat, nowLP.bArray_keyboard_heartbeat);
                            wmiEx.SetLedMode(3, 6, 6, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            this.Heartbeat_Light_Set("Kb", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.KBMode("HEARTBEAT");
                        }
                    }
                    break;
                // Slot 4 follows the slot 2 and 3 pattern but adds the only non-empty hinge style
                // 3 branch.
                case 4:
                    // Uses the same cloning as the other cases, here into slot 4's border.
                    BORDER_COLOR_CHOOSE4.Background = selectedColorBrush.CloneCurrentValue();
                    myBrush1 = (SolidColorBrush)BORDER_COLOR_CHOOSE1.Background;
                    myBrush2 = (SolidColorBrush)BORDER_COLOR_CHOOSE2.Background;
                    myBrush3 = (SolidColorBrush)BORDER_COLOR_CHOOSE3.Background;
                    myBrush4 = (SolidColorBrush)BORDER_COLOR_CHOOSE4.Background;
                    if (TI_TAB_LIGHT_DALVIVO_LIGHT.IsSelected)
                    {
                        // Stores the slot from myBrush4, the slot just changed.
                        nowLP.SetXtrikelight04(myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                        RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLight04, nowLP.bArray_xtrikelight04);
                        // Styles 0 and 1 stay empty, because those hinge styles read slot 1 alone.
                        if (nowLP.ui_xtrikelightStyle == 0) { }
                        else if (nowLP.ui_xtrikelightStyle == 1) { }
                        else if (nowLP.ui_xtrikelightStyle == 2)
                        {
                            // Same cycling rebuild as case 1, now carrying the new slot 4 color.
                            nowLP.SetxtrikelightCycling(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLightCycling, nowLP.bArray_xtrikelight_cycling);
                            wmiEx.SetLedMode(3, 1, 3, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            this.Cycling_Light_Set("Hinge", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.HingeMode("CYCLING");
                            this.Cycling_Light1_Set("Hinge", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.HingeMode1("CYCLING1");
                        }
                        else if (nowLP.ui_xtrikelightStyle == 3)
                        {
                            // Style 3 here only switches the two preview modes. nowLP, the
                            // registry and SetLedMode are left unchanged, and no other slot case
                            // does even this much for style 3.
                            this.HingeMode("WAVE");
                            this.HingeMode1("WAVE1");
                        }
                        else if (nowLP.ui_xtrikelightStyle == 5)
                        {
                            // Same meteor rebuild as case 1, now carrying the new slot 4 color.
                            nowLP.SetxtrikelightMeteor(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameXLightMeteor, nowLP.bArray_xtrikelight_meteor);
                            wmiEx.SetLedMode(3, 1, 7, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            this.Meteor4_Light_Set("Hinge", myBrush1, myBrush2, myBrush3, myBrush4, 0);
                            this.HingeMode("METEOR4");
                            this.Meteor4_Light1_Set("Hinge", myBrush1, myBrush2, myBrush3, myBrush4, 0);
                            this.HingeMode1("METEOR41");
                        }
                    }
                    else if (TI_TAB_LIGHT_KEYBOARD.IsSelected)
                    {
                        // Saves slot 4 for the keyboard before the style branch.
                        nowLP.SetKeyboard04(myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                        RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLight04, nowLP.bArray_keyboard04);
                        if (nowLP.ui_keyboardStyle == 0)
                        {
                            // Static is rebuilt because slot 4 feeds the last of its four
                            // SetLedMode calls, the one with second argument 10.
                            nowLP.SetKeyboardStatic(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightStatic, nowLP.bArray_keyboard_static);
                            wmiEx.SetLedMode(3, 7, 1, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            wmiEx.SetLedMode(3, 8, 1, 0, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            wmiEx.SetLedMode(3, 9, 1, 0, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            wmiEx.SetLedMode(3, 10, 1, 0, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            this.Static4_Light_Set("Kb", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.KBMode("STATIC4");
                        }
                        else if (nowLP.ui_keyboardStyle == 2)
                        {
                            // Same cycling rebuild as case 1, now carrying the new slot 4 color.
                            nowLP.SetKeyboardCycling(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightCycling, nowLP.bArray_keyboard_cycling);
                            wmiEx.SetLedMode(3, 6, 3, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            this.Cycling_Light_Set("Kb", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.KBMode("CYCLING");
                        }
                        else if (nowLP.ui_keyboardStyle == 3) { }
                        else if (nowLP.ui_keyboardStyle == 7)
                        {
                            // Same flow rebuild as case 1, now carrying the new slot 4 color.
                            nowLP.SetKeyboardFlow(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightFlow, nowLP.bArray_keyboard_flow);
                            wmiEx.SetLedMode(3, 6, 5, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            this.Flow_Light_Set("Kb", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.KBMode("FLOW");
                        }
                        else if (nowLP.ui_keyboardStyle == 8)
                        {
                            // Same heartbeat rebuild as case 1, now carrying the new slot 4 color.
                            nowLP.SetKeyboardHeartbeat(myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            RegstryOP.SetNewRegBin(MyUsualStr.MyGameSetLightTerm, m_iLightActive, MyUsualStr.keyValNameKBLightHeartbeat, nowLP.bArray_keyboard_heartbeat);
                            wmiEx.SetLedMode(3, 6, 6, 0, myBrush1.Color.R, myBrush1.Color.G, myBrush1.Color.B, myBrush2.Color.R, myBrush2.Color.G, myBrush2.Color.B, myBrush3.Color.R, myBrush3.Color.G, myBrush3.Color.B, myBrush4.Color.R, myBrush4.Color.G, myBrush4.Color.B);
                            this.Heartbeat_Light_Set("Kb", myBrush1, myBrush2, myBrush3, myBrush4);
                            this.KBMode("HEARTBEAT");
                        }
                    }
                    break;
            }
            // Runs after every branch, including an unmatched slot number or tab, so a normal
            // return leaves the popup closed. If a cast or call above throws, this line is not
            // reached and the popup stays open.
            POPUP_TAB_LIGHT.IsOpen = false;
        }
        #endregion
    }
}
