// Stand-in for WMI's System.Management, which Linux lacks. It answers only the query
// "SELECT UUID FROM Win32_ComputerSystemProduct", with the SMBIOS system UUID that the kernel
// shows in product_uuid of /sys/class/dmi/id, or of the folder that DMI_ID_DIR names.
using System.IO;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string query;

        public ManagementObjectSearcher(string query)
        {
            this.query = query;
        }

        public ManagementObject[] Get()
        {
            if (!string.Equals(query, "SELECT UUID FROM Win32_ComputerSystemProduct", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException(query);

            string dir = Environment.GetEnvironmentVariable("DMI_ID_DIR") ?? "/sys/class/dmi/id";
            return new[] { new ManagementObject(File.ReadAllText(Path.Combine(dir, "product_uuid"))) };
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        private readonly string uuid;

        internal ManagementObject(string uuid)
        {
            this.uuid = uuid;
        }

        public object this[string property]
        {
            // Unknown properties give null here; real WMI throws ManagementException instead.
            get { return property == "UUID" ? uuid : null; }
        }
    }
}
