/*
 * Names a maintenance type through localized custom text, with an id and a delete flag as data
 * members.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    [Serializable, DataContract]
    public class WcfMaintenanceType : ILoggable, IScreenObject
    {
        [DataMember, ExcludeFromUpdateTest]
        public int Id { get; set; }
        [DataMember, ExcludeFromUpdateTest]
        public bool Delete { get; set; }

        [DataMember]
        public WcfCustomText CustomText { get; set; }

        /// <summary>
        /// Picks the text for the current UI culture through WcfCustomText.ToString. CustomText
        /// must be set first, since a null one throws NullReferenceException here.
        /// </summary>
        public string DisplayName => CustomText.ToString();

        public string LogInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"{nameof(Id)} = {Id}; ");
            sb.Append($"{nameof(Delete)} = {Delete}; ");
            if (CustomText != null)
            {
                sb.Append("CustomText = " + CustomText.LogInfo() + "; ");
            }
            return sb.ToString();
        }
    }
}
