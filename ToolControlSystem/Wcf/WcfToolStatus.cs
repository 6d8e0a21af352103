using System;
using System.Runtime.Serialization;
using System.Text;
using Common;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf {
    /// <summary>
    /// A <see cref="Common.ToolStatus"/> that has been adapted for use with a web service
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfToolStatus : ILoggable {
        /// <summary>
        /// The unique id of the <see cref="WcfTool"/> that this status applies
        /// </summary>
        [DataMember, ExcludeFromUpdateTest]
        public int ToolID { get; set; }
        /// <summary>
        /// The unique id of the <see cref="WcfStatus"/> that the tool has
        /// </summary>
        [DataMember, ExcludeFromUpdateTest]
        public int StatusID { get; set; }
        /// <summary>
        /// The unique id of the <see cref="WcfInfo"/> that provides more details about the status, or null if not applicable
        /// </summary>
        [DataMember]
        public int? Info { get; set; }
        /// <summary>
        /// The id of the <see cref="Employee"/> that assigned this status to the tool, or null if unknown.
        /// Technically this is a pointer to User because mobile tools can set this status.
        /// </summary>
        [DataMember, IsDbNullable]
        public int? EmployeeID { get; set; }
        /// <summary>
        /// The date on which the status was applied
        /// </summary>
        [DataMember]
        public DateTime DateApplied { get; set; }

        /// <summary>
        /// For tracing, return all the details of the instance of this <see cref="WcfToolStatus"/>
        /// </summary>
        /// <returns>All details in a readable string format</returns>
        public string LogInfo() {
            // EmployeeID is always logged, and shows as an empty value when it is null.
            StringBuilder info = new StringBuilder();
            info.Append($"{nameof(ToolID)} = {ToolID}; ");
            info.Append($"{nameof(StatusID)} = {StatusID}; ");
            if (Info.HasValue) {
                info.Append($"{nameof(Info)} = {Info.Value}; ");
            }
            info.Append($"{nameof(EmployeeID)} = {EmployeeID}; ");
            // DateApplied uses the current culture's default date and time format.
            info.Append($"{nameof(DateApplied)} = {DateApplied}; ");
            return info.ToString();
        }
    }

    /// <summary>
    /// A container class for changes to be applied to a <see cref="WcfToolStatus"/> instance
    /// </summary>
    [DataContract]
    public class WcfToolStatusUpdate : ILoggable {
        /// <summary>
        /// Contains the status instance to change (by ToolId and StatusId)
        /// </summary>
        [DataMember]
        public WcfToolStatus ToolStatus { get; set; }
        /// <summary>
        /// Contains the EmployeeId of the user that wishes to apply the change, or null if unknown
        /// </summary>
        [DataMember]
        public int? EmployeeId { get; set; }
        /// <summary>
        /// If false, the change must be added, else the change must be removed
        /// </summary>
        [DataMember]
        public bool Clearing { get; set; }

        /// <summary>
        /// Create a <see cref="WcfToolStatusUpdate"/>
        /// </summary>
        /// <param name="toolStatus">Contains the status instance to change (by ToolId and StatusId)</param>
        /// <param name="employeeId">Contains the EmployeeId of the user that wishes to apply the change, or null if unknown</param>
        /// <param name="clearing">If false, the change must be added, else the change must be removed</param>
        public WcfToolStatusUpdate(WcfToolStatus toolStatus, int? employeeId, bool clearing = false) {
            // No check is made here; a null status is allowed, and LogInfo skips it.
            ToolStatus = toolStatus;
            EmployeeId = employeeId;
            Clearing = clearing;
        }

        /// <summary>
        /// The status details come first, followed by the requesting employee and the add or remove
        /// flag.
        /// </summary>
        public string LogInfo() {
            var info = new StringBuilder();
            if (ToolStatus != null) info.Append(ToolStatus.LogInfo());
            info.Append($"{nameof(EmployeeId)} = {EmployeeId}; ");
            info.Append($"{nameof(Clearing)} = {Clearing}; ");
            return info.ToString();
        }
    }
}
