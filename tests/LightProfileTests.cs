/*
 * Checks that every colour setter on LightProfile writes its arguments, unchanged and in call
 * order, into the byte array of the same record. Each record is written and read back inside a
 * lambda, so one loop can assert on all of them against the same expected bytes. One-colour
 * records take red, green and blue; the four-colour records take twelve bytes, one red, green and
 * blue triple per colour.
 */
using System;
using GameSetLib;
using Xunit;

namespace Tests
{
    public class LightProfileTests
    {
        [Fact]
        public void OneColourRecordsHoldRedGreenBlue()
        {
            var lp = new LightProfile();
            // All thirteen single-colour setters share one instance; each lambda reads its own
            // array right after its setter, so writes to other records cannot change the result.
            var records = new Func<byte[]>[]
            {
                () => { lp.SetArrowlight(1, 2, 3); return lp.bArray_arrowlight; },
                () => { lp.SetXtrikelight01(1, 2, 3); return lp.bArray_xtrikelight01; },
                () => { lp.SetXtrikelight02(1, 2, 3); return lp.bArray_xtrikelight02; },
                () => { lp.SetXtrikelight03(1, 2, 3); return lp.bArray_xtrikelight03; },
                () => { lp.SetXtrikelight04(1, 2, 3); return lp.bArray_xtrikelight04; },
                () => { lp.SetKeyboard01(1, 2, 3); return lp.bArray_keyboard01; },
                () => { lp.SetKeyboard02(1, 2, 3); return lp.bArray_keyboard02; },
                () => { lp.SetKeyboard03(1, 2, 3); return lp.bArray_keyboard03; },
                () => { lp.SetKeyboard04(1, 2, 3); return lp.bArray_keyboard04; },
                () => { lp.SetxtrikelightStatic(1, 2, 3); return lp.bArray_xtrikelight_static; },
                () => { lp.SetxtrikelightBreath(1, 2, 3); return lp.bArray_xtrikelight_breath; },
                () => { lp.SetxtrikelightHeartbeat(1, 2, 3); return lp.bArray_xtrikelight_heartbeat; },
                () => { lp.SetKeyboardBreath(1, 2, 3); return lp.bArray_keyboard_breath; },
            };
            // Each record must hold exactly the three bytes, so a longer or shorter array fails as
            // well as reordered values.
            foreach (var record in records)
                Assert.Equal(new byte[] { 1, 2, 3 }, record());
        }

        [Fact]
        public void FourColourRecordsHoldTheColoursInOrder()
        {
            var lp = new LightProfile();
            // Distinct values 1 to 12 catch any swapped colour or channel, for example green of
            // the second colour landing at index 4 only if the order is kept.
            byte[] expected = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
            var records = new Func<byte[]>[]
            {
                () => { lp.SetxtrikelightCycling(1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12); return lp.bArray_xtrikelight_cycling; },
                () => { lp.SetxtrikelightMeteor(1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12); return lp.bArray_xtrikelight_meteor; },
                () => { lp.SetKeyboardStatic(1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12); return lp.bArray_keyboard_static; },
                () => { lp.SetKeyboardCycling(1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12); return lp.bArray_keyboard_cycling; },
                () => { lp.SetKeyboardFlow(1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12); return lp.bArray_keyboard_flow; },
                () => { lp.SetKeyboardHeartbeat(1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12); return lp.bArray_keyboard_heartbeat; },
            };
            // Equal compares length and contents, so the arrays must be exactly twelve bytes long.
            foreach (var record in records)
                Assert.Equal(expected, record());
        }
    }
}
