/*
 * Appends timestamped, tagged messages to logs.txt and echoes them to the console, with one shared
 * lock so calls from several threads never interleave; clr resets the same file, and Sett exposes
 * one shared settings instance.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace AutoRecorder
{
    class Log
    {
        static object locker1 = new Object();
        public static string[] log_header = { "[FFMPEG] ", "[INFORM] ", "[ERRORS] ", "[TSLUMD] ", "[aSCHED] " };
        /// <summary>
        /// head indexes log_header, so values outside 0–4 throw before anything is written.
        /// </summary>
        public static void addSting(String str, int head)
        {
            if (str == null) return;
            lock (locker1)
            {
                // The status gets the bare message, set before the prefix is added.
                mainForm.status = str;
                str = '[' + DateTime.Now.ToString("dd.MM.yy_HH:mm:ss") + ']' + log_header[head] + str;
                // Opened in append mode and disposed every call, so each line reaches disk before
                // returning.
                var fsLog = new StreamWriter("logs.txt", true, System.Text.Encoding.UTF8);
                try
                {
                    fsLog.WriteLine(str);
                    Console.Write("\r");
                    Console.WriteLine(str);
                    fsLog.Flush();
                }
                catch { }
                if (fsLog != null) fsLog.Dispose();
            }
        }

        public static void clr()
        {
            lock (locker1)
            {
                // Append false truncates the file, leaving only the header line.
                var fsLog = new StreamWriter("logs.txt", false, System.Text.Encoding.UTF8);
                try
                {
                    fsLog.WriteLine("[LOGS]");
                    fsLog.Flush();
                }
                catch { }
                if (fsLog != null) fsLog.Dispose();
            }
        }
    }
    static public class Sett
    {
        public static settings getSettings = new settings();
    }
}
