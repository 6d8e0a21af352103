/*
 * Carries the device's and the service's default tool records side by side, together with a master
 * tool update.
 */
namespace ToolControlSystem.Wcf
{
    using System;
    using System.Runtime.Serialization;
    using System.Text;

    [Serializable]
    [DataContract]
    public class WcfDevicePartNumberSyncInfo
    {
        [DataMember]
        public WcfDefaultTool DeviceDefaultTool { get; set; }

        [DataMember]
        public WcfDefaultTool ServiceDefaultTool { get; set; }

        [DataMember]
        public WcfMasterToolUpdate MasterToolUpdate { get; set; }

        public string LogInfo()
        {
            var sb = new StringBuilder();
            // Each member gets its own line. A null member leaves its value empty after the equals
            // sign rather than printing null.
            sb.AppendLine($"{nameof(DeviceDefaultTool)} = {DeviceDefaultTool?.LogInfo()}; ");
            sb.AppendLine($"{nameof(ServiceDefaultTool)} = {ServiceDefaultTool?.LogInfo()}; ");
            sb.AppendLine($"{nameof(MasterToolUpdate)} = {MasterToolUpdate?.LogInfo()}; ");
            return sb.ToString();
        }
    }
}
