using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

namespace RebootManager.Tests {
    public class InitRebootManagerTests {
        [Fact]
        public void StartWithNobodyLoggedInRebootsWithoutWindow() {
            var start = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RebootManager.exe")) { UseShellExecute = false, RedirectStandardOutput = true };
            using (var program = Process.Start(start)) {
                bool ended = program.WaitForExit(30000);
                if (!ended)
                    program.Kill();
                Assert.True(ended);
                Assert.Equal("Win32Shutdown Flags=6 Reserved=0", program.StandardOutput.ReadToEnd().Trim());
            }
        }

        [Fact]
        public void ProcessOfAnOrdinaryAccountMeansSomebodyIsLoggedIn() {
            var isUserLoggedIn = typeof(FrmRebootManager).Assembly.GetType("RebootManager.InitRebootManager")
                .GetMethod("IsUserLoggedIn", BindingFlags.NonPublic | BindingFlags.Static);
            var start = new ProcessStartInfo("runuser", "-u nobody -- sh -c \"echo $$; exec sleep 60\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (var runuser = Process.Start(start)) {
                var sleeper = Process.GetProcessById(int.Parse(runuser.StandardOutput.ReadLine()));
                try {
                    Assert.True((bool)isUserLoggedIn.Invoke(null, null));
                } finally {
                    sleeper.Kill();
                    runuser.WaitForExit();
                }
            }
        }
    }
}
