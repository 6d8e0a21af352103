using System;
using System.Runtime.Serialization;
using System.Text;

namespace ToolControlSystem.Wcf {
    /// <summary>
    /// Temporarily associate a Badge ID with an Employee ID
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfTemporaryBadge {
        /// <summary>
        /// The badge id to associate
        /// </summary>
        [DataMember]
        public string Badge { get; set; }
        /// <summary>
        /// The employee id to associate
        /// </summary>
        [DataMember]
        public int EmployeeId { get; set; }
        /// <summary>
        /// How long the associate should be valid in <b>Utc Time</b>
        /// </summary>
        [DataMember]
        public DateTime EndTime { get; set; }
        /// <summary>
        /// A method to support being able to log the entire contents of this class.
        /// For Trace Mode Logging.
        /// </summary>
        /// <returns>A string representation of all content of this class</returns>
        public string LogInfo() {
            // The badge and employee pair is logged together with the expiry, for tracing.
            StringBuilder LogMsg = new StringBuilder();

            // build the log
            LogMsg.Append("Badge = " + Badge + "; ");
            LogMsg.Append($"{nameof(EmployeeId)} = {EmployeeId}; ");
            // The "g" format is culture-dependent and drops seconds. The label says UTC, but
            // nothing here converts the Kind of EndTime.
            LogMsg.Append("EndTime (UTC) = " + EndTime.ToString("g") + "; ");

            return LogMsg.ToString();
        }
    }
}
