/*
 * Builds an identifying line for logs: the entry assembly's file name, the software version
 * constant and the current local time.
 */
using System.Reflection;

namespace ToolControlSystem
{
    public static class LogExtensions
    {
        public static string CommonIdInfoString
        {
            get 
            {
                var callingAssemblyName = System.IO.Path.GetFileName(Assembly.GetEntryAssembly().Location);
                return $"{callingAssemblyName}, Version {ToolControlConsts.SoftwareVersion}, Local Time = {System.DateTime.Now}";
            }
        }
    }
}
