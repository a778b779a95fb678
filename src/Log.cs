using System;
using System.IO;

namespace Norremex
{
    public enum LogMsgType
    {
        Normal, Warning, Error, Incoming, Outgoing
    }

    /// <summary>
    /// Writes log lines to the console and, from InstanceInitiate until StopWriteFile, to a file
    /// under Log\ in the working folder as well.
    /// </summary>
    public static class Log
    {
        private static readonly object sync = new object();
        private static StreamWriter file;

        public static void ToConsole(LogMsgType type, string text)
        {
            ToConsole(type, text, true);
        }

        /// <summary>
        /// With newLine false, the next call continues the same line.
        /// </summary>
        public static void ToConsole(LogMsgType type, string text, bool newLine)
        {
            string line = DateTime.Now.ToString("HH:mm:ss.fff") + " [" + type + "] " + text;
            lock (sync)
            {
                if (newLine)
                    Console.WriteLine(line);
                else
                    Console.Write(line + " ");
                if (file != null)
                {
                    if (newLine)
                        file.WriteLine(line);
                    else
                        file.Write(line + " ");
                }
            }
        }

        /// <summary>
        /// Starts writing to a new file named after the current time; a file already open stays
        /// in use.
        /// </summary>
        public static void InstanceInitiate()
        {
            lock (sync)
            {
                if (file != null)
                    return;
                string folder = Path.Combine(Environment.CurrentDirectory, "Log");
                Directory.CreateDirectory(folder);
                file = new StreamWriter(Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log"), true);
                file.AutoFlush = true;
            }
        }

        public static void StopWriteFile()
        {
            lock (sync)
            {
                if (file == null)
                    return;
                file.Close();
                file = null;
            }
        }
    }
}
