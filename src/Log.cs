/*
 * Writes timestamped text logs sorted by category. The public methods format an exception or a
 * list of messages into a block framed by dashed lines, and the private WriteLog overloads turn
 * the LogType into a folder under LogPath and pass the block to FilesOperation.SaveFile as UTF-8.
 * Files are grouped into a yyyyMM folder and named by day, optionally with a caller-given prefix.
 * Every method swallows its own exceptions, so a logging call never throws back to its caller,
 * including the conversion helpers in Function that log through GetIns().
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Common
{
    public class Log
    {
        #region ==== 实例 ====
        /// <summary>
        /// The shared instance, rooted at the application base directory.
        /// </summary>
        private static Log _instance = new Log();
        /// <summary>
        /// 获取日志实例
        /// </summary>
        /// <returns>日志实例</returns>
        public static Log GetIns()
        {
            // Every call returns the same object, so these callers all write under the base
            // directory.
            return Log._instance;
        }
        /// <summary>
        /// 获取日志实例
        /// </summary>
        /// <returns>日志实例</returns>
        public static Log GetIns(string strLogPath)
        {
            // Returns a new Log on every call instead of the shared one, with strLogPath used
            // exactly as given.
            return new Log(strLogPath);
        }
        #endregion

        #region ==== 构造 ====
        /// <summary>
        /// Delegates to Log(string) with the application base directory.
        /// </summary>
        public Log()
            : this(AppDomain.CurrentDomain.BaseDirectory)
        { }
        #endregion

        #region ==== 写入Log日志 ====
        private object lockHelper = new object();
        /// <summary>
        /// Paths are built by plain concatenation, so this must end with a directory separator. For
        /// example, "C:\Data" passed to the constructor would give "C:\DataLog\System\".
        /// </summary>
        private string LogPath = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="strLogPath">日志目录</param>
        public Log(string strLogPath)
        {
            LogPath = strLogPath;
        }
        /// <summary>
        /// 写入Log文件
        /// </summary>
        /// <param name="LogStr">信息</param>
        /// <param name="logType">类型</param>
        private void WriteLog(string LogStr, LogType logType)
        {
            try
            {
                String LogFile = LogPath;
                // System, Error and SqlError go under Log\, and all other categories under
                // Readme\; an unlisted value adds no category folder, so the month folder sits
                // directly under LogPath.
                switch (logType)
                {
                    case LogType.System:
                        LogFile = LogFile + "Log\\System\\";
                        break;
                    case LogType.Error:
                        LogFile = LogFile + "Log\\Error\\";
                        break;
                    case LogType.SqlError:
                        LogFile = LogFile + "Log\\SqlError\\";
                        break;
                    case LogType.PlcLog:
                        LogFile = LogFile + "Readme\\PLCLog\\";
                        break;
                    case LogType.PlcAlarm:
                        LogFile = LogFile + "Readme\\PlcAlarm\\";
                        break;
                    case LogType.Handshake:
                        LogFile = LogFile + "Readme\\Handshake\\";
                        break;
                    case LogType.ProcessLog:
                        LogFile = LogFile + "Readme\\ProcessLog\\";
                        break;
                    case LogType.PackingLog:
                        LogFile = LogFile + "Readme\\PackingLog\\";
                        break;
                    case LogType.MESLog:
                        LogFile = LogFile + "Readme\\MESLog\\";
                        break;
                    case LogType.WebServiceLog:
                        LogFile = LogFile + "Readme\\WebServiceLog\\";
                        break;
                    case LogType.DBCompareSynchronise:
                        LogFile = LogFile + "Readme\\DBCompareSynchronise\\";
                        break;
                    default:
                        break;
                }
                // The full path is <LogPath><category>\<yyyyMM>\<yyyy-MM-dd>.log, taken from the
                // local clock, so a new month or day starts a new folder or file.
                LogFile = LogFile + System.DateTime.Now.ToString("yyyyMM") + "\\";
                string LogFileName = System.DateTime.Now.ToString("yyyy-MM-dd") + ".log";
                FilesOperation fo = new FilesOperation();
                // The folder, file name, text and encoding name go to FilesOperation.SaveFile; an
                // exception from it or from any earlier step is dropped by the empty catch.
                fo.SaveFile(LogFile, LogFileName, LogStr, "UTF-8");
            }
            catch { }
        }
        /// <summary>
        /// 写入Log文件
        /// </summary>
        /// <param name="LogStr">信息</param>
        /// <param name="logType">类型</param>
        /// <param name="LogFileName">log文件名</param>
        private void WriteLog(string LogStr, LogType logType, string LogFileName)
        {
            try
            {
                String LogFile = LogPath;
                switch (logType)
                {
                    case LogType.System:
                        LogFile = LogFile + "Log\\System\\";
                        break;
                    case LogType.Error:
                        LogFile = LogFile + "Log\\Error\\";
                        break;
                    case LogType.SqlError:
                        LogFile = LogFile + "Log\\SqlError\\";
                        break;
                    case LogType.PlcLog:
                        LogFile = LogFile + "Readme\\PLCLog\\";
                        break;
                    case LogType.PlcAlarm:
                        LogFile = LogFile + "Readme\\PlcAlarm\\";
                        break;
                    case LogType.Handshake:
                        LogFile = LogFile + "Readme\\Handshake\\";
                        break;
                    case LogType.ProcessLog:
                        LogFile = LogFile + "Readme\\ProcessLog\\";
                        break;
                    case LogType.PackingLog:
                        LogFile = LogFile + "Readme\\PackingLog\\";
                        break;
                    case LogType.MESLog:
                        LogFile = LogFile + "Readme\\MESLog\\";
                        break;
                    case LogType.WebServiceLog:
                        LogFile = LogFile + "Readme\\WebServiceLog\\";
                        break;
                    case LogType.DBCompareSynchronise:
                        LogFile = LogFile + "Readme\\DBCompareSynchronise\\";
                        break;
                    default:
                        break;
                }
                LogFile = LogFile + System.DateTime.Now.ToString("yyyyMM") + "\\";
                // Uses the same folders as the other overload, but names the file
                // <LogFileName>_<yyyy-MM-dd>.log, so several named logs can share one month
                // folder.
                string LogFileName_New = LogFileName + "_" + System.DateTime.Now.ToString("yyyy-MM-dd") + ".log";
                FilesOperation fo = new FilesOperation();
                fo.SaveFile(LogFile, LogFileName_New, LogStr, "UTF-8");
            }
            catch { }
        }
        #endregion
        #region ==== 日志方式 ====
        /// <summary>
        /// 记录Err日志
        /// </summary>
        public void WriteErrorLog(Exception ex, LogType logType)
        {
            try
            {
                // The time is read once, so every line of the block shows the same stamp;
                // milliseconds are not zero-padded here, e.g. 7 ms shows as ":7".
                DateTime time = DateTime.Now;
                string timeper = "[" + time.ToString("yyyy-MM-dd HH:mm:ss:") + time.Millisecond.ToString() + "] ";
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("----------------------------------");
                // The innermost exception's message and stack come first, then the category name,
                // since an enum formats as its name, then the outer exception's message, source
                // and stack; an exception with no inner exception repeats the same data in both
                // parts. A null ex throws inside the try, and nothing is written.
                sb.AppendFormat("{0} Error Msg：{1}", timeper, ex.GetBaseException().Message);
                sb.AppendLine();
                sb.AppendFormat("{0} Stack：{1}", timeper, ex.GetBaseException().StackTrace);
                sb.AppendLine();
                sb.AppendFormat("{0} Ect：{1}", timeper, logType);
                sb.AppendLine();
                sb.AppendFormat("{0} {1}", timeper, ex.Message);
                sb.AppendLine();
                sb.AppendFormat("{0} {1}", timeper, ex.Source);
                sb.AppendLine();
                sb.AppendFormat("{0} {1}", timeper, ex.StackTrace);
                sb.AppendLine();
                sb.AppendLine("----------------------------------");
                this.WriteLog(sb.ToString(), logType);
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// TXT 循环读取记录Log
        /// </summary>
        /// <param name="arrMsg"></param>
        public void WriteReadmeLog(ArrayList arrMsg, LogType logType)
        {
            try
            {
                DateTime time = DateTime.Now;
                // Milliseconds are padded to three digits, e.g. 7 becomes "007", and this one
                // stamp prefixes every message line.
                string timeper = "[" + time.ToString("yyyy-MM-dd HH:mm:ss:") + time.Millisecond.ToString("000") + "] ";
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("----------------------------------");
                // A null collection throws at the loop and is swallowed, so nothing is written.
                foreach (object obj in arrMsg)
                {
                    // Each element is written through its ToString; a null element leaves only the
                    // stamp and a space on its line.
                    sb.AppendFormat("{0} {1}", timeper, obj);
                    sb.AppendLine();
                }
                sb.AppendLine("----------------------------------");
                this.WriteLog(sb.ToString(), logType);
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// TXT 循环读取记录Log
        /// </summary>
        /// <param name="ltMsg"></param>
        public void WriteReadmeLog(List<string> ltMsg, LogType logType)
        {
            try
            {
                DateTime time = DateTime.Now;
                string timeper = "[" + time.ToString("yyyy-MM-dd HH:mm:ss:") + time.Millisecond.ToString("000") + "] ";
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("----------------------------------");
                foreach (string obj in ltMsg)
                {
                    sb.AppendFormat("{0} {1}", timeper, obj);
                    sb.AppendLine();
                }
                sb.AppendLine("----------------------------------");
                this.WriteLog(sb.ToString(), logType);
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// TXT 循环读取记录Log
        /// </summary>
        /// <param name="arrMsg">信息</param>
        /// <param name="logType">类型</param>
        /// <param name="LogFileName">log文件名</param>
        public void WriteReadmeLog(ArrayList arrMsg, LogType logType, string LogFileName)
        {
            try
            {
                DateTime time = DateTime.Now;
                string timeper = "[" + time.ToString("yyyy-MM-dd HH:mm:ss:") + time.Millisecond.ToString("000") + "] ";
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("----------------------------------");
                foreach (object obj in arrMsg)
                {
                    sb.AppendFormat("{0} {1}", timeper, obj);
                    sb.AppendLine();
                }
                sb.AppendLine("----------------------------------");
                // Only this overload passes a file-name prefix, so its block goes to
                // <LogFileName>_<yyyy-MM-dd>.log instead of the plain daily file.
                this.WriteLog(sb.ToString(), logType, LogFileName);
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// WriteLog switches on these members to choose a folder, and WriteErrorLog prints the
        /// member name, so a new member needs a matching case in both WriteLog overloads or its
        /// files land in the month folder directly under LogPath.
        /// </summary>
        public enum LogType
        {
            System = 0,
            Error = 10,
            SqlError = 20,
            PlcLog = 30,
            PlcAlarm = 40,
            Handshake = 50,
            ProcessLog = 60,
            PackingLog = 70,
            MESLog = 80,
            WebServiceLog = 90,
            DBCompareSynchronise = 100
        }
        #endregion
    }
}
