namespace DotNet.Utilities
{
    /// <summary>
    /// 配置信息的来源
    /// </summary>
    public enum ConfigurationCategory
    {
        /// <summary>
        /// 程序目录下的 XML 文件
        /// </summary>
        DBXML
    }
}
