/*
 * Runs the built RebootManager.exe under mono as a separate process and checks that, when the only
 * other users' processes belong to the given accounts, it exits on its own and prints nothing but
 * the reboot request. A second test calls the private static IsUserLoggedIn by reflection while a
 * process runs under the nobody account. StartSleeper starts such processes through runuser. Every
 * account and sleeper a test creates is removed in finally, and useradd, userdel and runuser need
 * root.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

namespace RebootManager.Tests {
    public class InitRebootManagerTests {
        [Theory]
        [InlineData]
        [InlineData("DWM-1", "UMFD-0")]
        public void StartWithNobodyLoggedInRebootsWithoutWindow(params string[] builtInAccounts) {
            var sleepers = new List<Tuple<Process, Process>>();
            try {
                foreach (var account in builtInAccounts) {
                    // -r makes a system account, -M skips the home directory, and --badname
                    // accepts names that break the usual naming pattern, such as these capitalised
                    // ones.
                    Process.Start("useradd", "-r -M --badname " + account).WaitForExit();
                    Process runuser;
                    sleepers.Add(Tuple.Create(StartSleeper(account, out runuser), runuser));
                }
                var start = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RebootManager.exe")) { UseShellExecute = false, RedirectStandardOutput = true };
                using (var program = Process.Start(start)) {
                    bool ended = program.WaitForExit(30000);
                    // Killed on timeout so a hung program does not outlive the test; the assert
                    // below still fails.
                    if (!ended)
                        program.Kill();
                    Assert.True(ended);
                    Assert.Equal("Win32Shutdown Flags=6 Reserved=0", program.StandardOutput.ReadToEnd().Trim());
                }
            } finally {
                foreach (var sleeper in sleepers) {
                    // Waiting for runuser, the parent, lets the account's processes end before
                    // userdel runs.
                    sleeper.Item1.Kill();
                    sleeper.Item2.WaitForExit();
                }
                foreach (var account in builtInAccounts)
                    Process.Start("userdel", account).WaitForExit();
            }
        }

        [Fact]
        public void ProcessOfAnOrdinaryAccountMeansSomebodyIsLoggedIn() {
            var isUserLoggedIn = typeof(FrmRebootManager).Assembly.GetType("RebootManager.InitRebootManager")
                .GetMethod("IsUserLoggedIn", BindingFlags.NonPublic | BindingFlags.Static);
            Process runuser;
            var sleeper = StartSleeper("nobody", out runuser);
            try {
                Assert.True((bool)isUserLoggedIn.Invoke(null, null));
            } finally {
                sleeper.Kill();
                runuser.WaitForExit();
            }
        }

        static Process StartSleeper(string account, out Process runuser) {
            // The shell prints its own PID and then execs sleep, so that PID becomes the account's
            // sleep process.
            runuser = Process.Start(new ProcessStartInfo("runuser", "-u " + account + " -- sh -c \"echo $$; exec sleep 60\"") { UseShellExecute = false, RedirectStandardOutput = true });
            return Process.GetProcessById(int.Parse(runuser.StandardOutput.ReadLine()));
        }
    }
}
