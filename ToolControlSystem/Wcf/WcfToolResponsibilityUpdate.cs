using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace ToolControlSystem.Wcf {
    /// <summary>
    /// Update who is responsible for a collection of tools
    /// </summary>
    [DataContract, Serializable]
    public class WcfToolResponsibilityUpdate {
        /// <summary>
        /// The collection of tools to update
        /// </summary>
        [DataMember]
        public List<int> ToolIds { get; set; }
        /// <summary>
        /// True if this is preparing the tools to be reallocated, false if the tools are being deposited
        /// </summary>
        [DataMember]
        public bool IsReleasing { get; set; }
        /// <summary>
        /// The location of the admin device, if the WcfLocationUpdate is releating
        /// </summary>
        [DataMember]
        public int AdminLocationId { get; set; }
        /// <summary>
        /// The employee who is transferring the tools, if the WcfLocationUpdate is releasing
        /// </summary>
        [DataMember]
        public int TransferringEmployeeId { get; set; }
        /// <summary>
        /// True if the transferring employee should be allowed to issue the tools after receiving them, if the WcfLocationUpdate is releasing
        /// </summary>
        [DataMember]
        public bool AllowIssue { get; set; }
        /// <summary>
        /// The location for which the tools are being deposited into, if the WcfLocationUpdate is not releasing (tools are being deposited)
        /// </summary>
        [DataMember]
        public int HomeLocationId { get; set; }

        /// <summary>
        /// A private constructor; callers must choose between the release and deposit constructors.
        /// </summary>
        private WcfToolResponsibilityUpdate() { }

        /// <summary>
        /// Initialize a location to release tools
        /// </summary>
        /// <param name="toolIds">The collection of tools to update</param>
        /// <param name="adminLocationId">The location of the admin device</param>
        /// <param name="transferringEmployeeId">The employee who is transferring the tools</param>
        /// <param name="allowIssue">True if the transferring employee should be allowed to issue the tools after receiving them</param>
        public WcfToolResponsibilityUpdate(List<int> toolIds, int adminLocationId, int transferringEmployeeId, bool allowIssue = default) {
            // The fields that belong to a deposit are set to -1, and HomeLocationId is -1 here.
            ToolIds = toolIds;
            AdminLocationId = adminLocationId;
            TransferringEmployeeId = transferringEmployeeId;
            AllowIssue = allowIssue;
            HomeLocationId = -1;
            IsReleasing = true;
        }

        /// <summary>
        /// Initialize an update to deposit tools
        /// </summary>
        /// <param name="toolIds">The collection of tools to update</param>
        /// <param name="homeLocationId">The location to set as the tool's home location</param>
        public WcfToolResponsibilityUpdate(List<int> toolIds, int homeLocationId) {
            // The fields that belong to a release are set to -1 and false.
            ToolIds = toolIds;
            HomeLocationId = homeLocationId;
            AdminLocationId = -1;
            TransferringEmployeeId = -1;
            AllowIssue = false;
            IsReleasing = false;
        }
        public string LogInfo() {

            var log = new StringBuilder();
            // string.Join throws when ToolIds is null, which can happen with an instance built by
            // deserialization.
            log.Append("ToolIds = " + string.Join(", ", ToolIds) + "; ");
            log.Append($"{nameof(IsReleasing)} = {IsReleasing}; ");

            // Only the fields that apply to the current mode are logged; the -1 placeholders of
            // the other mode are left out.
            if (IsReleasing) {
                log.Append($"{nameof(AdminLocationId)} = {AdminLocationId}; ");
                log.Append($"{nameof(AllowIssue)} = {AllowIssue}; ");
                log.Append($"{nameof(TransferringEmployeeId)} = {TransferringEmployeeId}; ");
            } else {
                log.Append($"{nameof(HomeLocationId)} = {HomeLocationId}; ");
            }

            return log.ToString();
        }
    }
}
