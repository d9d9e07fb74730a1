/*
 * Copies the database type and the connection string from the XML file in the application base
 * directory into BaseSystemInfo. This must run before any BaseDbHelper is built from the defaults.
 */
using System;
using System.IO;
using System.Xml;

namespace DotNet.Utilities
{
    /// <summary>
    /// 读取配置信息
    /// </summary>
    public class BaseConfiguration
    {
        /// <summary>
        /// 配置文件，在程序目录下（网站为网站根目录）
        /// </summary>
        public static string FileName = "Config.xml";

        public static void GetSetting()
        {
            if (BaseSystemInfo.ConfigurationFrom == ConfigurationCategory.DBXML)
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName));
                XmlElement root = xmlDocument.DocumentElement;
                // Enum.Parse is case-sensitive here and throws on a name not in DataBaseType. A
                // missing element makes root[...] null, which also throws.
                BaseSystemInfo.DataBaseType = (DataBaseType)Enum.Parse(typeof(DataBaseType), root["DataBaseType"].InnerText);
                BaseSystemInfo.DbConnection = root["DbConnection"].InnerText;
            }
        }
    }
}
