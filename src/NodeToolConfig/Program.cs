/*
 * Prepares the Log folder and runs log maintenance, then loads the parameter file into a fresh
 * parameter object and writes that object out as defaults when no file exists. It finally logs the
 * main settings, and any exception is logged instead of escaping.
 */
using System;
using System.IO;
using Helper;
using Logs;

namespace NodeToolConfig
{
    internal static class Program
    {
        internal static void Main()
        {
            LogFile.Setting("Log");
            LogFile.Maintenance();
            try
            {
                var param = new cls_Parameter();
                if (!cls_Helper.Import(cls_Parameter.PATH_PARAMETER, ref param))
                {
                    // An existing file that fails to import is kept as is, so a damaged or
                    // hand-edited file is never overwritten with defaults.
                    if (File.Exists(cls_Parameter.PATH_PARAMETER))
                    {
                        LogFile.Out("Parameter", cls_Parameter.PATH_PARAMETER + " cannot be read, left as it is");
                        return;
                    }
                    cls_Helper.Export(cls_Parameter.PATH_PARAMETER, param);
                }
                LogFile.Out("Parameter", param.Node_IP, param.Node_User, param.wlan_SSID, param.wlan_IP + "/" + param.wlan_CIDR, param.eth_IP + "/" + param.eth_CIDR);
            }
            catch (Exception ex)
            {
                LogFile.Out(ex);
            }
        }
    }
}
