// Stand-in for Windows' WMI (System.Management), which is not to be had off Windows.
// Win32_Process lists the processes from /proc; Win32_OperatingSystem's Win32Shutdown
// does not reboot the machine: it prints the request to standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management {
    public class ManagementBaseObject {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string propertyName] {
            get { return properties[propertyName]; }
            set { properties[propertyName] = value; }
        }
    }

    public class ManagementObject : ManagementBaseObject {
        protected readonly string className;
        private readonly string processId;

        internal ManagementObject(string className, string processId) {
            this.className = className;
            this.processId = processId;
        }

        public object InvokeMethod(string methodName, object[] args) {
            if (className != "Win32_Process" || methodName != "GetOwner")
                throw new NotSupportedException(className + "." + methodName);
            string uid;
            try {
                uid = File.ReadLines("/proc/" + processId + "/status").First(l => l.StartsWith("Uid:")).Split('\t')[1];
            } catch (IOException) {
                return 8u;
            }
            args[0] = uid == "0" ? "SYSTEM" : File.ReadLines("/etc/passwd").Select(l => l.Split(':')).FirstOrDefault(f => f[2] == uid)?[0] ?? uid;
            args[1] = Environment.MachineName;
            return 0u;
        }

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options) {
            if (className != "Win32_OperatingSystem" || methodName != "Win32Shutdown")
                throw new NotSupportedException(className + "." + methodName);
            Console.WriteLine("Win32Shutdown Flags={0} Reserved={1}", inParameters["Flags"], inParameters["Reserved"]);
            return null;
        }
    }

    public class ManagementClass : ManagementObject {
        public ManagementClass(string path) : base(path, null) {
        }

        public ManagementScope Scope { get; } = new ManagementScope();

        public void Get() {
            if (className != "Win32_Process" && className != "Win32_OperatingSystem")
                throw new NotSupportedException(className);
        }

        /// <summary>
        /// Ignores methodName and defines no parameters, so any property name can be set. In WMI
        /// the object holds only that method's in-parameters.
        /// </summary>
        public ManagementBaseObject GetMethodParameters(string methodName) {
            return new ManagementBaseObject();
        }

        public ManagementObject[] GetInstances() {
            Get();
            if (className == "Win32_OperatingSystem")
                return new[] { new ManagementObject(className, null) };
            return Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(n => n.All(char.IsDigit))
                .Select(n => new ManagementObject(className, n)).ToArray();
        }
    }

    public class ManagementScope {
        public ConnectionOptions Options { get; } = new ConnectionOptions();
    }

    public class ConnectionOptions {
        /// <summary>
        /// Has no effect in this stub. In WMI it enables privileges such as shutdown for calls over
        /// the connection.
        /// </summary>
        public bool EnablePrivileges { get; set; }
    }

    public class InvokeMethodOptions {
    }
}
