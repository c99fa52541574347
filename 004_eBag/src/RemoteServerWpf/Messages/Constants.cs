/*
 * Holds the short string and char tokens that name the input, control and screen-sync commands
 * exchanged with the pad client. Two helpers sit alongside them: one builds a mouse-move message
 * and the other parses a mouse-down position. The helpers use the same '/' separator as DELIMITER.
 */
using System;
using System.Windows;
using eBag.RemoteServerWpf.RemoteSocket;
using eBag.RemoteServerWpf.Util;

namespace eBag.RemoteServerWpf.Messages
{
    class Constants
    {
        //===============玩画板取相关常量========================
        public const string LEFTMOUSEDOWN = "a";   //鼠标左键按下
        public const string LEFTMOUSEUP = "b";     //鼠标左键抬起
        public const string RIGHTMOUSECLICK = "c";   //鼠标右键按下抬起
        public const string MOUSEMOVE = "d";         //鼠标移动
        public const string LEFTMOUSECANCEL = "g";   //鼠标左键取消

        //===============微信屏幕共享相关常量========================
        public const string DRAW_DOWN = "d";
        public const string DRAW_MOVE = "m";
        public const string DRAW_UP = "u";
        public const string DRAW_ACTION = "action";

        public const string DRAW_COLOR = "color";

        public const string LEFTUP = "e";        //鼠标在按下位置抬起
        public const string LEFTDOWN = "f";      //鼠标在按下位置按下
        public const string SCROLLUP = "h";      //滚轮向上滚
        public const string SCROLLDOWN = "i";    //滚轮向下滚
        public const string MOVEMOUSE = "p";     //移动鼠标
        public const string REQUESTIMAGE = "I";  //请求图片

        //===============Controler鼠标相关的常量===================
        public const string RIGHTCLICK = "j";   //鼠标右键点击

        /// <summary>
        /// Same separator that CreateMoveMouseMessage writes and ParseMouseDownMessage splits on,
        /// both as a literal.
        /// </summary>
        public const char DELIMITER = '/';
        public const string SOCKET_PING = "ping";
        /// <summary>
        /// Same text as the Pong bytes that SocketBase subclasses send in reply to a ping line.
        /// </summary>
        public const string SOCKET_PONG = "pong\r\n";

        //===============随机连接模式辅助工具，左侧键盘相关的常量===================
        public const char KEYBOARD = 'k';
        public const char KEYCODE = 'l';

        //===============随机连接模式辅助工具控制菜单常量==========================
        public const string CONTROL_COPY = "copy";
        public const string CONTROL_CUT = "cut";
        public const string CONTROL_PASTE = "paste";
        public const string CONTROL_UP = "up";
        public const string CONTROL_DOWN = "down";
        public const string CONTROL_LEFT = "left";
        public const string CONTROL_RIGHT = "right";
        public const string CONTROL_DESKTOP = "desktop";
        public const string CONTROL_ESC = "esc";
        public const string CONTROL_PPTPlay = "pptPlay";
        /// <summary>
        /// The pptOpen, fileOpen and dirOpen texts match what MainPort looks for with Contains in
        /// incoming lines.
        /// </summary>
        public const string CONTROL_PPTOpen = "pptOpen";
        public const string CONTROL_FileOpen = "fileOpen";
        public const string CONTROL_DirOpen = "dirOpen";

        //=============平板对大屏幕的控制指令====================
        public const string CONTROL_TOOLS = "tools";
        public const string CONTROL_ENDCLASS = "ending";
        public const string CONTROL_POINTER = "pointer";

        /// <summary>
        /// Codes in this block are strings compared as text; "209" is also the literal MainPort
        /// passes to AutoBot when it sees start_broadcast.
        /// </summary>
        public const string CONTROL_HUABI = "201";
        public const string CONTROL_BY = "202";
        public const string CONTROL_QD = "203";
        public const string CONTROL_JTFS = "204";
        public const string CONTROL_SJCQ = "205";
        public const string CONTROL_HDBB = "206";
        public const string CONTROL_CKQH = "207";
        public const string CONTROL_RYB = "208";
        public const string CONTROL_XSTP = "209";
        public const string CONTROL_HB = "210";
        public const string CONTROL_JGD = "211";
        public const string CONTROL_MB = "212";
        public const string CONTROL_JSQ = "213";
        public const string CONTROL_JB = "214";
        public const string CONTROL_TPQ = "215";
        public const string CONTROL_QHB = "216";

        public const string CONTROL_JSSK = "240";
        public const string CONTROL_XKSP = "241";
        public const string CONTROL_XKGJ = "242";
        #region 同步屏幕相关

        /// <summary>
        /// These texts match the literals MainPort tests with Contains, so a line that merely
        /// includes one of them triggers the action.
        /// </summary>
        public const string PAD_START_SYNC = "start_sync_screen";
        public const string PAD_STOP_SYNC = "stop_sync_screen";
        public const string START_BROADCAST= "start_broadcast";
        #endregion

        /// <summary>
        /// 生成移动鼠标的字符串
        /// 从画笔窗体移动过来的
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static string CreateMoveMouseMessage(double x, double y)
        {
            // Math.Round rounds halves to even, so 2.5 becomes 2. For (10.4, 20.6) the result is
            // "p10/21", with no separator between the prefix and x.
            var xx=Math.Round(x);
            var yy=Math.Round(y);
            return MOVEMOUSE + xx + "/" + yy;
        }






        /// <summary>
        /// 解析MouseDown的消息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static Point ParseMouseDownMessage(string message)
        {
            // Skips the first two characters and splits the rest on '/', so "ab40/-3" gives (40,
            // 0). Each coordinate is clamped to 0..100. double.Parse throws on non-numeric text,
            // and fewer than two parts throws an index error.
            var strs = message.Substring(2).Split('/');
            double x = double.Parse(strs[0]);
            x = x >= 0 ? x : 0;
            x = x <= 100 ? x : 100;
            double y = double.Parse(strs[1]);
            y = y >= 0 ? y : 0;
            y = y <= 100 ? y : 100;
            return new Point(x, y);
        }







    }
}
