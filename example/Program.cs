using System;
using ToolControlOperations;
using ToolControlSystem;

namespace Example
{
    /// <summary>
    /// Prints this machine's installation ID, then for each serial number on the command line
    /// whether it is valid and which device model it names.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Console.WriteLine("Installation ID: " + LicensingHelper.GetInstallationId(false));
            foreach (string serialNumber in args)
            {
                if (SerialNumberValidator.IsValidSerialNumber(serialNumber))
                {
                    DeviceInfo info = SerialNumberValidator.GetDeviceInfoFromSerialNumber(serialNumber);
                    Console.WriteLine($"{serialNumber}: valid, {info.DefaultPartNumber} ({info.DefaultDescription})");
                }
                else
                {
                    Console.WriteLine($"{serialNumber}: invalid");
                }
            }
        }
    }
}
