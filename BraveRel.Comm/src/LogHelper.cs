/*
 * Appends timestamped text entries to log files under a LogFiles folder in the application base
 * directory, creating folders as needed. I/O errors inside each writer are swallowed, so logging
 * does not fail the caller. The Write overloads funnel into one routine that can put a separator
 * before each entry. The other writers build per-day file names from the current local date, and
 * each uses its own entry layout.
 */
using System;
using System.Text;
using System.IO;

namespace BraveRel.Comm
{
    /// <summary>
    /// 日志类
    /// </summary>
    public class LogHelper
    {
        public static void Write(string str)
        {
            // Every call without a path goes to a single file, LogFiles\log.log, which keeps
            // growing, with a separator before each entry.
            Write(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogFiles\\log.log"), str);
        }

        public static void WriteWx(string str)
        {
            // The file is named yyyy-MM-dd.txt from the local date, so entries roll into a new
            // file at midnight.
            string fileName = DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            Write(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogFiles\\wx\\" + fileName), str);
        }

        public static void WriteYilianyun(string str)
        {
            string fileName = DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            Write(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogFiles\\Yilianyun\\" + fileName), str);
        }

        public static void Write(string path, string str)
        {
            // Defaults to writing the separator.
            Write(path, str, true);
        }

        public static void Write(string path, string str, bool withSeparator)
        {
            try
            {
                // The parent folder is created first, because StreamWriter does not create missing
                // directories.
                if (!Directory.Exists(Path.GetDirectoryName(path)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                }

                // The true argument appends and creates the file if it is absent. Encoding.UTF8
                // writes a byte order mark at the start of a new file.
                using (StreamWriter sw = new StreamWriter(path, true, Encoding.UTF8))
                {
                    if (withSeparator)
                    {
                        // The separator is a blank line followed by 50 dashes.
                        sw.WriteLine();
                        sw.WriteLine(new string('-', 50));  //分割线
                    }
                    string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    // Entry layout is 【yyyy-MM-dd HH:mm:ss.fff】message, with the time down to
                    // milliseconds.
                    sw.WriteLine(string.Format("【{0}】{1}", time, str));  //当前日期
                    sw.Close();
                }
            }
            catch
            { }
        }

        public static void WriteWeiXinLog(string content)
        {
            // Entries go to LogFiles\WeiXin\yyyy-MM-dd.txt.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogFiles\\WeiXin");
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                var nowTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                //写log日志
                StreamWriter sw = File.AppendText(path + "/" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt");
                //写文本
                string log = nowTime + ": \r\n" + content + "\r\n\r\n";
                // The timestamp and a colon sit on their own line, then the content. WriteLine
                // adds a third line break after the two the string already ends with.
                sw.WriteLine(log);
                sw.Close();
            }
            catch (Exception ex)
            {

            }
        }
        public static void WriteLoginLog(string content, string title, string fileName = "")
        {
            // An empty fileName puts the files directly in LogFiles; any other value names a
            // subfolder.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogFiles\\" + fileName);
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                var nowTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                // The file name is title_yyyy-MM-dd.txt, giving one file per title per day.
                string filePath = path + "/" + title + "_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                if (!File.Exists(filePath))
                {
                    FileStream fStream = File.Create(filePath);
                    fStream.Close();
                    fStream.Dispose();
                }
                //写log日志
                StreamWriter sw = File.AppendText(filePath);
                //写文本
                string log = content + "_____" + nowTime + "\r\n";
                // Each entry is the content, five underscores and the timestamp on one line,
                // followed by a blank line, because WriteLine adds a break after the string's own
                // CRLF.
                sw.WriteLine(log);
                sw.Close();
            }
            catch (Exception ex)
            {

            }
        }
        public static void WriteSynDataLog(string content, string nameStr)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogFiles\\SynData");
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                var nowTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                // Same layout as WriteLoginLog, but in the fixed SynData folder, with nameStr as
                // the file prefix.
                string filePath = path + "/" + nameStr + "_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                if (!File.Exists(filePath))
                {
                    FileStream fStream = File.Create(filePath);
                    fStream.Close();
                    fStream.Dispose();
                }
                //写log日志
                StreamWriter sw = File.AppendText(filePath);
                //写文本
                string log = content + "_____" + nowTime + "\r\n";
                sw.WriteLine(log);
                sw.Close();
            }
            catch (Exception ex)
            {

            }
        }
    }
}
