/*
 * Maps a legacy id and a serial number to a tool id as a data contract. LogInfo writes the three
 * values as one line and prints a null serial number as empty.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace ToolControlSystem.Wcf
{
    [Serializable, DataContract]
    public class WcfLegacyTool
    {
        [DataMember]
        public int LegacyId { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public int ToolId { get; set; }

        public string LogInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"{nameof(LegacyId)} = {LegacyId}; ");
            sb.Append("SerialNumber = " + SerialNumber + "; ");
            sb.Append($"{nameof(ToolId)} = {ToolId}; ");
            return sb.ToString();
        }
    }
}
