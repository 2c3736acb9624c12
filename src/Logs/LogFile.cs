/*
 * Writes timestamped log lines through Trace, whose Default listener is pointed at a per-day file
 * named Log_ plus the date under a chosen folder. Setting must run first, because Out and
 * Maintenance rely on the folder and name it stores. Maintenance deletes files in that folder that
 * match the same name pattern and are older than 30 days. It then re-points the listener to the
 * current day's file name, so calling it after midnight moves logging to a new file.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Logs
{
    public static class LogFile
    {
        private static string _path;
        private static string _fileName;

        public static void Setting(string path)
        {
            _path         = path;
            _fileName     = "Log_";
            DirectoryInfo di = new DirectoryInfo(path);
            if (!di.Exists)
            {
                di.Create();
            }
            ((DefaultTraceListener)Trace.Listeners["Default"]).LogFileName = Path.Combine(path, _fileName + DateTime.Now.ToString("yyyyMMdd") + ".txt");
        }

        public static void Out(params string[] log)
        {
            try
            {
                // The timestamp ends with a comma and the fields are joined with commas, so
                // Out("start","ok") writes "<timestamp>,start,ok". With no arguments, only the
                // timestamp and its trailing comma are written.
                string outMessage = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff,");
                for (int i = 0;i < log.Length;i++)
                {
                    outMessage += log[i];
                    if (i < log.Length - 1)
                    {
                        outMessage += ",";
                    }
                }

                Trace.WriteLine(outMessage);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        public static void Out(Exception ex)
        {
            try
            {
                // Blank lines before and after set the exception block apart from the one-line
                // entries around it.
                Trace.WriteLine(Environment.NewLine + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff,") + " Exception!!" + Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }



        public static void Maintenance()
        {
            try
            {
                // If Setting has not run, _path is null and this throws; the catch below traces
                // the error.
                var d = new DirectoryInfo(_path);
                var files = d.GetFiles(_fileName + "*.txt");
                foreach (var file in files)
                {
                    // Age is measured by last write time, so a file appended to within the last 30
                    // days is kept.
                    if (file.LastWriteTime < DateTime.Now.AddDays(-30))
                    {
                        file.Delete();
                    }
                }
                ((DefaultTraceListener)Trace.Listeners["Default"]).LogFileName = Path.Combine(_path, _fileName + DateTime.Now.ToString("yyyyMMdd") + ".txt");

            }
            catch (Exception ex)
            {
                // Unlike Out, failures here go to Trace and so into the log file itself.
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }
        }
    }
}
