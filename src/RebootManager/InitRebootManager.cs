/*
 * Entry point that picks between a countdown and an immediate reboot. If some process belongs to
 * an interactive account, the countdown form runs. Otherwise the machine reboots with no dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Management;

namespace RebootManager {
    static class InitRebootManager {
        [STAThread]
        static void Main() {
            if (IsUserLoggedIn()) {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FrmRebootManager());
            } else {
                Reboot rebootImplicit = new Reboot();
                rebootImplicit.RebootNow();
            }
        }

        /// <summary>
        /// Asks WMI for every process and calls GetOwner, which puts the account name in owner[0].
        /// Returns true at the first owner that is not one of the three listed accounts and does
        /// not begin with DWM- or UMFD-. Otherwise it returns false.
        /// </summary>
        static bool IsUserLoggedIn() {
            var usernames = new List<string>(new[] { "SYSTEM", "LOCAL SERVICE", "NETWORK SERVICE" });
            foreach (ManagementObject obj in new ManagementClass("Win32_Process").GetInstances()) {
                var owner = new string[2];
                obj.InvokeMethod("GetOwner", owner);
                if (owner[0] != null && !usernames.Contains(owner[0]) && !owner[0].StartsWith("DWM-") && !owner[0].StartsWith("UMFD-"))
                    return true;
            }
            return false;
        }
    }
}
