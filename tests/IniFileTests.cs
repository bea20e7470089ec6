/*
 * Checks IniFile against a real file, comparing both the values read back and the exact file
 * lines. Each test gets its own temporary path, which is deleted afterwards.
 */
using System;
using System.IO;
using Xunit;

namespace Common.Tests
{
    public class IniFileTests : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");

        public void Dispose()
        {
            File.Delete(path);
        }

        [Fact]
        public void WritesAndReadsValuesBySection()
        {
            var ini = new IniFile(path);
            ini.IniWriteValue("Port", "Name", "COM1");
            ini.IniWriteValue("Printer", "Name", "TSC");
            ini.IniWriteValue("Port", "Baud", "9600");
            // Writing an existing key again replaces its value in place instead of adding a line.
            ini.IniWriteValue("Port", "Name", "COM3");

            Assert.Equal("COM3", ini.IniReadValue("Port", "Name"));
            // Section and key lookups ignore case.
            Assert.Equal("9600", ini.IniReadValue("port", "BAUD"));
            Assert.Equal("TSC", ini.IniReadValue("Printer", "Name"));
            Assert.Equal("", ini.IniReadValue("Port", "Missing"));
            Assert.Equal("", ini.IniReadValue("Missing", "Name"));
            // New sections are appended in first-write order, and new keys go to the end of their
            // section.
            Assert.Equal(new[] { "[Port]", "Name=COM3", "Baud=9600", "[Printer]", "Name=TSC" }, File.ReadAllLines(path));
        }

        [Fact]
        public void ReadsAHandWrittenFileAndCutsLongValues()
        {
            File.WriteAllText(path, "; settings\r\n[Main]\r\n  Key = spaced value \r\n\r\n[Other]\r\nLong=" + new string('x', 300) + "\r\n");
            var ini = new IniFile(path);
            Assert.Equal("spaced value", ini.IniReadValue("MAIN", "key"));
            // Longer values are cut to 254 characters on read.
            Assert.Equal(254, ini.IniReadValue("Other", "Long").Length);

            ini.IniWriteValue("Main", "Added", "1");
            Assert.Equal("1", ini.IniReadValue("Main", "Added"));
            Assert.Equal("[Main]", File.ReadAllLines(path)[1]);
            // The added key goes straight after the last key of [Main], ahead of the blank line.
            Assert.Equal("Added=1", File.ReadAllLines(path)[3]);
            Assert.Equal("", new IniFile(path + ".missing").IniReadValue("Main", "Key"));
        }
    }
}
