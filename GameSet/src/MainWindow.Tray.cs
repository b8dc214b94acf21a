/*
 * Manages the window's tray icon, its blur freeze and its dragging. InitializeNotifyIcon waits for
 * the taskbar's notification area, then builds the icon with its menu and click handler. A left
 * click on the icon shows the window, rebuilds the icon through Refresh_NotifyIcon and starts the
 * GPU, CPU and fan timers. The notify field is shared: Refresh_NotifyIcon disposes it and sets it
 * to null before InitializeNotifyIcon assigns a new one.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;
using System.Windows.Interop;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Timers;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace GameSet
{
    public partial class MainWindow : Window
    {
        private void FreezeMyWin(bool bFreeze)
        {
            // Freezing turns off hit testing, so the window ignores mouse input, and covers MYWIN
            // with a Gaussian blur of radius 5; unfreezing undoes both.
            if (bFreeze)
            {
                this.IsHitTestVisible = false;
                BlurEffect myBlurEffect = new BlurEffect();
                myBlurEffect.RenderingBias = RenderingBias.Quality;
                myBlurEffect.Radius = 5;
                myBlurEffect.KernelType = KernelType.Gaussian;
                this.MYWIN.Effect = myBlurEffect;
            }
            else
            {
                this.MYWIN.Effect = null;
                this.IsHitTestVisible = true;
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Dragging starts only for a left press while every listed popup is closed; if any one
            // is open, the window stays put.
            if (e.ChangedButton == MouseButton.Left &&
            POPUP_HOTKEY.IsOpen == false &&
            POPUP_DEL_CMD.IsOpen == false &&
            POPUP_LIGHT_NEW.IsOpen == false &&
            POPUP_LIGHT_DEL.IsOpen == false &&
            POPUP_LIGHT_TURNONBACKLIGHT.IsOpen == false &&
            POPUP_TAB_LIGHT.IsOpen == false &&
            POPUP_MACRO_NEW.IsOpen == false &&
            POPUP_MACRO_EXCEED_WARN.IsOpen == false &&
            POPUP_MACRO_UNSAVE_WARN.IsOpen == false &&
            POPUP_INSERT_KEYSTROKE.IsOpen == false &&
            POPUP_INSERT_DELAY.IsOpen == false &&
            POPUP_MACRO_RENAME.IsOpen == false &&
            POPUP_DEL_MACRO_PROFILE.IsOpen == false &&
            POPUP_LIGHT_RENAME.IsOpen == false &&
            POPUP_EXPLAIN.IsOpen == false &&
            POPUP_EXPLAIN_1.IsOpen == false &&
            POPUP_EXPLAIN_2.IsOpen == false &&
            POPUP_EXPLAIN_3.IsOpen == false &&
            POPUP_EXPLAIN_4.IsOpen == false &&
            POPUP_EXPLAIN_5.IsOpen == false &&
            POPUP_EXPLAIN_6.IsOpen == false &&
            POPUP_EXPLAIN_7.IsOpen == false &&
            POPUP_FIXED_DELAY.IsOpen == false)
            {
                DragMove();
            }
        }

        private void InitializeNotifyIcon()
        {
            // Polls every 500 ms until IsSysTrayReady succeeds, blocking the calling thread
            // meanwhile.
            while (!IsSysTrayReady())
            {
                System.Threading.Thread.Sleep(500);
            }

            notify = new NotifyIcon();
            // The control-center string serves as both tooltip and first menu item; FindResource
            // throws if a key is not found.
            string text = (string)System.Windows.Application.Current.FindResource("String87_controlcenter");
            string rc_close = (string)System.Windows.Application.Current.FindResource("String88_close");
            notify.Text = text;
            Stream iconStream = null;

            if (MainWindow.OEM_Model == 0)
            {
                iconStream = System.Windows.Application.GetResourceStream(new Uri("pack://application:,,,/GameSet;component/ic_ap.ico")).Stream;

            }
            else
            {
                iconStream = System.Windows.Application.GetResourceStream(new Uri("pack://application:,,,/GameSet;component/ic_ap.ico")).Stream;
            }

            notify.Icon = new Icon(iconStream);
            iconStream.Dispose();

            // Items are: show the window, a separator (a "-" caption), and close, which ends the
            // whole process with exit code 0.
            notify.ContextMenu = new ContextMenu(new MenuItem[] { 
                new MenuItem (text, (object s, EventArgs e) =>
                {
                    Show();
                }),
                new MenuItem ("-"),
                new MenuItem (rc_close, (object s, EventArgs e) =>
                {
                    Environment.Exit(0);
                })
            });

            notify.Visible = true;
            // The handler is attached to each new instance, so every rebuild gives the fresh icon
            // its own single subscription.
            notify.MouseClick += NotifyIcon_MouseClick;
        }

        /// <summary>
        /// Walks the taskbar window tree Shell_TrayWnd, TrayNotifyWnd, SysPager, ToolbarWindow32,
        /// returning false at the first handle that is zero and true only when the toolbar is
        /// found.
        /// </summary>
        private bool IsSysTrayReady()
        {
            IntPtr hWnd = Native.FindWindow("Shell_TrayWnd", null);

            if (hWnd.ToInt32() != 0)
                hWnd = Native.FindWindowEx(hWnd, 0, "TrayNotifyWnd", null);
            else
                return false;

            if (hWnd.ToInt32() != 0)
                hWnd = Native.FindWindowEx(hWnd, 0, "SysPager", null);
            else
                return false;

            if (hWnd.ToInt32() != 0)
                hWnd = Native.FindWindowEx(hWnd, 0, "ToolbarWindow32", null);
            else
                return false;

            if (hWnd.ToInt32() == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Hides the icon and releases its Icon before disposing it, then builds a new one, which
        /// waits for the tray again.
        /// </summary>
        private void Refresh_NotifyIcon()
        {
            notify.Visible = false;
            notify.Icon.Dispose();
            notify.Icon = null;
            notify.Dispose();
            notify = null;

            InitializeNotifyIcon();
        }

        private void NotifyIcon_MouseClick(object iSender, System.Windows.Forms.MouseEventArgs iEventArgs)
        {
            // Only left clicks act here; right clicks open the context menu.
            if (iEventArgs.Button == MouseButtons.Left)
            {
                Show();
                Refresh_NotifyIcon();
                // When m_bHotkeyLaunch is set, m_bFirstLaunch ends up true whatever it was before.
                if (m_bHotkeyLaunch)
                {
                    if (m_bFirstLaunch == false)
                        m_bFirstLaunch = true;
                }
                // The three info timers start only after the window is shown and the icon rebuilt.
                GPUSystemInfo_timer.Start();
                CPUSystemInfo_timer.Start();
                FanInfo_timer.Start();
            }
        }
    }
}
