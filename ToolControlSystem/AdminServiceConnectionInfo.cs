/*
 * Describes one service endpoint by name, computer, port and HTTPS flag, with a validity check and
 * a one-line log form.
 */
using System;

namespace ToolControlSystem
{
    [Serializable]
    public class AdminServiceConnectionInfo
    {
        public string CommonName { get; set; }

        public string ComputerName { get; set; }

        public int Port { get; set; }

        public bool UseHttps { get; set; }

        /// <summary>
        /// Valid only when ComputerName is non-empty and forms a well-formed relative or absolute
        /// URI, and Port is 1 to 65535. CommonName and UseHttps are not checked.
        /// </summary>
        public bool IsValid()
        {
            return
                !string.IsNullOrEmpty(ComputerName)
                &&
                Uri.IsWellFormedUriString(ComputerName, UriKind.RelativeOrAbsolute)
                &&
                (this.Port > 0 && this.Port < 65536)
                ;
        }


        public string LogInfo()
        {
            return string.Format("{0}: {1}; {2}: {3}; {4}: {5};  {6}: {7}; ", nameof(CommonName), CommonName, nameof(ComputerName), ComputerName, nameof(Port), Port, nameof(UseHttps), UseHttps);
        }
    }
}
