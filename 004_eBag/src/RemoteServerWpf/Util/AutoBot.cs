using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using eBag.Forms;
using eBag.Helper;
using eBag.RemoteServerWpf.Messages;

namespace eBag.RemoteServerWpf.Util
{
    /// <summary>
    /// 平板遥控：把 PublisherTouchSocket 收到的指令变成本机的鼠标、键盘输入，
    /// 工具栏指令（tools、pointer、201–216、240–242）交给 MainWindow.AutoControl 在界面线程执行
    /// </summary>
    class AutoBot
    {
        private const int MOUSEEVENTF_LEFTDOWN = 0x0002;
        private const int MOUSEEVENTF_LEFTUP = 0x0004;
        private const int MOUSEEVENTF_RIGHTDOWN = 0x0008;
        private const int MOUSEEVENTF_RIGHTUP = 0x0010;
        private const int MOUSEEVENTF_WHEEL = 0x0800;
        private const int WHEEL_DELTA = 120;
        private const int KEYEVENTF_KEYUP = 0x0002;

        [DllImport("user32.dll")]
        private static extern bool SetCursorPos(int x, int y);

        [DllImport("user32.dll")]
        private static extern void mouse_event(int dwFlags, int dx, int dy, int dwData, int dwExtraInfo);

        private static readonly object lockHelper = new object();
        private static volatile AutoBot _instance;

        private AutoBot()
        {
        }

        public static AutoBot getInstance()
        {
            if (_instance == null)
            {
                lock (lockHelper)
                {
                    if (_instance == null)
                    {
                        _instance = new AutoBot();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// 处理一条平板指令。鼠标指令为 "字母/x/y"，x、y 为屏幕宽高的百分比；
        /// k/文字 输入文字，l/键码 按一次该虚拟键
        /// </summary>
        public void HandleMessage(string message)
        {
            try
            {
                if (IsToolbarCommand(message))
                {
                    var mainWindow = MainWindow.GetInstance();
                    mainWindow?._syncContext.Post(mainWindow.AutoControl, message);
                    return;
                }

                var values = message.Split(Constants.DELIMITER);
                switch (values[0])
                {
                    case Constants.LEFTMOUSEDOWN:
                        MoveTo(message);
                        mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
                        break;
                    case Constants.LEFTMOUSEUP:
                        MoveTo(message);
                        mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
                        break;
                    case Constants.RIGHTMOUSECLICK:
                    case Constants.RIGHTCLICK:
                        MoveTo(message);
                        mouse_event(MOUSEEVENTF_RIGHTDOWN | MOUSEEVENTF_RIGHTUP, 0, 0, 0, 0);
                        break;
                    case Constants.MOUSEMOVE:
                    case Constants.MOVEMOUSE:
                        MoveTo(message);
                        break;
                    case Constants.LEFTMOUSECANCEL:
                    case Constants.LEFTUP:
                        mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
                        break;
                    case Constants.LEFTDOWN:
                        mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
                        break;
                    case Constants.SCROLLUP:
                        mouse_event(MOUSEEVENTF_WHEEL, 0, 0, WHEEL_DELTA, 0);
                        break;
                    case Constants.SCROLLDOWN:
                        mouse_event(MOUSEEVENTF_WHEEL, 0, 0, -WHEEL_DELTA, 0);
                        break;
                    case "k": // Constants.KEYBOARD
                        // SendKeys 的特殊字符用 {} 括起来，按原样输入
                        SendKeys.SendWait(Regex.Replace(message.Substring(2), @"[+^%~(){}\[\]]", "{$0}"));
                        break;
                    case "l": // Constants.KEYCODE
                        PressKeys((Keys)int.Parse(values[1]));
                        break;
                    case Constants.CONTROL_COPY:
                        PressKeys(Keys.ControlKey, Keys.C);
                        break;
                    case Constants.CONTROL_CUT:
                        PressKeys(Keys.ControlKey, Keys.X);
                        break;
                    case Constants.CONTROL_PASTE:
                        PressKeys(Keys.ControlKey, Keys.V);
                        break;
                    case Constants.CONTROL_UP:
                        PressKeys(Keys.Up);
                        break;
                    case Constants.CONTROL_DOWN:
                        PressKeys(Keys.Down);
                        break;
                    case Constants.CONTROL_LEFT:
                        PressKeys(Keys.Left);
                        break;
                    case Constants.CONTROL_RIGHT:
                        PressKeys(Keys.Right);
                        break;
                    case Constants.CONTROL_DESKTOP:
                        PressKeys(Keys.LWin, Keys.D);
                        break;
                    case Constants.CONTROL_ESC:
                        PressKeys(Keys.Escape);
                        break;
                    case Constants.CONTROL_PPTPlay:
                        PressKeys(Keys.F5);
                        break;
                }
            }
            catch (Exception e)
            {
                AppEn.Log(e);
            }
        }

        /// <summary>
        /// MainWindow.AutoControl 的指令：tools、pointer、201–216、240–242
        /// </summary>
        private static bool IsToolbarCommand(string message)
        {
            int code;
            if (message == Constants.CONTROL_TOOLS || message == Constants.CONTROL_POINTER)
            {
                return true;
            }
            return int.TryParse(message, out code)
                   && ((code >= 201 && code <= 216) || (code >= 240 && code <= 242));
        }

        /// <summary>
        /// 鼠标移到指令中的位置（主屏幕宽高的百分比）
        /// </summary>
        private static void MoveTo(string message)
        {
            var point = Constants.ParseMouseDownMessage(message);
            var bounds = Screen.PrimaryScreen.Bounds;
            SetCursorPos(bounds.Left + (int)(bounds.Width * point.X / 100),
                bounds.Top + (int)(bounds.Height * point.Y / 100));
        }

        /// <summary>
        /// 依次按下各键，再反序抬起（组合键）
        /// </summary>
        private static void PressKeys(params Keys[] keys)
        {
            foreach (var key in keys)
            {
                Win32Api.KeybdEvent(key, 0, 0, 0);
            }
            for (int i = keys.Length - 1; i >= 0; i--)
            {
                Win32Api.KeybdEvent(keys[i], 0, KEYEVENTF_KEYUP, 0);
            }
        }
    }
}
