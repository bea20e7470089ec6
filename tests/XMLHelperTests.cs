/*
 * Checks XMLHelper against real files that it finds by bare name in the XML folder under the base
 * directory. It covers loading into a table, malformed text, and writing node values back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using Xunit;

namespace Common.Tests
{
    public class XMLHelperTests
    {
        private static string WriteXml(string xml)
        {
            // A fresh name per call keeps tests from sharing files; the name is returned without
            // .xml because XMLHelper takes bare names.
            string name = "T" + Guid.NewGuid().ToString("N");
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XML");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, name + ".xml"), xml);
            return name;
        }

        private static string ReadNode(string name, string xpath)
        {
            var doc = new XmlDocument();
            doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XML", name + ".xml"));
            return doc.SelectSingleNode(xpath).InnerText;
        }

        [Fact]
        public void ReadsAnXmlFileIntoATable()
        {
            string name = WriteXml("<Lines><Line><No>1</No><Name>A</Name></Line><Line><No>2</No><Name>B</Name></Line></Lines>");
            DataTable table = XMLHelper.GetXmlToDataTable(name);
            // The repeated child element names the table, and each occurrence becomes a row.
            Assert.Equal("Line", table.TableName);
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("B", table.Rows[1]["Name"]);
            Assert.Throws<FileNotFoundException>(() => XMLHelper.GetXmlToDataTable("Missing" + name));
        }

        [Fact]
        public void ConvertXmlToDataSetGivesNullForBadXml()
        {
            // Malformed XML gives null instead of throwing.
            Assert.Null(XMLHelper.ConvertXmlToDataSet("<a><b>"));
        }

        [Fact]
        public void SavesNodeValuesBack()
        {
            string name = WriteXml("<Config><Port>COM1</Port><Baud>9600</Baud></Config>");
            // A key with no matching node is skipped without error.
            XMLHelper.SaveXMLNodesValue(name, new Dictionary<string, string> { { "Port", "COM3" }, { "Baud", "19200" }, { "Absent", "x" } });
            Assert.Equal("COM3", ReadNode(name, "/Config/Port"));
            Assert.Equal("19200", ReadNode(name, "/Config/Baud"));

            string rows = WriteXml("<Settings><Row><Port>COM1</Port></Row><Port>top</Port></Settings>");
            XMLHelper.SaveXmlNodeValue(rows, "Port", "COM4");
            // Only the Port inside Row changes; the top-level Port keeps its value.
            Assert.Equal("COM4", ReadNode(rows, "/Settings/Row/Port"));
            Assert.Equal("top", ReadNode(rows, "/Settings/Port"));
            // A missing file throws rather than being created.
            Assert.Throws<FileNotFoundException>(() => XMLHelper.SaveXmlNodeValue("Missing" + name, "Port", "x"));
        }
    }
}
