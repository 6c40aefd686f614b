/*
 * Console and file logging through one shared static writer. CreateStream must run before any file
 * output, and ConsoleWriteLine prints only while IsLogging is set.
 */
using System;

namespace LibrarySYRETIA.Classes
{
    public static class WriteLog
    {

        public static bool IsLogging = false;

        static System.IO.StreamWriter stream;
        public static bool IsOpenFile { get { return stream != null; } }

        public static void CreateStream(string path)
        {
            if (path == "") throw new Exception("CreateStream переменная path == \"\"");
            // An existing file at path is overwritten.
            stream = new System.IO.StreamWriter(path);

        }

        public static void WriteText(string text)
        {
            if (stream == null) throw new Exception("WriteText Поток не создан");
            DateTime dt = DateTime.Now;
            // Line format: the DateTime text, a colon, three-digit milliseconds, then the message;
            // flushing each line keeps the file current.
            stream.WriteLine(dt + ":" + dt.Millisecond.ToString("000") + " | " + text);
            stream.Flush();
        }

        public static void ConsoleWriteLine(string text, bool writeFile=false)
        {
            if (IsLogging)
            {
                Console.WriteLine("===>" + text);
                if (writeFile && IsOpenFile) WriteText(text);
            }
        }

        public static void ConsoleWriteLineAlways(string text)
        {
            // Ignores IsLogging and writes to the file whenever one is open.
            Console.WriteLine("===>" + text);
            if (IsOpenFile) WriteText(text);
        }

    }
}
