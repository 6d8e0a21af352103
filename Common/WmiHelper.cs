using System;
using System.Management;

namespace Common
{
    public static class WmiHelper
    {
        /// <summary>
        /// Value of <paramref name="property"/> of the first Win32_<paramref name="wmiClass"/>
        /// instance; empty when there is none or WMI cannot be asked, with the reason logged.
        /// </summary>
        public static string RunQuery(string wmiClass, string property)
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher($"SELECT {property} FROM Win32_{wmiClass}"))
                {
                    foreach (ManagementBaseObject item in searcher.Get())
                    {
                        return item[property]?.ToString() ?? string.Empty;
                    }
                }
                Log.Write(Log.Type.WARNING, $"WMI: no Win32_{wmiClass} instance");
            }
            catch (Exception e)
            {
                Log.Write(Log.Type.WARNING, $"WMI: Win32_{wmiClass}.{property} cannot be read: {e.Message}");
            }
            return string.Empty;
        }
    }
}
