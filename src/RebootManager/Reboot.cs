/*
 * Reboots the machine through WMI's Win32_OperatingSystem.Win32Shutdown, then exits the WinForms
 * application.
 */
using System;
using System.Management;
using System.Windows;
using System.Windows.Forms;

namespace RebootManager {
    public class Reboot {
        #region "Constructors"
        public Reboot() {
        }
        #endregion
        public void RebootNow() {
            ManagementClass managementClass = new ManagementClass("Win32_OperatingSystem");
            managementClass.Get();
            // Privileges are enabled on the scope so the shutdown method may be invoked.
            managementClass.Scope.Options.EnablePrivileges = true;
            ManagementBaseObject methodParams = managementClass.GetMethodParameters("Win32Shutdown");
            // Flags 6 is reboot (2) plus forced (4); the same parameters go to each instance.
            methodParams["Flags"] = "6";
            methodParams["Reserved"] = "0";
            foreach (ManagementObject manObj in managementClass.GetInstances()) {
                manObj.InvokeMethod("Win32Shutdown", methodParams, null);
            }

            Application.Exit();
        }
    }
}
