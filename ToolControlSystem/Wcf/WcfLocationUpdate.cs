/*
 * Bundles a location with its parent id, configuration, audit type ids and employee and group
 * profile relations for one update. LogInfo joins the location's own log text, the counts of both
 * profile arrays, the audit ids and the configuration's log text, skipping each part that is null.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace ToolControlSystem.Wcf
{
    [Serializable, DataContract]
    public class WcfLocationUpdate
    {
        [DataMember]
        public WcfLocation Location { get; set; }
        [DataMember]
        public int? ParentId { get; set; }
        [DataMember]
        public WcfConfig Configuration { get; set; }
        [DataMember]
        public int[] AuditTypeIds { get; set; }
        [DataMember]
        public WcfProfileRelation[] EmployeeProfiles { get; set; }
        [DataMember]
        public WcfProfileRelation[] GroupProfiles { get; set; }

        public string LogInfo()
        {
            StringBuilder sb = new StringBuilder();
            if (Location != null)
                sb.Append(Location.LogInfo());
            if (ParentId.HasValue)
                sb.Append($"{nameof(ParentId)}: {ParentId.Value}; ");
            if (EmployeeProfiles != null)
                sb.Append($"{nameof(EmployeeProfiles)} count {EmployeeProfiles.Count()}; ");
            if (GroupProfiles != null)
                sb.Append($"{nameof(GroupProfiles)} count {GroupProfiles.Count()}; ");
            if (AuditTypeIds != null)
            {
                // Ids are joined with ", " and get no closing "; ". For example, {1, 2, 3} gives
                // "AuditTypeIds: 1, 2, 3". Any configuration text that follows starts on a new
                // line.
                sb.Append("AuditTypeIds: " + string.Join(", ", AuditTypeIds));
            }
            if (Configuration != null)
            {
                sb.Append("\n" + Configuration.LogInfo());
            }
            return sb.ToString();
        }
    }
}
