/*
 * Pairs a location update with the device's local location and parent ids and a tag-conflict flag.
 */
namespace ToolControlSystem.Wcf
{
    using System;
    using System.Runtime.Serialization;
    using System.Text;

    [Serializable]
    [DataContract]
    public class WcfDeviceLocationSyncInfo
    {
        [DataMember]
        public WcfLocationUpdate LocationUpdate { get; set; }

        [DataMember]
        public int LocalLocationId { get; set; }

        [DataMember]
        public int LocalParentId { get; set; }

        [DataMember]
        public bool TagConflict { get; set; }

        public string LogInfo()
        {
            var sb = new StringBuilder();
            // Writes one line with the local ids ahead of the nested update text, and a null
            // LocationUpdate leaves that value empty. A tag conflict adds a second marker line.
            sb.AppendLine($"{nameof(LocationUpdate)} (LocalID {LocalLocationId})(LocalParentID {LocalParentId})  = {LocationUpdate?.LogInfo()}; ");
            if(TagConflict)
                sb.AppendLine($"!!! TAG CONFLICT !!!");
            return sb.ToString();
        }
    }
}
