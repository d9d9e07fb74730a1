/*
 * Loads configuration at startup and keeps two session counters in application state: AllUsers
 * counts every session started, and CurrentUsers counts live sessions.
 */
using System;
using System.Web;
using System.Web.SessionState;
using DotNet.Utilities;

namespace CodeBuilder.Web
{
    public class Global : System.Web.HttpApplication
    {
        private void Application_Start(object sender, EventArgs e)
        {
            // Both counters must exist before any session starts, because unboxing a missing value
            // to int throws.
            Application.Lock();
            Application["CurrentUsers"] = 0;
            Application["AllUsers"] = 0;
            Application.UnLock();
            BaseSystemInfo.ConfigurationFrom = DotNet.Utilities.ConfigurationCategory.DBXML;
            BaseConfiguration.GetSetting();
            BaseSystemInfo.CheckOnLine = false;
            BaseSystemInfo.EncryptPassword = true;
        }

        private void Application_End(object sender, EventArgs e)
        {
        }

        private void Application_Error(object sender, EventArgs e)
        {
        }

        private void Session_Start(object sender, EventArgs e)
        {
            // The lock keeps concurrent sessions from interleaving these read-modify-write steps.
            Application.Lock();
            Application["CurrentUsers"] = (int)Application["CurrentUsers"] + 1;
            Application["AllUsers"] = (int)Application["AllUsers"] + 1;
            Application.UnLock();
        }

        private void Session_End(object sender, EventArgs e)
        {
            Application.Lock();
            // For example, after three sessions start and one ends, CurrentUsers is 2 and AllUsers
            // is 3.
            Application["CurrentUsers"] = (int)Application["CurrentUsers"] - 1;
            Application.UnLock();
        }
    }
}
