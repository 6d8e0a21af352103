/*
 * Wraps a verification with a delete flag and the master tool ids it is assigned to for issue and
 * for return. LogInfo always writes Delete and adds the other parts only when they are non-null.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace ToolControlSystem.Wcf
{
    [Serializable]
    [DataContract]
    public class WcfVerificationUpdate
    {
        [DataMember]
        public WcfVerification Verification { get; set; }

        [DataMember]
        public bool Delete { get; set; }

        [DataMember]
        public int[] MasterToolIdsForIssue { get; set; }

        [DataMember]
        public int[] MasterToolIdsForReturn { get; set; }

        public string LogInfo()
        {
            var sb = new StringBuilder();

            if (Verification != null) { sb.Append(Verification.LogInfo()); }

            sb.Append($"{nameof(Delete)} = {Delete}; ");

            if (MasterToolIdsForIssue != null)
            {
                // Length reports the full count, while Take(10) lists only the first ten ids, so
                // 25 ids log as "Assigned to 25 tools for issue:" followed by ten values.
                sb.Append($"Assigned to {MasterToolIdsForIssue.Length} tools for issue: {String.Join(", ", MasterToolIdsForIssue.Take(10))}; ");
            }

            if (MasterToolIdsForReturn != null)
            {
                sb.Append($"Assigned to {MasterToolIdsForReturn.Length} tools for return: {String.Join(", ", MasterToolIdsForReturn.Take(10))}; ");
            }

            return sb.ToString();
        }
    }
}
