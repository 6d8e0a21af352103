/*
 * Carries a default tool's id, part number, description, master id default and issue behavior as a
 * data contract. Code builds it through the five-argument constructor, and LogInfo formats the
 * values as one log line.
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
    public class WcfDefaultTool : ILoggable
    {
        /// <summary>
        /// The true flag makes any call from code a compile error. Reflection-based creation is not
        /// affected.
        /// </summary>
        [Obsolete("For serialization only", true)]
        public WcfDefaultTool()
        { }

        public WcfDefaultTool(int id, string partNumber, string description, int masterIdDefault, IssueBehavior issueBehavior)
        {
            ID = id;
            PartNumber = partNumber;
            Description = description;
            MasterIdDefault = masterIdDefault;
            IssueBehavior = issueBehavior;
        }

        [DataMember, ExcludeFromUpdateTest]
        public int ID { get; set; }
        [DataMember]
        public string PartNumber { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public int MasterIdDefault { get; set; }
        [DataMember]
        public IssueBehavior IssueBehavior { get; set; }

        public string LogInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"{nameof(ID)} = {ID}; ");
            // Plain concatenation writes a null part number or description as an empty value
            // instead of throwing.
            sb.Append("PartNumber = " + PartNumber + "; ");
            sb.Append("Description = " + Description + "; ");
            sb.Append($"{nameof(MasterIdDefault)} = {MasterIdDefault}; ");
            sb.Append($"{nameof(IssueBehavior)} = {IssueBehavior}; ");
            return sb.ToString();
        }
    }
}
