using System.Globalization;
using System.Windows;
using GameSetLib;

namespace GameSet
{
    /// <summary>
    /// The program ends only through the tray's close item (ShutdownMode OnExplicitShutdown), so
    /// a hidden window keeps it running.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The UI culture's name, such as "zh-CN". It is set before MainWindow is built, which
        /// reads it in its constructor.
        /// </summary>
        public static string Culture = CultureInfo.CurrentUICulture.Name;

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // The OEM id picks the dictionary and the pictures MainWindow loads, so it is read
            // first. Both stay 0 when the firmware does not answer.
            int main = 0, sub = 0;
            if (new MyWMI().GetOemId(ref main, ref sub))
            {
                GameSet.MainWindow.OEM_Model = main;
                GameSet.MainWindow.K15_Model = sub;
            }

            // A "-AUTO" launch leaves the window hidden; the tray icon shows it.
            GameSet.MainWindow w = new GameSet.MainWindow();
            if (!w.m_bAutoExec)
                w.Show();
        }
    }
}
