using CodeBuilder.Business;
using DotNet.Utilities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CodeBuilder.Tests
{
    /// <summary>
    /// Reads the shipped settings as Global.Application_Start does, and starts from empty tables.
    /// </summary>
    public abstract class DatabaseTest
    {
        protected DatabaseTest()
        {
            BaseSystemInfo.ConfigurationFrom = ConfigurationCategory.DBXML;
            BaseConfiguration.GetSetting();
            new UserByGUIDManager().Delete();
            new UserByIntManager().Delete();
        }
    }
}
