/*
 * Carries a device's serial number, software version, last connect time, inventory location and
 * optional tool id as a data contract, and writes them as one log line.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    [Serializable, DataContract]
    public class WcfDevice : ILoggable
    {
        [DataMember, ExcludeFromUpdateTest]
        public string SerialNumber { get; set; }

        [DataMember]
        public string SoftwareVersion { get; set; }
        [DataMember, IsDbNullable]
        public DateTime? LastConnect { get; set; }
        [DataMember, ExcludeFromUpdateTest]
        public int InventoryLocationId { get; set; }
        [DataMember, ExcludeFromUpdateTest]
        public int? ToolId { get; set; }

        public string LogInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SerialNumber = " + SerialNumber + "; ");
            sb.Append("SoftwareVersion = " + SoftwareVersion + "; ");
            // A null LastConnect or ToolId interpolates as an empty string, so in that case the
            // entry reads "LastConnect = ; ".
            sb.Append($"{nameof(LastConnect)} = {LastConnect}; ");
            sb.Append($"{nameof(InventoryLocationId)} = {InventoryLocationId}; ");
            sb.Append($"{nameof(ToolId)} = {ToolId}; ");
            return sb.ToString();
        }
    }
}
