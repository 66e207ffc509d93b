// Stand-in for the host application's privileged helper, a device reader: reads this machine's DMI ids.
using System.ComponentModel.Composition;
using System.IO;

namespace PELVOVANCareToolkit.HighPrivilegeCommonFunc
{
    public interface IHighPrivilegeCommonFunc
    {
        void GetModelName(ref string modelName);

        void GetSerialNumber(ref string serialNumber);

        void GetServiceTag(ref string stag);
    }

    [Export(typeof(IHighPrivilegeCommonFunc))]
    public class HighPrivilegeCommonFunc : IHighPrivilegeCommonFunc
    {
        public void GetModelName(ref string modelName)
        {
            modelName = ReadDmi("product_name");
        }

        public void GetSerialNumber(ref string serialNumber)
        {
            serialNumber = ReadDmi("product_serial");
        }

        public void GetServiceTag(ref string stag)
        {
            stag = ReadDmi("chassis_serial");
        }

        /// <summary>
        /// An empty string where the file is missing.
        /// </summary>
        private static string ReadDmi(string name)
        {
            string path = "/sys/class/dmi/id/" + name;
            return File.Exists(path) ? File.ReadAllText(path).Trim() : string.Empty;
        }
    }
}
