/*
 * Carries one notification setting from a source location to an employee or a group over WCF. It
 * records whether texts and emails go out for all statuses or for alerts, which tool statuses
 * trigger each channel, and a Delete flag. LogInfo writes the source and the four booleans every
 * time, and writes the optional targets, status and event lists only when present.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    /// <summary>
    /// A WCF data contract class.  Do not change the member names without regenerating the web service reference.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfNotificationUpdate : ILoggable
    {
        [DataMember]
        public int SourceLocationId { get; set; }
        [DataMember]
        public int? DestEmployeeId { get; set; }
        [DataMember]
        public int? DestGroupId { get; set; }
        [DataMember]
        public int? StatusId { get; set; }
        [DataMember]
        public bool TextAllStatuses { get; set; }
        [DataMember]
        public bool EmailAllStatuses { get; set; }
        [DataMember]
        public bool TextAlerts { get; set; }
        [DataMember]
        public bool EmailAlerts { get; set; }
        [DataMember]
        public ToolStatuses[] TextEvents { get; set; }
        [DataMember]
        public ToolStatuses[] EmailEvents { get; set; }
        [DataMember]
        public bool Delete{ get; set; }

        public string LogInfo()
        {
            StringBuilder resultBuilder = new StringBuilder();
            resultBuilder.Append( $"{nameof( SourceLocationId)} = {SourceLocationId}; ");
            // DestEmployeeId and DestGroupId are logged independently, so both, one or neither may
            // appear. Delete is not written to the trace.
            if( DestEmployeeId != null)
                resultBuilder.Append( $"{nameof( DestEmployeeId)} = {DestEmployeeId.Value}; ");
            if( DestGroupId != null)
                resultBuilder.Append( $"{nameof( DestGroupId)} = {DestGroupId.Value}; ");
            if( StatusId != null)
                resultBuilder.Append( $"{nameof( StatusId)} = {StatusId.Value}; ");
            resultBuilder.Append( $"{nameof( TextAllStatuses)} = {TextAllStatuses}; ");
            resultBuilder.Append( $"{nameof( EmailAllStatuses)} = {EmailAllStatuses}; ");
            resultBuilder.Append( $"{nameof( TextAlerts)} = {TextAlerts}; ");
            resultBuilder.Append( $"{nameof( EmailAlerts)} = {EmailAlerts}; ");
            // string.Join renders each enum value by its member name with ", " between them. An
            // empty array still writes "TextEvents = ; ", while null writes nothing.
            if( TextEvents != null)
                resultBuilder.Append( $"TextEvents = " + string.Join( ", ", TextEvents) + "; ");
            if( EmailEvents != null)
                resultBuilder.Append( $"EmailEvents = " + string.Join( ", ", EmailEvents) + "; ");
            return resultBuilder.ToString();
        }
    }
}
