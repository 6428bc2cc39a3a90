/*
 * Initialize must run first: until it sets the folders, Append skips every file write. WriteLog
 * writes the file line first, then queues the coloured append on the message window's thread with
 * BeginInvoke, so a caller never waits for the UI. File lines carry milliseconds, while window
 * lines carry whole seconds.
 */
using System;
using System.Drawing;
using System.IO;

namespace Client_New.AppClass
{
    /// <summary>
    /// Writes log lines to the docked message window and to a daily file under Log, and error
    /// lines to a daily file under ErrorLog. Socket threads call it too, so writes are locked and
    /// the message window is reached through its own thread.
    /// </summary>
    public static class LogWriter
    {
        public static Color MessageForeColor = Color.Black;
        private static readonly object LockLog = new object();
        private static string LogFolder;
        private static string ErrorFolder;

        public static void Initialize()
        {
            LogFolder = System.Windows.Forms.Application.StartupPath + "\\Log\\";
            ErrorFolder = System.Windows.Forms.Application.StartupPath + "\\ErrorLog\\";
            Directory.CreateDirectory(LogFolder);
            Directory.CreateDirectory(ErrorFolder);
        }

        public static void WriteLog(string message)
        {
            WriteLog(message, MessageForeColor);
        }

        public static void WriteLog(string message, Color color)
        {
            WriteLogOnly(message);
            // The window is read once into a local, so the queued call works on the window that
            // was checked, even if the global changes later.
            frmMessageWindow window = AppGlobal.FrmMessage;
            if (window == null || window.IsDisposed || !window.IsHandleCreated)
                return;
            // The time is taken when the message is logged, not when the UI thread runs the
            // append.
            string line = DateTime.Now.ToString("HH:mm:ss") + " : " + message + Environment.NewLine;
            window.BeginInvoke(new Action(() =>
            {
                // The window can be disposed between queueing the append and running it.
                if (window.IsDisposed)
                    return;
                // The caret is moved to the end so the colour applies only to the new text.
                window.rtbMessage.SelectionStart = window.rtbMessage.TextLength;
                window.rtbMessage.SelectionColor = color;
                window.rtbMessage.AppendText(line);
                window.rtbMessage.ScrollToCaret();
            }));
        }

        public static void WriteLogOnly(string message)
        {
            Append(LogFolder, "Log_", message);
        }

        public static void WriteErrorLog(string message)
        {
            Append(ErrorFolder, "Error_", message);
        }

        private static void Append(string folder, string prefix, string message)
        {
            // Before Initialize the folder is null and the message is dropped.
            if (folder == null)
                return;
            lock (LockLog)
            {
                // One lock serves both the log and the error files, and each file is named by the
                // day, for example Log_05-Mar-24.txt.
                File.AppendAllText(folder + prefix + DateTime.Now.ToString("dd-MMM-yy") + ".txt", DateTime.Now.ToString("HH:mm:ss.fff") + " >> " + message + Environment.NewLine);
            }
        }
    }
}
