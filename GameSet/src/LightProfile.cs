namespace GameSetLib
{
    /// <summary>
    /// The lighting profile being shown or edited. The byte arrays are the records stored in the
    /// registry: 3 bytes (R, G, B) for one colour, 12 bytes for four colours, colour 1 first.
    /// They stay null until read or set.
    /// </summary>
    public class LightProfile
    {
        /// <summary>
        /// Each setter below stores a new array rather than writing into the old one, so a
        /// reference taken earlier keeps the old colour.
        /// </summary>
        public byte[] bArray_arrowlight;
        public byte[] bArray_xtrikelight01;
        public byte[] bArray_xtrikelight02;
        public byte[] bArray_xtrikelight03;
        public byte[] bArray_xtrikelight04;
        public byte[] bArray_keyboard01;
        public byte[] bArray_keyboard02;
        public byte[] bArray_keyboard03;
        public byte[] bArray_keyboard04;
        /// <summary>
        /// There is one record per style and zone, so setting one style leaves the other styles'
        /// colours in place.
        /// </summary>
        public byte[] bArray_xtrikelight_static;
        public byte[] bArray_xtrikelight_breath;
        public byte[] bArray_xtrikelight_cycling;
        public byte[] bArray_xtrikelight_meteor;
        public byte[] bArray_xtrikelight_heartbeat;
        public byte[] bArray_keyboard_static;
        public byte[] bArray_keyboard_breath;
        public byte[] bArray_keyboard_cycling;
        public byte[] bArray_keyboard_flow;
        public byte[] bArray_keyboard_heartbeat;

        public uint ui_arrowlightStyle;
        public uint ui_xtrikelightStyle;
        public uint ui_keyboardStyle;
        public uint ui_xtrikelightSpeed;
        public string str_LPName;

        /// <summary>
        /// The channels are bytes, so each is 0 to 255 and needs no range check.
        /// </summary>
        public void SetArrowlight(byte r, byte g, byte b)
        {
            bArray_arrowlight = new byte[] { r, g, b };
        }

        public void SetXtrikelight01(byte r, byte g, byte b)
        {
            bArray_xtrikelight01 = new byte[] { r, g, b };
        }

        public void SetXtrikelight02(byte r, byte g, byte b)
        {
            bArray_xtrikelight02 = new byte[] { r, g, b };
        }

        public void SetXtrikelight03(byte r, byte g, byte b)
        {
            bArray_xtrikelight03 = new byte[] { r, g, b };
        }

        public void SetXtrikelight04(byte r, byte g, byte b)
        {
            bArray_xtrikelight04 = new byte[] { r, g, b };
        }

        public void SetKeyboard01(byte r, byte g, byte b)
        {
            bArray_keyboard01 = new byte[] { r, g, b };
        }

        public void SetKeyboard02(byte r, byte g, byte b)
        {
            bArray_keyboard02 = new byte[] { r, g, b };
        }

        public void SetKeyboard03(byte r, byte g, byte b)
        {
            bArray_keyboard03 = new byte[] { r, g, b };
        }

        public void SetKeyboard04(byte r, byte g, byte b)
        {
            bArray_keyboard04 = new byte[] { r, g, b };
        }

        /// <summary>
        /// The xtrike static record holds one colour, while SetKeyboardStatic stores four.
        /// </summary>
        public void SetxtrikelightStatic(byte r, byte g, byte b)
        {
            bArray_xtrikelight_static = new byte[] { r, g, b };
        }

        public void SetxtrikelightBreath(byte r, byte g, byte b)
        {
            bArray_xtrikelight_breath = new byte[] { r, g, b };
        }

        public void SetxtrikelightHeartbeat(byte r, byte g, byte b)
        {
            bArray_xtrikelight_heartbeat = new byte[] { r, g, b };
        }

        /// <summary>
        /// Keyboard breath holds one colour, unlike the keyboard static, cycling, flow and
        /// heartbeat records.
        /// </summary>
        public void SetKeyboardBreath(byte r, byte g, byte b)
        {
            bArray_keyboard_breath = new byte[] { r, g, b };
        }

        /// <summary>
        /// Colour n starts at byte 3 × (n − 1): colour 1 at 0, colour 3 at 6, and colour 4 fills 9
        /// to 11.
        /// </summary>
        public void SetxtrikelightCycling(byte r1, byte g1, byte b1, byte r2, byte g2, byte b2, byte r3, byte g3, byte b3, byte r4, byte g4, byte b4)
        {
            bArray_xtrikelight_cycling = new byte[] { r1, g1, b1, r2, g2, b2, r3, g3, b3, r4, g4, b4 };
        }

        public void SetxtrikelightMeteor(byte r1, byte g1, byte b1, byte r2, byte g2, byte b2, byte r3, byte g3, byte b3, byte r4, byte g4, byte b4)
        {
            bArray_xtrikelight_meteor = new byte[] { r1, g1, b1, r2, g2, b2, r3, g3, b3, r4, g4, b4 };
        }

        public void SetKeyboardStatic(byte r1, byte g1, byte b1, byte r2, byte g2, byte b2, byte r3, byte g3, byte b3, byte r4, byte g4, byte b4)
        {
            bArray_keyboard_static = new byte[] { r1, g1, b1, r2, g2, b2, r3, g3, b3, r4, g4, b4 };
        }

        public void SetKeyboardCycling(byte r1, byte g1, byte b1, byte r2, byte g2, byte b2, byte r3, byte g3, byte b3, byte r4, byte g4, byte b4)
        {
            bArray_keyboard_cycling = new byte[] { r1, g1, b1, r2, g2, b2, r3, g3, b3, r4, g4, b4 };
        }

        public void SetKeyboardFlow(byte r1, byte g1, byte b1, byte r2, byte g2, byte b2, byte r3, byte g3, byte b3, byte r4, byte g4, byte b4)
        {
            bArray_keyboard_flow = new byte[] { r1, g1, b1, r2, g2, b2, r3, g3, b3, r4, g4, b4 };
        }

        /// <summary>
        /// Stores four colours, while SetxtrikelightHeartbeat stores one.
        /// </summary>
        public void SetKeyboardHeartbeat(byte r1, byte g1, byte b1, byte r2, byte g2, byte b2, byte r3, byte g3, byte b3, byte r4, byte g4, byte b4)
        {
            bArray_keyboard_heartbeat = new byte[] { r1, g1, b1, r2, g2, b2, r3, g3, b3, r4, g4, b4 };
        }
    }
}
