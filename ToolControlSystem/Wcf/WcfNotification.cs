/*
 * Defines a notification rule that links a source location to an optional destination employee or
 * group, an optional status or all statuses, and the delivery channels. Its log line spells out
 * each value that is set.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    [Serializable]
    [DataContract]
    public class WcfNotification : ILoggable
    {
        [DataMember]
        public int SourceLocationId { get; set; }
        [DataMember]
        public int? DestEmployeeId { get; set; }
        [DataMember]
        public int? DestGroupId { get; set; }
        [DataMember]
        public int? StatusId { get; set; }
        /// <summary>
        /// Held independently of StatusId; nothing in this type keeps the two consistent.
        /// </summary>
        [DataMember]
        public bool AllStatuses { get; set; }
        [DataMember]
        public bool Alerts { get; set; }
        [DataMember]
        public bool SendEmail { get; set; }
        [DataMember]
        public bool SendText { get; set; }

        /// <summary>
        /// Optional ids appear only when they have a value, while the four flags are always
        /// written, e.g. "SourceLocationId = 3; DestGroupId = 8; AllStatuses = True; Alerts =
        /// False; SendEmail = True; SendText = False; ".
        /// </summary>
        public string LogInfo()
        {
            StringBuilder log = new StringBuilder();
            log.Append(string.Format("{0} = {1}; ", nameof(SourceLocationId), SourceLocationId));
            if (DestEmployeeId.HasValue)
                log.Append(string.Format("{0} = {1}; ", nameof(DestEmployeeId), DestEmployeeId.Value));
            if (DestGroupId.HasValue)
                log.Append(string.Format("{0} = {1}; ", nameof(DestGroupId), DestGroupId.Value));
            if (StatusId.HasValue)
                log.Append(string.Format("{0} = {1}; ", nameof(StatusId), StatusId.Value));
            log.Append(string.Format("{0} = {1}; ", nameof(AllStatuses), AllStatuses));
            log.Append(string.Format("{0} = {1}; ", nameof(Alerts), Alerts));
            log.Append(string.Format("{0} = {1}; ", nameof(SendEmail), SendEmail));
            log.Append(string.Format("{0} = {1}; ", nameof(SendText), SendText));

            return log.ToString();
        }
    }
}
