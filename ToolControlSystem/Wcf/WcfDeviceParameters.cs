namespace ToolControlSystem.Wcf
{
    using System;
    using System.Text;

    using ToolControlSystem.Enums;

    /// <summary>
    /// Settings a device keeps locally, including its service endpoint and resume-join state. It
    /// has no DataContract attributes.
    /// </summary>
    public class WcfDeviceParameters
    {
        /// <summary>
        /// Gets the Serial Number of the device
        /// </summary>
        public string SerialNumber { get; set; }

        public DeviceHardwareTypes HardwareConfig { get; set; }

        public BatteryControlConfig RechargeableHardwareConfig { get; set; }

        public bool Locked { get; set; }

        public bool ProperShutdown { get; set; }

        public DateTime? FileSyncTimeStamp { get; set; }

        public int ServiceLockoutFailedAttempts { get; set; }

        public string LastEmployeeAccessName { get; set; }

        public bool AdvancedFeaturesLicenseEnabled { get; set; }

        /// <summary>
        /// Token used to allow this device to resume its use-service join
        /// with credentials that come from this token.
        /// This token is stored on the device and sent to the service.
        /// </summary>
        public string ResumeJoinServiceToken { get; set; }

        /// <summary>
        /// Credential type (RFID or Password) used to resume this device's join
        /// </summary>
        public int? ResumeJoinServiceCredentialType { get; set; }

        /// <summary>
        /// Second token used to allow this device to resume its use-service join
        /// with the password credentials that come from this token.
        /// This token is stored on the device and sent to the service.
        /// </summary>
        public string ResumeJoinServiceToken2 { get; set; }

        public string ServiceUrl { get; set; }

        public int ServicePort { get; set; }

        public bool ServiceUseHttps { get; set; }

        public int DefaultTolerance { get; set; }

        public int LockDelayCount { get; set; }

        public int UnlockDelayCount { get; set; }

        public string RfidDiagnosticTag { get; set; }

        public WcfServiceParameters ServiceParameters { get; set; }

        /// <summary>
        /// The resume tokens are never written to the log; only whether each one is non-null is
        /// logged. Keep it that way when adding fields here.
        /// </summary>
        public string LogInfo()
        {
            var sb = new StringBuilder();
            // The resume block is logged only when a credential type is set. A token with no
            // credential type logs nothing.
            if(ResumeJoinServiceCredentialType != null)
            {
                sb.Append("-- Resume join service entry detected -- ");
                sb.Append($"{nameof(ResumeJoinServiceCredentialType)} {ResumeJoinServiceCredentialType.Value}; ");
                if (ResumeJoinServiceToken != null)
                    sb.Append($"{nameof(ResumeJoinServiceToken)} is not null; ");
                if (ResumeJoinServiceToken2 != null)
                    sb.Append($"{nameof(ResumeJoinServiceToken2)} is not null; ");
                sb.AppendLine();
            }
            sb.Append($"{nameof(SerialNumber)} = {SerialNumber}; ");
            sb.Append($"{nameof(HardwareConfig)} = {HardwareConfig}; ");
            sb.Append($"{nameof(Locked)} = {Locked}; ");
            sb.Append($"{nameof(ProperShutdown)} = {ProperShutdown}; ");
            sb.Append($"{nameof(ServiceUrl)} = {ServiceUrl}; ");
            sb.Append($"{nameof(ServicePort)} = {ServicePort}; ");
            sb.Append($"{nameof(ServiceUseHttps)} = {ServiceUseHttps}; ");
            sb.Append($"{nameof(DefaultTolerance)} = {DefaultTolerance}; ");
            // A null timestamp is left out rather than logged as an empty value.
            if(FileSyncTimeStamp != null)
                sb.Append($"{nameof(FileSyncTimeStamp)} = {FileSyncTimeStamp}; ");
            sb.Append($"{nameof(LastEmployeeAccessName)} = {LastEmployeeAccessName}; ");
            sb.Append($"{nameof(LockDelayCount)} = {LockDelayCount}; ");
            sb.Append($"{nameof(RechargeableHardwareConfig)} = {RechargeableHardwareConfig}; ");
            sb.Append($"{nameof(RfidDiagnosticTag)} = {RfidDiagnosticTag}; ");
            sb.Append($"{nameof(ServiceLockoutFailedAttempts)} = {ServiceLockoutFailedAttempts}; ");
            sb.Append($"{nameof(UnlockDelayCount)} = {UnlockDelayCount}; ");
            // The leading newline starts the service parameters on their own line, and null gives
            // an empty value.
            sb.Append($"\nServiceParameters = {ServiceParameters?.LogInfo()}; ");
            return sb.ToString();
        }
    }
}
