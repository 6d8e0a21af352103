/*
 * Describes a unit as a data contract with its id, a delete flag, custom text and whether decimal
 * quantities are allowed. LogInfo always writes the three scalar fields and appends CustomText
 * only when it is set.
 */
using Common;
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    [Serializable]
    [DataContract]
    public class WcfUnit : ILoggable, IScreenObject
    {
        [ExcludeFromUpdateTest]
        [DataMember]
        public int Id { get; set; }

        [ExcludeFromUpdateTest]
        [DataMember]
        public bool Delete { get; set; }

        [DataMember]
        public WcfCustomText CustomText { get; set; }

        [DataMember]
        public bool AllowDecimals { get; set; }

        /// <summary>
        /// CustomText must be non-null here. This property is not a DataMember, so it is recomputed
        /// on each read rather than serialized.
        /// </summary>
        public string DisplayName => CustomText.ToString();

        public string LogInfo()
        {
            var sb = new StringBuilder();

            sb.Append($"{nameof(Id)} = {Id}; ");
            sb.Append($"{nameof(Delete)} = {Delete}; ");
            sb.Append($"{nameof(AllowDecimals)} = {AllowDecimals}; ");

            if (CustomText != null)
            {
                sb.Append("CustomText = " + CustomText.LogInfo() + "; ");
            }

            return sb.ToString();
        }
    }
}
