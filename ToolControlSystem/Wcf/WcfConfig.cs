/*
 * Holds one location's settings as a data contract: image archiving flags and quality, timeouts,
 * language, prompts and alert level. GetImageStorageOptions folds the two archive flags into a
 * single choice. LogInfo writes every setting into one semicolon-separated line and leaves out the
 * file server id when it is null. The constructor seeds the image quality default before any
 * caller sets values.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    [Serializable, DataContract]
    public class WcfConfig : ILoggable
    {
        [DataMember, ExcludeFromUpdateTest]
        public int LocationId { get; set; }
        [DataMember, ExcludeFromUpdateTest, ExcludeFromMatchTest]
        public bool Delete { get; set; }
        /// <summary>
        /// Null means no id is set; in that case LogInfo omits this entry.
        /// </summary>
        [DataMember, IsDbNullable]
        public int? LocalFileServerId { get; set; }
        [DataMember]
        public bool ArchiveImageOpenSaved { get; set; }
        [DataMember]
        public bool ArchiveImageCloseSaved { get; set; }
        [DataMember]
        public bool ReturnOthersToolPrompt { get; set; }
        [DataMember]
        public int InactivityTimeoutSeconds { get; set; }
        [DataMember]
        public int DrawerOpenTimeoutSeconds { get; set; }
        [DataMember]
        public bool LockAtDrawerOpenTimeout { get; set; }
        [DataMember]
        public bool CompleteDrawerOpenForce { get; set; }
        [DataMember]
        public Languages Language { get; set; }
        [DataMember]
        public bool WorkOrderEntryEnabled { get; set; }
        [DataMember]
        public bool VerifyRequires2ndBadge { get; set; }
        [DataMember]
        public int ArchiveImageQuality { get; set; }
        [DataMember]
        public int LogOutAlertWarning { get; set; }
        [DataMember]
        public AudioAlertLevel AudioAlertLevel { get; set; }
        [DataMember]
        public bool RequireEmployeeSignature { get; set; }

        public WcfConfig()
        {
            // Only objects built in code start at 75. A serializer that skips constructors, as
            // DataContractSerializer does, leaves whatever value the message carries, or 0 if the
            // member is absent.
            ArchiveImageQuality = 75;
        }

        /// <summary>
        /// Maps the two archive flags to four options: both set gives Both, only open gives Open,
        /// only close gives Close, and neither gives Neither.
        /// </summary>
        public ImageStorageOptions GetImageStorageOptions()
        {
            if (ArchiveImageOpenSaved)
            {
                if (ArchiveImageCloseSaved)
                {
                    return ImageStorageOptions.Both;
                }
                else
                {
                    return ImageStorageOptions.Open;
                }
            }
            else
            {
                if (ArchiveImageCloseSaved)
                {
                    return ImageStorageOptions.Close;
                }
                else
                {
                    return ImageStorageOptions.Neither;
                }
            }
        }

        public string LogInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"{nameof(LocationId)} = {LocationId}; ");
            sb.Append($"{nameof(Delete)} = {Delete}; ");
            // A null id is left out of the line rather than printed empty. With id 4 the entry
            // reads "LocalFileServerId = 4; ".
            if (LocalFileServerId.HasValue) sb.Append($"{nameof(LocalFileServerId)} = {LocalFileServerId.Value}; ");
            sb.Append($"{nameof(ArchiveImageOpenSaved)} = {ArchiveImageOpenSaved}; ");
            sb.Append($"{nameof(ArchiveImageCloseSaved)} = {ArchiveImageCloseSaved}; ");
            sb.Append($"{nameof(ReturnOthersToolPrompt)} = {ReturnOthersToolPrompt}; ");
            sb.Append($"{nameof(InactivityTimeoutSeconds)} = {InactivityTimeoutSeconds}; ");
            sb.Append($"{nameof(DrawerOpenTimeoutSeconds)} = {DrawerOpenTimeoutSeconds}; ");
            sb.Append($"{nameof(LockAtDrawerOpenTimeout)} = {LockAtDrawerOpenTimeout}; ");
            sb.Append($"{nameof(CompleteDrawerOpenForce)} = {CompleteDrawerOpenForce}; ");
            sb.Append($"{nameof(Language)} = {Language}; ");
            sb.Append($"{nameof(WorkOrderEntryEnabled)} = {WorkOrderEntryEnabled}; ");
            sb.Append($"{nameof(VerifyRequires2ndBadge)} = {VerifyRequires2ndBadge}; ");
            sb.Append($"{nameof(ArchiveImageQuality)} = {ArchiveImageQuality}; ");
            sb.Append($"{nameof(LogOutAlertWarning)} = {LogOutAlertWarning}; ");
            sb.Append($"{nameof(AudioAlertLevel)} = {AudioAlertLevel}; ");
            sb.Append($"{nameof(RequireEmployeeSignature)} = {RequireEmployeeSignature}; ");
            return sb.ToString();
        }
    }
}
