using System;
using System.Runtime.Serialization;
using System.Text;

namespace ToolControlSystem.Wcf {
    /// <summary>
    /// A tag that is currently, or could be used to identify a tool
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfTag {
        /// <summary>
        /// The barcode data that would be read from the tag
        /// </summary>
        [DataMember]
        public string Tag { get; set; }
        /// <summary>
        /// The ID of the tool that this tag should be applied to, or null if the tag is currently unattached
        /// </summary>
        [DataMember]
        public int? ToolId { get; set; }
        /// <summary>
        /// The ID of the Location that this tag is logically associated with
        /// </summary>
        [DataMember]
        public int? LocationId { get; set; }
        /// <summary>
        /// The ID of the MasterTool associated with this tag if a new Tool must be created for use
        /// </summary>
        [DataMember]
        public int? MasterToolID { get; set; }
        /// <summary>
        /// True if the wcfTag should be removed from the tool and potentially deleted
        /// </summary>
        [DataMember]
        public bool Delete { get; set; }

       /// <summary>
        /// A method to support being able to log the entire contents of this class.
        /// For Trace Mode Logging.
        /// </summary>
        /// <returns>A string representation of all content of this class</returns>
        public string LogInfo() {
            // Builds one line of "Name = value; " pairs for trace logging. A null field shows as
            // an empty value rather than being left out, so every field always appears.
            StringBuilder LogMsg = new StringBuilder();

            // build the log
            LogMsg.Append("Tag = " + Tag + "; ");
            // Interpolating a null int? gives an empty string, so an unattached tag logs as
            // "ToolId = ; ".
            LogMsg.Append($"{nameof(ToolId)} = {ToolId}; ");
            LogMsg.Append($"{nameof(LocationId)} = {LocationId}; ");
            LogMsg.Append($"{nameof(MasterToolID)} = {MasterToolID}; ");
            LogMsg.Append($"{nameof(Delete)} = {Delete}; ");

            return LogMsg.ToString();
        }
    }
}
