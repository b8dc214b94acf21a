using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace GameSetLib
{
    public static class ImageHelper
    {
        private static readonly string[] Files = { "key_up.png", "key_down.png", "delay.png" };

        /// <summary>
        /// The icon of a macro row: kind 0 key up, 1 key down, 2 delay.
        /// </summary>
        public static ImageSource BufferFromUri(int kind)
        {
            return new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/" + Files[kind], UriKind.Absolute));
        }
    }
}
