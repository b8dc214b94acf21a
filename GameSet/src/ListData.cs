using System.Windows.Media;
using GameSet;

namespace GameSetLib
{
    /// <summary>
    /// One row of the macro list LB_MACRO: bHeader 75 for a key row (keyInvolve, up or down in
    /// UpDownDelay), 84 for a delay row (miniSec milliseconds). Properties, so a template can bind
    /// them.
    /// </summary>
    public class ListData
    {
        public byte bHeader { get; set; }
        public string KeyName { get; set; }
        public string UpDownDelay { get; set; }
        public ImageSource Image { get; set; }
        public KEY keyInvolve { get; set; }
        public uint miniSec { get; set; }
    }
}
