/*
 * Static entry points that open each dialog modally and turn its outcome into a bool. Each method
 * catches any exception from building or showing the window, logs it, and returns false.
 * ShowEndLessonConfirmCancel also sends the end-lesson JSON over the shared WebSocket instance,
 * but only when the user confirms.
 */
using eBag.Helper;
using eBag.Sockets;
using System;
using System.Windows;
using System.Windows.Threading;

namespace eBag.Dialog
{
    public static class DialogHelper
    {
        public static bool Show(string message)
        {
            try
            {
                DialogWindow d = new DialogWindow(message);
                bool? result = d.ShowDialog();
                // Value throws if ShowDialog gave null; that exception is caught below and also
                // yields false.
                return result.Value;
            }
            catch (Exception error)
            {
                AppEn.Log("open dialog error" + error.ToString());
                return false;
            }
        }
        /// <summary>
        /// Given a non-null message, the save dialog closes itself after two seconds.
        /// </summary>
        public static bool ShowSaveDialog(string message)
        {
            try
            {
                SaveDialog d = new SaveDialog(message);
                bool? result = d.ShowDialog();
                return result.Value;
            }
            catch (Exception error)
            {
                AppEn.Log("open dialog error" + error.ToString());
                return false;
            }
        }
        public static bool ShowEndLessonConfirmCancel(string message)
        {
            try
            {
                DialogConfirmCancel d = new DialogConfirmCancel(message);
                bool result = d.ShowDialog().Value;
                if (result)
                {
                    // Sent only after a confirm; if Send throws, the catch below returns false
                    // even though the user confirmed.
                    WebSocketInstance.GetInstance().Send(JsonHelper.MakeEndLessonJson());
                }
                return result;
            }
            catch (Exception error)
            {
                AppEn.Log("open dialog error" + error.ToString());
                return false;
            }
        }
        public static bool ShowConfirmDialog(string message)
        {
            try
            {
                DialogConfirmCancel d = new DialogConfirmCancel(message);
                bool? result = d.ShowDialog();
                return result.Value;
            }
            catch (Exception error)
            {
                AppEn.Log("open dialog error" + error.ToString());
                return false;
            }
        }
        /// <summary>
        /// Shows the start warning, whose only button sets true.
        /// </summary>
        public static bool ShowWarring()
        {
            try
            {
                StartWarring d = new StartWarring();
                bool? result = d.ShowDialog();
                return result.Value;
            }
            catch (Exception error)
            {
                AppEn.Log("open dialog error" + error.ToString());
                return false;
            }
        }


    }
}
