/*
 * Tests the start routine, the XML parameter helper and the log writer inside a fresh temporary
 * folder that each test makes current, so relative paths such as the parameter file and the Log
 * folder land there. Each test reads today's log file to check what was written.
 */
using System;
using System.IO;
using Helper;
using Logs;
using NodeToolConfig;
using Xunit;

// LogFile, Trace and the current folder are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NodeToolConfig.Tests
{
    public class NodeToolConfigTests : IDisposable
    {
        private readonly string _folder = Directory.CreateTempSubdirectory().FullName;
        private readonly string _previous = Directory.GetCurrentDirectory();

        public NodeToolConfigTests()
        {
            Directory.SetCurrentDirectory(_folder);
        }

        /// <summary>
        /// The previous folder is restored first, because deleting a folder that is still current
        /// can fail.
        /// </summary>
        public void Dispose()
        {
            Directory.SetCurrentDirectory(_previous);
            Directory.Delete(_folder, true);
        }

        private static string TodaysLog()
        {
            return File.ReadAllText(Path.Combine("Log", "Log_" + DateTime.Now.ToString("yyyyMMdd") + ".txt"));
        }

        [Fact]
        public void Start_WritesDefaults_ThenLogsEditedValues()
        {
            Program.Main();
            // wlan_CIDR is cleared first, so the check for 24 proves the value came from the
            // written file.
            var param = new cls_Parameter { wlan_CIDR = 0 };
            Assert.True(cls_Helper.Import(cls_Parameter.PATH_PARAMETER, ref param));
            Assert.Equal(24, param.wlan_CIDR);

            param.Node_IP = "192.0.2.10";
            param.Node_Pass = "secret";
            param.wlan_SSID = "office";
            param.eth_CIDR = 16;
            cls_Helper.Export(cls_Parameter.PATH_PARAMETER, param);
            Program.Main();

            var log = TodaysLog();
            // Items are comma-joined as Node_IP, Node_User (empty), wlan_SSID, wlan_IP/CIDR and
            // eth_IP/CIDR. Empty IPs leave only a slash and the prefix, and the password is never
            // logged.
            Assert.Contains("192.0.2.10,,office,/24,/16", log);
            Assert.DoesNotContain("secret", log);
        }

        [Fact]
        public void Start_LeavesUnreadableParameterFile()
        {
            File.WriteAllText(cls_Parameter.PATH_PARAMETER, "not xml");
            Program.Main();
            Assert.Equal("not xml", File.ReadAllText(cls_Parameter.PATH_PARAMETER));
            Assert.Contains("cannot be read", TodaysLog());
        }

        [Fact]
        public void Start_LogsExceptionWhenParameterFileCannotBeWritten()
        {
            // A directory at the parameter path makes the import fail while File.Exists is false,
            // so Main tries to export, and that write throws into the catch.
            Directory.CreateDirectory(cls_Parameter.PATH_PARAMETER);
            Program.Main();
            Assert.Contains("Exception!!", TodaysLog());
        }

        [Fact]
        public void Helper_ExportImport_RoundTripsAndRejectsBadFiles()
        {
            var param = new cls_Parameter { Node_User = "admin", eth_CIDR = 8 };
            Assert.True(cls_Helper.Export("p.xml", param));
            var read = new cls_Parameter();
            Assert.True(cls_Helper.Import("p.xml", ref read));
            Assert.Equal("admin", read.Node_User);
            Assert.Equal(8, read.eth_CIDR);

            // A failed import leaves the passed object unchanged, as the final assertion checks.
            Assert.False(cls_Helper.Import("missing.xml", ref read));
            File.WriteAllText("bad.xml", "<cls_Parameter><Node_IP>");
            Assert.False(cls_Helper.Import("bad.xml", ref read));
            Assert.Equal("admin", read.Node_User);
        }

        [Fact]
        public void LogFile_Out_WritesTimeStampItemsAndExceptions()
        {
            LogFile.Setting("Log");
            LogFile.Out("a", "b", "c");
            LogFile.Out(new InvalidOperationException("broken"));
            var log = TodaysLog();
            // The first line holds a millisecond timestamp and then the items. \r? allows for a
            // carriage return left by splitting on \n.
            Assert.Matches(@"^\d{4}/\d{2}/\d{2} \d{2}:\d{2}:\d{2}\.\d{3},a,b,c\r?$", log.Split('\n')[0]);
            Assert.Contains("Exception!!", log);
            Assert.Contains("broken", log);
        }

        [Fact]
        public void LogFile_Maintenance_DeletesOnlyLogsOlderThan30Days()
        {
            LogFile.Setting("Log");
            var old = Path.Combine("Log", "Log_20000101.txt");
            var recent = Path.Combine("Log", "Log_20000102.txt");
            File.WriteAllText(old, "");
            File.WriteAllText(recent, "");
            // Age comes from the write time, not from the date in the name, so only the 31-day-old
            // file is removed.
            File.SetLastWriteTime(old, DateTime.Now.AddDays(-31));
            File.SetLastWriteTime(recent, DateTime.Now.AddDays(-29));
            LogFile.Maintenance();
            Assert.False(File.Exists(old));
            Assert.True(File.Exists(recent));
        }
    }
}
