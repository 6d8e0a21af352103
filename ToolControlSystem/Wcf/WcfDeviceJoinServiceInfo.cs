/*
 * Groups the data for a device joining a service: the basic connection info, the joining employee,
 * location and tool ids, the serial number, and whether a backup is available.
 */
namespace ToolControlSystem.Wcf
{
    using System;
    using System.Runtime.Serialization;
    using System.Text;
    using ToolControlSystem.Interfaces;

    [Serializable]
    [DataContract]
    public class WcfDeviceJoinServiceInfo
    {
        [DataMember]
        public WcfBasicConnectionInfo ConnectionInfo { get; set; }

        [DataMember]
        public int JoiningEmployeeId { get; set; }

        [DataMember]
        public int JoiningLocationId { get; set; }

        [DataMember]
        public int JoiningToolId { get; set; }

        [DataMember]
        public string JoiningSerialNumber { get; set; }

        [DataMember]
        public bool BackupIsAvailable { get; set; }

        public string LogInfo()
        {
            var logInfo = new StringBuilder();
            // A null ConnectionInfo leaves the value empty, giving "ConnectionInfo = ; ". The "\n"
            // that follows puts the joining fields on a new line.
            logInfo.Append($"{nameof(ConnectionInfo)} = {ConnectionInfo?.LogInfo()}; ");
            logInfo.Append($"\n{nameof(JoiningEmployeeId)} = {JoiningEmployeeId}; ");
            logInfo.Append($"{nameof(JoiningLocationId)} = {JoiningLocationId}; ");
            logInfo.Append($"{nameof(JoiningToolId)} = {JoiningToolId}; ");
            logInfo.Append($"{nameof(JoiningSerialNumber)} = {JoiningSerialNumber}; ");
            logInfo.Append($"{nameof(BackupIsAvailable)} = {BackupIsAvailable}; ");
            return logInfo.ToString();
        }
    }
}
