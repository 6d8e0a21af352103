using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf {
    /// <summary>
    /// An update for multiple tables in the database 
    /// </summary>
    [Serializable]
    [DataContract]
    public class WcfToolChangeUpdate : ILoggable {
        /// <summary>
        /// The unique integer identifier for the tool
        /// </summary>
        [DataMember]
        public int Id { get; set; }
        /// <summary>
        /// Contains changes to apply to the correpsonding tool's Tool table entry
        /// </summary>
        [DataMember]
        public WcfTool ToolChange { get; set; }
        /// <summary>
        /// Fully qualifed changes to apply to a tool's <see cref="WcfIssuedTool"/> list, null if not applicable
        /// </summary>
        [DataMember]
        public WcfIssuedToolUpdate[] IssuedToolChanges { get; set; }
        /// <summary>
        /// Contains changes to apply to the corresponding tool's ToolStatus table entries
        /// </summary>
        [DataMember]
        public WcfToolStatusUpdate[] ToolStatusChanges { get; set; }
        /// <summary>
        /// Contains changes to apple to the corresponding tool's ToolMaintenance table entries
        ///     indexed by the combined values of both the toolId and the masterMaintenanceId
        /// </summary>
        [DataMember]
        public WcfToolMaintenance[] ToolMaintenanceChanges { get; set; }
        /// <summary>
        /// The change in quantity for the corresponding tool as a sum of the database value and this value, or null if unset
        /// </summary>
        [DataMember]
        public decimal? QuantityChange { get; set; }
        /// <summary>
        /// The id of the pocket that the tool should be moved into, or null if unset
        /// </summary>
        [DataMember]
        public int? PocketIdUpdate { get; set; }
        /// <summary>
        /// The tool ids comprising a rental checkout, or null if not applicable
        /// </summary>
        [DataMember]
        public int[] KitTools { get; set; }
        /// <summary>
        /// If this <see cref="WcfToolChangeUpdate"/> is to create a new tool, then this holds the default info to be used later. Otherwise, this is null.
        /// </summary>
        [DataMember]
        public WcfDefaultTool NewToolDefaultInfo { get; set; }

        /// <summary>
        /// Output all logging information, for trace mode
        /// </summary>
        /// <returns>A string containing relevent information for debugging</returns>
        public string LogInfo() {
            // The constructor replaces null arrays with empty ones, but a deserialized or assigned
            // instance may still carry nulls, which are skipped.
            var info = new StringBuilder();
            info.Append($"{nameof(Id)} = {Id}; ");
            if (ToolChange != null) {
                info.Append(ToolChange.LogInfo());
            }

            // Maintenance, status and issued-tool entries are appended one after another with no
            // separator between the sections.
            ToolMaintenanceChanges?.ToList().ForEach(m => info.Append(m.LogInfo()));

            ToolStatusChanges?.ToList().ForEach(s => info.Append(s.LogInfo()));

            IssuedToolChanges?.ToList().ForEach(t => info.Append(t.LogInfo()));

            // The change is a delta that is added to the stored quantity, not an absolute value;
            // for example, -2 lowers 5 to 3.
            if (QuantityChange.HasValue) {
                info.Append($"{nameof(QuantityChange)}: {QuantityChange}; ");
            }

            if (PocketIdUpdate.HasValue) {
                info.Append($"{nameof(PocketIdUpdate)}: {PocketIdUpdate}; ");
            }
       
            if(NewToolDefaultInfo != null) {
                info.Append("NewToolDefaultInfo: " + NewToolDefaultInfo.LogInfo());
            }

            if (KitTools != null) {
                // The ids are joined without a trailing "; ", so this section is always placed
                // last.
                info.Append("KitTools: " + string.Join(",", KitTools));
            }

            return info.ToString();
        }
       
        /// <summary>
        /// Construct a <see cref="WcfToolChangeUpdate"/>
        /// </summary>
        /// <param name="id">The integer id of the tool that is involved in the update</param>
        /// <param name="tool">Contains the <see cref="WcfTool"/> update for this call, or null if not applicable</param>
        /// <param name="issuedTools">If required by the tool's generic's Issued information, this parameter provides the list of divided items for the tool</param>
        /// <param name="toolStatuses">Contains changes to apply to the corresponding tool's ToolStatus table entries</param>
        /// <param name="toolMaintenances">Contains changes to apple to the corresponding tool's ToolMaintenance table entries
        ///     indexed by the combined values of both the toolId and the masterMaintenanceId</param>
        /// <param name="newToolDefaultInfo">If creating a new <see cref="WcfTool"/>, this supplies the default information, otherwise this is null.</param>
        /// <param name="kitTools">This is valid only if the tool is part of a rental checkout, and is a list of tool ids comprising the rental</param>
        /// <param name="newPocketId">Whether or not to update the pocket id, and if so what to update it to, or null if not applicable</param>
        public WcfToolChangeUpdate(int id, WcfTool tool = null, WcfIssuedToolUpdate[] issuedTools = null, WcfToolStatusUpdate[] toolStatuses = null,
                                   WcfToolMaintenance[] toolMaintenances = null, WcfDefaultTool newToolDefaultInfo = null, int[] kitTools = null, int? newPocketId = null) {
            // QuantityChange is not settable through this constructor and stays null.
            Id = id;
            ToolChange = tool;
            // Empty arrays replace null, so a constructed update lists no changes rather than null.
            IssuedToolChanges = issuedTools ?? new WcfIssuedToolUpdate[] { };
            ToolStatusChanges = toolStatuses ?? new WcfToolStatusUpdate[] { };
            ToolMaintenanceChanges = toolMaintenances ?? new WcfToolMaintenance[] { };
            NewToolDefaultInfo = newToolDefaultInfo;
            // KitTools and NewToolDefaultInfo stay null when they are not given; null means they
            // do not apply.
            KitTools = kitTools;
            PocketIdUpdate = newPocketId;
        }
    }
}
