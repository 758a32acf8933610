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

        static bool IsUserLoggedIn() {
            var usernames = new List<string>(new[] { "SYSTEM", "LOCAL SERVICE", "NETWORK SERVICE" });
            foreach (ManagementObject obj in new ManagementClass("Win32_Process").GetInstances()) {
                var proc = new string[2];
                obj.InvokeMethod("GetOwner", proc);
                if (proc[0] != null && !usernames.Contains(proc[0]) && !proc[0].StartsWith("DWM-") && !proc[0].StartsWith("UMFD-"))
                    return true;
            }
            return false;
        }
    }
}
