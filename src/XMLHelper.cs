/*
 * Reads and updates small XML files kept in an XML folder under the application base directory.
 * GetXmlToDataTable loads a named file, passes its markup to ConvertXmlToDataSet and returns the
 * first table; the converter logs failures and returns null. SaveXMLNodesValue and
 * SaveXmlNodeValue load the same kind of file, set the text of nodes picked by XPath, and write it
 * back. External resolution is switched off on every document and reader.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// xml文档操作类
    /// </summary>
    public class XMLHelper
    {
        /// <summary>
        /// 从XML文档中得到DataTable 
        /// </summary>
        public static DataTable GetXmlToDataTable(string xmlName)
        {
            // Trimming the trailing backslash avoids a doubled separator, e.g. base C:\App\ with
            // name Setting gives C:\App\XML\Setting.xml.
            string path = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\');
            path += string.Format("\\XML\\{0}.xml", xmlName);
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            // A failed conversion yields null here, but a DataSet with no tables makes Tables[0]
            // throw.
            return ConvertXmlToDataSet(doc.InnerXml)?.Tables[0];
        }

        /// <summary>
        /// 将XML形式的字符串转化为DataSet
        /// </summary>
        public static DataSet ConvertXmlToDataSet(string xmlData)
        {
            StringReader stream = null;
            XmlTextReader reader = null;
            try
            {
                DataSet xmlDS = new DataSet();
                stream = new StringReader(xmlData);
                //从stream装载到XmlTextReader        
                reader = new XmlTextReader(stream);
                // The resolver is cleared on the reader as well, so DTD or entity references are
                // not fetched while reading.
                reader.XmlResolver = null;
                // ReadXml infers the schema from the data, turning repeated child elements into
                // table rows.
                xmlDS.ReadXml(reader);
                return xmlDS;
            }
            catch (Exception ex)
            {
                // Errors go to the log and come back as null, so callers must handle a null
                // DataSet.
                Log.GetIns().WriteErrorLog(ex, Log.LogType.System);
                return null;
            }
            finally
            {
                if (reader != null) reader.Close();
            }
        }

        /// <summary>
        /// 存储XML节点的值
        /// </summary>
        /// <param name="xmlName">XML文件名</param>
        /// <param name="dicXmlNodesValue">节点名称及节点的值</param>
        public static void SaveXMLNodesValue(string xmlName, Dictionary<string, string> dicXmlNodesValue)
        {
            try
            {
                string path = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\');
                path += string.Format("\\XML\\{0}.xml", xmlName);
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(path);
                XmlNode xn = doc.DocumentElement;
                string xmlNode = string.Empty;
                string nodeValue = string.Empty;
                XmlNode node;
                foreach (KeyValuePair<string, string> kv in dicXmlNodesValue)
                {
                    xmlNode = kv.Key;
                    nodeValue = kv.Value;
                    // Each key is an XPath evaluated from the root element, e.g. key Port selects
                    // a Port child of the root; keys matching nothing are skipped.
                    node = xn.SelectSingleNode(xmlNode);
                    if (node != null)
                    {
                        node.InnerText = nodeValue;
                        // The file is rewritten after every matched node, so three matches mean
                        // three saves, and an exception partway leaves earlier changes on disk.
                        doc.Save(path);
                    }
                }
            }
            catch
            {
                // Rethrows unchanged, so load, XPath and save errors reach the caller, unlike the
                // converter which logs and returns null.
                throw;
            }
        }

        public static void SaveXmlNodeValue(string xmlName, string xmlNode, string nodeValue)
        {
            try
            {
                string path = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\');
                path += string.Format("\\XML\\{0}.xml", xmlName);


                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(path);
                XmlNode xn = doc.DocumentElement;

                // Unlike the batch method, the XPath is evaluated under the root's first child,
                // one level deeper; a root with no children makes FirstChild null and this line
                // throws.
                XmlNode node = xn.FirstChild.SelectSingleNode(xmlNode);

                if (node != null)
                {
                    node.InnerText = nodeValue;
                    doc.Save(path);
                }
            }
            catch
            {
                throw;
            }

        }
    }
}
