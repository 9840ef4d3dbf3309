/*
 * Appends timestamped lines to per-day log files in an SILog folder under Function.CurrentPath,
 * written in GB2312 encoding. Each call builds the folder and file paths from the current clock,
 * creates any missing folders, then appends one line that starts with a newline. Error entries go
 * to both the debug log and a separate error log, and the empty catch swallows any failure, so a
 * call to Log never throws.
 */
using System;
using System.IO;
using Neusoft.FrameWork.WinForms.Classes;
using System.Text;

namespace SyleLor.Loger
{
    class Loger
    {
        /// <summary>
        /// isErr defaults to false, so a plain call writes only to DebugLog.log.
        /// </summary>
        public static void Log(string content, bool isErr = false)
        {
            try
            {
                if (!Directory.Exists(Function.CurrentPath + @"\SILog"))
                {
                    // On first use, both the root SILog folder and today's subfolder are created.
                    Directory.CreateDirectory(Function.CurrentPath + @"\SILog");
                    Directory.CreateDirectory(Function.CurrentPath + @"\SILog\" + DateTime.Now.ToString("yyyy-MM-dd"));
                }
                else
                {
                    if (!Directory.Exists(Function.CurrentPath + @"\SILog" + DateTime.Now.ToString("yyyy-MM-dd")))
                        Directory.CreateDirectory(Function.CurrentPath + @"\SILog\" + DateTime.Now.ToString("yyyy-MM-dd"));
                }

                if (!isErr)
                {
                    File.AppendAllText(Function.CurrentPath + @"\SILog\" + DateTime.Now.ToString("yyyy-MM-dd") + @"\DebugLog.log",
                    Environment.NewLine + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "==>DEBUG:" + content, Encoding.GetEncoding("GB2312"));
                }
                else
                {
                    // Error text is also written to the debug log, so DebugLog.log keeps debug and
                    // error entries together in call order.
                    File.AppendAllText(Function.CurrentPath + @"\SILog\" + DateTime.Now.ToString("yyyy-MM-dd") + @"\DebugLog.log",
                                        Environment.NewLine + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "==>DEBUG:" + content, Encoding.GetEncoding("GB2312"));


                    File.AppendAllText(Function.CurrentPath + @"\SILog\" + DateTime.Now.ToString("yyyy-MM-dd") + @"\ErrLog.log",
                                        Environment.NewLine + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "==>Err:" + content, Encoding.GetEncoding("GB2312"));
                }
            }
            catch
            {
            }
        }
    }
}
