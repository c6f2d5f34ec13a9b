// Stand-in for WMI, which Linux doesn't have: Win32_ComputerSystemProduct is read from
// the SMBIOS files in /sys/class/dmi/id, or in the folder that DMI_ID_DIR names.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        public IEnumerable<ManagementObject> Get()
        {
            string dir = Environment.GetEnvironmentVariable("DMI_ID_DIR") ?? "/sys/class/dmi/id";
            // Only this exact query string is answered, and any other query or a missing folder
            // yields no objects, unlike WMI, which evaluates any WQL query.
            if (query != "SELECT * FROM Win32_ComputerSystemProduct" || !Directory.Exists(dir))
                yield break;

            ManagementObject product = new ManagementObject();
            product.properties["Version"] = File.ReadAllText(Path.Combine(dir, "product_version")).TrimEnd('\n');
            product.properties["IdentifyingNumber"] = File.ReadAllText(Path.Combine(dir, "product_serial")).TrimEnd('\n');
            yield return product;
        }
    }

    public class ManagementObject
    {
        internal Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }
    }
}
