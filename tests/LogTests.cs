/*
 * Checks where Log puts its files and what it writes: error entries with inner and outer messages,
 * readme lines per category, and no output at all for null input. Each test points Log at a fresh
 * temporary root that is deleted afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Common.Tests
{
    public class LogTests : IDisposable
    {
        /// <summary>
        /// The trailing separator is needed because Log appends its folder names to the root
        /// exactly as given.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        private readonly string month = DateTime.Now.ToString("yyyyMM");
        private readonly string day = DateTime.Now.ToString("yyyy-MM-dd");

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        private string Read(params string[] parts)
        {
            return File.ReadAllText(Path.Combine(root, Path.Combine(parts)));
        }

        [Fact]
        public void ErrorLogAppendsBlocksToTheDailyFile()
        {
            Log log = Log.GetIns(root);
            log.WriteErrorLog(new InvalidOperationException("outer", new ArgumentException("inner")), Log.LogType.Error);
            log.WriteErrorLog(new Exception("second"), Log.LogType.Error);

            string text = Read("Log", "Error", month, day + ".log");
            // The headline carries the inner exception's message, while the outer message is
            // written as a timestamped line.
            Assert.Contains("Error Msg：inner", text);
            Assert.Contains("Ect：Error", text);
            Assert.Contains("]  outer", text);
            Assert.Contains("Error Msg：second", text);
            // Two entries give four separator lines, two per entry.
            Assert.Equal(4, text.Split(new[] { "----------------------------------" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void ReadmeLogsGoToTheirCategoryFolders()
        {
            Log log = Log.GetIns(root);
            log.WriteReadmeLog(new List<string> { "first", "second" }, Log.LogType.PlcLog);
            log.WriteReadmeLog(new ArrayList { 42, null }, Log.LogType.SqlError);
            log.WriteReadmeLog(new ArrayList { "named" }, Log.LogType.MESLog, "Line1");
            // 5 is not a named category, so its file lands in a month folder directly under the
            // root.
            log.WriteReadmeLog(new List<string> { "unlisted" }, (Log.LogType)5);

            string plc = Read("Readme", "PLCLog", month, day + ".log");
            // Each item is one line: a bracketed timestamp with milliseconds, two spaces, then the
            // text.
            Assert.Matches(@"\[\d{4}-\d\d-\d\d \d\d:\d\d:\d\d:\d{3}\]  first\r?\n", plc);
            Assert.Contains("]  second", plc);
            Assert.Contains("]  42", Read("Log", "SqlError", month, day + ".log"));
            // A name argument becomes a prefix of the daily file name.
            Assert.Contains("]  named", Read("Readme", "MESLog", month, "Line1_" + day + ".log"));
            Assert.Contains("]  unlisted", Read(month, day + ".log"));
        }

        [Fact]
        public void NullInputsWriteNothingAndDoNotThrow()
        {
            Log log = Log.GetIns(root);
            log.WriteErrorLog(null, Log.LogType.Error);
            log.WriteReadmeLog((List<string>)null, Log.LogType.System);
            log.WriteReadmeLog((ArrayList)null, Log.LogType.System, "x");
            // Not even the root folder is created.
            Assert.False(Directory.Exists(root));
        }
    }
}
