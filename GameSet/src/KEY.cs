using System.Collections;

namespace GameSet
{
    // https://msdn.microsoft.com/en-us/library/windows/desktop/dd375731(v=vs.85).aspx
    public struct KEY : IComparer
    {
        /// <summary>
        /// Both arguments must be boxed KEY values. Any other type throws on the cast. Only vkey is
        /// compared, so makecode and rightkey play no part in the order.
        /// </summary>
        public int Compare(object x, object y)
        {
            KEY _key1 = (KEY)x;
            KEY _key2 = (KEY)y;
            if (_key1.vkey < _key2.vkey)
                return -1;
            else if (_key1.vkey > _key2.vkey)
                return 1;
            else return 0;
        }
        /// <summary>
        /// Read only for the CTRL and ALT codes 0x11 and 0x12.
        /// </summary>
        public bool rightkey;
        public short vkey;
        /// <summary>
        /// Read only for the SHIFT code 0x10.
        /// </summary>
        public short makecode;
        /// <summary>
        /// Turns vkey into a name. Codes with no case, such as 0x07, 0x3A to 0x40, 0x88 to 0x8F,
        /// 0xFF or any negative short, leave ret as it was set and so get no name.
        /// </summary>
        public override string ToString()
        {
            string ret = "";
            switch (vkey)
            {
                case 0x01: // Left mouse button
                    ret = "VK_LBUTTON";
                    break;
                case 0x02: // Right mouse button
                    ret = "VK_RBUTTON";
                    break;
                case 0x03: // Control-break processing
                    ret = "VK_CANCEL";
                    break;
                case 0x04: // Middle mouse button (three-button mouse)
                    ret = "VK_MBUTTON";
                    break;
                case 0x05: // X1 mouse button
                    ret = "VK_XBUTTON1";
                    break;
                case 0x06: // X2 mouse button
                    ret = "VK_XBUTTON2";
                    break;
                case 0x08: // BACKSPACE key
                    ret = "VK_BACK";
                    break;
                case 0x09: // TAB key
                    ret = "VK_TAB";
                    break;
                case 0x0C: // CLEAR key
                    ret = "VK_CLEAR";
                    break;
                case 0x0D: // ENTER key
                    ret = "VK_RETURN";
                    break;
                case 0x10: // SHIFT key
                    // Here the side comes from makecode, not rightkey. Only makecode 0x36 gives
                    // VK_RSHIFT; any other value, 0 included, gives VK_LSHIFT.
                    ret = makecode == 0x36 ? "VK_RSHIFT" : "VK_LSHIFT";
                    break;
                case 0x11: // CTRL key
                    // The generic CTRL and ALT codes are split by rightkey. With the default false
                    // they always read as the left key.
                    ret = this.rightkey ? "VK_RCONTROL" : "VK_LCONTROL";
                    break;
                case 0x12: // ALT key
                    ret = this.rightkey ? "VK_RMENU" : "VK_LMENU";
                    break;
                case 0x13: // PAUSE key
                    ret = "VK_PAUSE";
                    break;
                case 0x14: // CAPS LOCK key
                    ret = "VK_CAPITAL";
                    break;
                // One code serves two IME modes, so both names are returned together.
                case 0x15: // IME Kana mode
                           //VK_HANGEUL // IME Hangeul mode
                    ret = "VK_KANA/HANGUEL";
                    break;
                case 0x17: // IME Junja mode
                    ret = "VK_JUNJA";
                    break;
                case 0x18: // IME final mode
                    ret = "VK_FINAL";
                    break;
                // Both IME modes share this code, and only the Kanji name is returned.
                case 0x19: // IME Hanja mode
                           //VK_HANJA
                    ret = "VK_KANJI";
                    break;
                case 0x1B: // ESC key
                    ret = "VK_ESCAPE";
                    break;
                case 0x1C: // IME convert
                    ret = "VK_CONVERT";
                    break;
                case 0x1D: // IME nonconvert
                    ret = "VK_NONCONVERT";
                    break;
                case 0x1E: // IME accept
                    ret = "VK_ACCEPT";
                    break;
                case 0x1F: // IME mode change request
                    ret = "VK_MODECHANGE";
                    break;
                case 0x20: // SPACEBAR
                    ret = "VK_SPACE";
                    break;
                case 0x21: // PAGE UP key
                    ret = "VK_PRIOR";
                    break;
                case 0x22: // PAGE DOWN key
                    ret = "VK_NEXT";
                    break;
                case 0x23: // END key
                    ret = "VK_END";
                    break;
                case 0x24: // HOME key
                    ret = "VK_HOME";
                    break;
                case 0x25: // LEFT ARROW key
                    ret = "VK_LEFT";
                    break;
                case 0x26: // UP ARROW key
                    ret = "VK_UP";
                    break;
                case 0x27: // RIGHT ARROW key
                    ret = "VK_RIGHT";
                    break;
                case 0x28: // DOWN ARROW key
                    ret = "VK_DOWN";
                    break;
                case 0x29: // SELECT key
                    ret = "VK_SELECT";
                    break;
                case 0x2A: // PRINT key
                    ret = "VK_PRINT";
                    break;
                case 0x2B: // EXECUTE key
                    ret = "VK_EXECUTE";
                    break;
                case 0x2C: // PRINT SCREEN key
                    ret = "VK_SNAPSHOT";
                    break;
                case 0x2D: // INS key
                    ret = "VK_INSERT";
                    break;
                case 0x2E: // DEL key
                    ret = "VK_DELETE";
                    break;
                case 0x2F: // HELP key
                    ret = "VK_HELP";
                    break;
                // Digit codes equal the ASCII codes of the characters, e.g. 0x35 is 53, which is
                // '5'. The name is the plain character, with no VK_ prefix.
                case 0x30: // 0 key
                    ret = "0";
                    break;
                case 0x31: // 1 key
                    ret = "1";
                    break;
                case 0x32: // 2 key
                    ret = "2";
                    break;
                case 0x33: // 3 key
                    ret = "3";
                    break;
                case 0x34: // 4 key
                    ret = "4";
                    break;
                case 0x35: // 5 key
                    ret = "5";
                    break;
                case 0x36: // 6 key
                    ret = "6";
                    break;
                case 0x37: // 7 key
                    ret = "7";
                    break;
                case 0x38: // 8 key
                    ret = "8";
                    break;
                case 0x39: // 9 key
                    ret = "9";
                    break;
                // Letter codes equal the upper-case ASCII letters, e.g. 0x41 is 65, which is 'A'.
                // Only upper case is ever returned, whatever the shift state.
                case 0x41: // A key
                    ret = "A";
                    break;
                case 0x42: // B key
                    ret = "B";
                    break;
                case 0x43: // C key
                    ret = "C";
                    break;
                case 0x44: // D key
                    ret = "D";
                    break;
                case 0x45: // E key
                    ret = "E";
                    break;
                case 0x46: // F key
                    ret = "F";
                    break;
                case 0x47: // G key
                    ret = "G";
                    break;
                case 0x48: // H key
                    ret = "H";
                    break;
                case 0x49: // I key
                    ret = "I";
                    break;
                case 0x4A: // J key
                    ret = "J";
                    break;
                case 0x4B: // K key
                    ret = "K";
                    break;
                case 0x4C: // L key
                    ret = "L";
                    break;
                case 0x4D: // M key
                    ret = "M";
                    break;
                case 0x4E: // N key
                    ret = "N";
                    break;
                case 0x4F: // O key
                    ret = "O";
                    break;
                case 0x50: // P key
                    ret = "P";
                    break;
                case 0x51: // Q key
                    ret = "Q";
                    break;
                case 0x52: // R key
                    ret = "R";
                    break;
                case 0x53: // S key
                    ret = "S";
                    break;
                case 0x54: // T key
                    ret = "T";
                    break;
                case 0x55: // U key
                    ret = "U";
                    break;
                case 0x56: // V key
                    ret = "V";
                    break;
                case 0x57: // W key
                    ret = "W";
                    break;
                case 0x58: // X key
                    ret = "X";
                    break;
                case 0x59: // Y key
                    ret = "Y";
                    break;
                case 0x5A: // Z key
                    ret = "Z";
                    break;
                case 0x5B: // Left Windows key (Microsoft® Natural® keyboard) 
                    ret = "VK_LWIN";
                    break;
                case 0x5C: // Right Windows key (Natural keyboard)
                    ret = "VK_RWIN";
                    break;
                case 0x5D: // Applications key (Natural keyboard)
                    ret = "VK_APPS";
                    break;
                case 0x5F: // Computer Sleep key
                    ret = "VK_SLEEP";
                    break;
                // Keypad digits run from 0x60, so the digit is vkey minus 0x60, e.g. 0x65 gives
                // VK_NUMPAD5.
                case 0x60: // Numeric keypad 0 key
                    ret = "VK_NUMPAD0";
                    break;
                case 0x61: // Numeric keypad 1 key
                    ret = "VK_NUMPAD1";
                    break;
                case 0x62: // Numeric keypad 2 key
                    ret = "VK_NUMPAD2";
                    break;
                case 0x63: // Numeric keypad 3 key
                    ret = "VK_NUMPAD3";
                    break;
                case 0x64: // Numeric keypad 4 key
                    ret = "VK_NUMPAD4";
                    break;
                case 0x65: // Numeric keypad 5 key
                    ret = "VK_NUMPAD5";
                    break;
                case 0x66: // Numeric keypad 6 key
                    ret = "VK_NUMPAD6";
                    break;
                case 0x67: // Numeric keypad 7 key
                    ret = "VK_NUMPAD7";
                    break;
                case 0x68: // Numeric keypad 8 key
                    ret = "VK_NUMPAD8";
                    break;
                case 0x69: // Numeric keypad 9 key
                    ret = "VK_NUMPAD9";
                    break;
                case 0x6A: // Multiply key
                    ret = "VK_MULTIPLY";
                    break;
                case 0x6B: // Add key
                    ret = "VK_ADD";
                    break;
                case 0x6C: // Separator key
                    ret = "VK_SEPARATOR";
                    break;
                case 0x6D: // Subtract key
                    ret = "VK_SUBTRACT";
                    break;
                case 0x6E: // Decimal key
                    ret = "VK_DECIMAL";
                    break;
                case 0x6F: // Divide key
                    ret = "VK_DIVIDE";
                    break;
                // Function keys run from 0x70, so the number is vkey minus 0x6F, e.g. 0x7B gives
                // VK_F12 and 0x87 gives VK_F24.
                case 0x70: // F1 key
                    ret = "VK_F1";
                    break;
                case 0x71: // F2 key
                    ret = "VK_F2";
                    break;
                case 0x72: // F3 key
                    ret = "VK_F3";
                    break;
                case 0x73: // F4 key
                    ret = "VK_F4";
                    break;
                case 0x74: // F5 key
                    ret = "VK_F5";
                    break;
                case 0x75: // F6 key
                    ret = "VK_F6";
                    break;
                case 0x76: // F7 key
                    ret = "VK_F7";
                    break;
                case 0x77: // F8 key
                    ret = "VK_F8";
                    break;
                case 0x78: // F9 key
                    ret = "VK_F9";
                    break;
                case 0x79: // F10 key
                    ret = "VK_F10";
                    break;
                case 0x7A: // F11 key
                    ret = "VK_F11";
                    break;
                case 0x7B: // F12 key
                    ret = "VK_F12";
                    break;
                case 0x7C: // F13 key
                    ret = "VK_F13";
                    break;
                case 0x7D: // F14 key
                    ret = "VK_F14";
                    break;
                case 0x7E: // F15 key
                    ret = "VK_F15";
                    break;
                case 0x7F: // F16 key
                    ret = "VK_F16";
                    break;
                case 0x80: // F17 key  
                    ret = "VK_F17";
                    break;
                case 0x81: // F18 key  
                    ret = "VK_F18";
                    break;
                case 0x82: // F19 key  
                    ret = "VK_F19";
                    break;
                case 0x83: // F20 key  
                    ret = "VK_F20";
                    break;
                case 0x84: // F21 key  
                    ret = "VK_F21";
                    break;
                case 0x85: // F22 key, (PPC only) Key used to lock device.
                    ret = "VK_F22";
                    break;
                case 0x86: // F23 key  
                    ret = "VK_F23";
                    break;
                case 0x87: // F24 key  
                    ret = "VK_F24";
                    break;
                case 0x90: // NUM LOCK key
                    ret = "VK_NUMLOCK";
                    break;
                case 0x91: // SCROLL LOCK key
                    ret = "VK_SCROLL";
                    break;
                // Several codes share the name "OEM", so a name cannot be turned back into a
                // single vkey.
                case 0x92:
                case 0x93:
                case 0x94:
                case 0x95:
                case 0x96:
                    ret = "OEM";
                    break;
                //VK_LSHIFT // Left SHIFT key
                case 0xA0:
                    ret = "VK_LSHIFT";
                    break;
                //VK_RSHIFT // Right SHIFT key
                case 0xA1:
                    ret = "VK_RSHIFT";
                    break;
                //VK_LCONTROL // Left CONTROL key
                case 0xA2:
                    ret = "VK_LCONTROL";
                    break;
                //VK_RCONTROL // Right CONTROL key
                case 0xA3:
                    ret = "VK_RCONTROL";
                    break;
                //VK_LMENU // Left MENU key
                case 0xA4:
                    ret = "VK_LMENU";
                    break;
                //VK_RMENU // Right MENU key
                case 0xA5:
                    ret = "VK_RMENU";
                    break;
                //VK_BROWSER_BACK // Browser Back key
                case 0xA6:
                    ret = "VK_BROWSER_BACK";
                    break;
                //VK_BROWSER_FORWARD // Browser Forward key
                case 0xA7:
                    ret = "VK_BROWSER_FORWARD";
                    break;
                //VK_BROWSER_REFRESH // Browser Refresh key
                case 0xA8:
                    ret = "VK_BROWSER_REFRESH";
                    break;
                //VK_BROWSER_STOP // Browser Stop key
                case 0xA9:
                    ret = "VK_BROWSER_STOP";
                    break;
                //VK_BROWSER_SEARCH // Browser Search key
                case 0xAA:
                    ret = "VK_BROWSER_SEARCH";
                    break;
                //VK_BROWSER_FAVORITES // Browser Favorites key
                case 0xAB:
                    ret = "VK_BROWSER_FAVORITES";
                    break;
                //VK_BROWSER_HOME // Browser Start and Home key
                case 0xAC:
                    ret = "VK_BROWSER_HOME";
                    break;
                //VK_VOLUME_MUTE // Volume Mute key
                case 0xAD:
                    ret = "VK_VOLUME_MUTE";
                    break;
                //VK_VOLUME_DOWN // Volume Down key
                case 0xAE:
                    ret = "VK_VOLUME_DOWN";
                    break;
                //VK_VOLUME_UP // Volume Up key
                case 0xAF:
                    ret = "VK_VOLUME_UP";
                    break;
                //VK_MEDIA_NEXT_TRACK // Next Track key
                case 0xB0:
                    ret = "VK_MEDIA_NEXT_TRACK";
                    break;
                //VK_MEDIA_PREV_TRACK // Previous Track key
                case 0xB1:
                    ret = "VK_MEDIA_PREV_TRACK";
                    break;
                //VK_MEDIA_STOP // Stop Media key
                case 0xB2:
                    ret = "VK_MEDIA_STOP";
                    break;
                //VK_MEDIA_PLAY_PAUSE // Play/Pause Media key
                case 0xB3:
                    ret = "VK_MEDIA_PLAY_PAUSE";
                    break;
                //VK_LAUNCH_MAIL // Start Mail key
                case 0xB4:
                    ret = "VK_LAUNCH_MAIL";
                    break;
                //VK_LAUNCH_MEDIA_SELECT // Select Media key
                case 0xB5:
                    ret = "VK_LAUNCH_MEDIA_SELECT";
                    break;
                //VK_LAUNCH_APP1 // Start Application 1 key
                case 0xB6:
                    ret = "VK_LAUNCH_APP1";
                    break;
                // This case has no comment of its own; it follows VK_LAUNCH_APP1 at the next code.
                case 0xB7:
                    ret = "VK_LAUNCH_APP2";
                    break;
                // The punctuation cases return one character of the US layout, even where the key
                // prints something else on another layout.
                case 0xBA://Used for miscellaneous characters; it can vary by keyboard.
                          //For the US standard keyboard, the ';:' key
                    ret = ";";
                    break;
                // Returns "+" for this key even though it is unshifted '=' on a US layout.
                case 0xBB://For any country/region, the '+' key
                    ret = "+";
                    break;
                case 0xBC://For any country/region, the ',' key
                    ret = ",";
                    break;
                case 0xBD://For any country/region, the '-' key
                    ret = "-";
                    break;
                case 0xBE://For any country/region, the '.' key
                    ret = ".";
                    break;
                case 0xBF://Used for miscellaneous characters; it can vary by keyboard.
                          //For the US standard keyboard, the '/?' key
                    ret = "/";
                    break;
                case 0xC0://Used for miscellaneous characters; it can vary by keyboard.
                          //For the US standard keyboard, the '`~' key
                    ret = "`";
                    break;
                //0xC1-D7;//Reserved
                //0xD8-DA;//Unassigned
                case 0xDB://Used for miscellaneous characters; it can vary by keyboard.
                          //For the US standard keyboard, the '[{' key
                    ret = "[";
                    break;
                case 0xDC://Used for miscellaneous characters; it can vary by keyboard.
                          //For the US standard keyboard, the '\|' key
                    ret = "\\";
                    break;
                case 0xDD://Used for miscellaneous characters; it can vary by keyboard.
                          //For the US standard keyboard, the ']}' key
                    ret = "]";
                    break;
                case 0xDE://Used for miscellaneous characters; it can vary by keyboard.
                          //For the US standard keyboard, the 'single-quote/double-quote' key
                    ret = "'";
                    break;
                case 0xE1://OEM specific
                    ret = "OEM";
                    break;
                case 0xE2://"Either the angle bracket key or the backslash key on the RT 102-key
                          //keyboard (http://go.microsoft.com/fwlink/p/?linkid=81722)
                    ret = "VK_OEM_102";
                    break;
                case 0xE3://OEM specific
                    ret = "OEM";
                    break;
                case 0xE4://OEM specific
                    ret = "OEM";
                    break;
                case 0xE5://IME PROCESS key
                    ret = "VK_PROCESSKEY";
                    break;
                case 0xE6://OEM specific
                    ret = "OEM";
                    break;
                case 0xE7:
                    /* strange but it is here why not. apparently it is used
                    * as a replacement for other chars, i think this is the ascii value (i'll
                    * ignore the swedish way here) for the keys. no real wm_keydown. */
                    ret = "VK_PACKET";
                    break;
                //0xE8 Unassigned
                case 0xE9://OEM specific
                // All codes from 0xE9 to 0xF5 fall through to one "OEM" name.
                case 0xEA://OEM specific
                case 0xEB://OEM specific
                case 0xEC://OEM specific
                case 0xED://OEM specific
                case 0xEE://OEM specific
                case 0xEF://OEM specific
                case 0xF0://OEM specific
                case 0xF1://OEM specific
                case 0xF2://OEM specific
                case 0xF3://OEM specific
                case 0xF4://OEM specific
                case 0xF5://OEM specific
                    ret = "OEM";
                    break;
                case 0xF6://Attn key
                    ret = "VK_ATTN";
                    break;
                case 0xF7://CrSel key
                    ret = "VK_CRSEL";
                    break;
                case 0xF8://ExSel key
                    ret = "VK_EXSEL";
                    break;
                case 0xF9://Erase EOF key
                    ret = "VK_EREOF";
                    break;
                case 0xFA://Play key
                    ret = "VK_PLAY";
                    break;
                case 0xFB://Zoom key
                    ret = "VK_ZOOM";
                    break;
                case 0xFC://Reserved
                    ret = "VK_NONAME";
                    break;
                case 0xFD://PA1 key
                    ret = "VK_PA1";
                    break;
                case 0xFE://Clear key
                    ret = "VK_OEM_CLEAR";
                    break;
                //0xFF Reserved
            }
            return ret;
        }
    };
}
