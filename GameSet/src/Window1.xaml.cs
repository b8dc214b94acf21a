/*
 * Shows a window that closes itself after about one second, first switching its opening image to
 * an alternate resource when MainWindow.OEM_Model is 1.
 */
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace GameSet
{
    /// <summary>
    /// Window1.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Window1 : Window
    {
        DispatcherTimer dispatcherTimer = new DispatcherTimer();

        public Window1()
        {
            InitializeComponent();

            if (MainWindow.OEM_Model == 1)
            {
                img_open.ImageSource = new BitmapImage(new Uri("pack://application:,,,/GameSet;component/Resources/1_img_open.png"));
            }
            // DispatcherTimer setup
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            // Tick fires once after one second.
            dispatcherTimer.Interval = new TimeSpan(0, 0, 1);
            dispatcherTimer.Start();
        }
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped before closing so the tick cannot fire again on a closed
            // window.
            dispatcherTimer.Stop();
            this.Close();
        }
    }
}
