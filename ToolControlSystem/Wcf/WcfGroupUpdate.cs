/*
 * Bundles a group with its employee ids and location profile relations. LogInfo appends the
 * group's own log text and the size of each array, skipping any part that is null.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace ToolControlSystem.Wcf
{
    public class WcfGroupUpdate
    {
        [DataMember]
        public WcfGroup Group { get; set; }
        [DataMember]
        public int[] Employees { get; set; }
        [DataMember]
        public WcfProfileRelation[] LocationProfiles { get; set; }

        public string LogInfo()
        {
            StringBuilder sb = new StringBuilder();
            if (Group != null)
                sb.Append(Group.LogInfo());
            // An empty array still logs "count 0", while a null one is left out.
            if (Employees != null)
                sb.Append($"{nameof(Employees)} count {Employees.Count()}; ");
            if (LocationProfiles != null)
                sb.Append($"{nameof(LocationProfiles)} count {LocationProfiles.Count()}; ");
            return sb.ToString();
        }
    }
}
