/*
 * Records one pending change by type, target id, tool id and time. It has constructors for
 * target-only and tool-plus-secondary updates and a log line covering every field.
 */
using System;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    public class WcfPendingUpdate
    {
        public WcfPendingUpdate()
        { }
        /// <summary>
        /// Target-only form: ToolId is set to 0, and ID and LocationId keep their default of 0.
        /// </summary>
        public WcfPendingUpdate(PendingUpdateTypes type, int targetId, DateTime updateTime)
        {
            UpdateType = type;
            UpdateId = targetId;
            TimeUpdated = updateTime;
            ToolId = 0;
        }
        /// <summary>
        /// Tool-scoped form: the second id goes into UpdateId, so UpdateId holds the target in one
        /// constructor and the secondary record in the other.
        /// </summary>
        public WcfPendingUpdate(PendingUpdateTypes type, int toolId, int secondaryId, DateTime updateTime)
        {
            UpdateType = type;
            UpdateId = secondaryId;
            TimeUpdated = updateTime;
            ToolId = toolId;
        }

        public int ID { get; set; }
        public PendingUpdateTypes UpdateType { get; set; }
        public int UpdateId { get; set; }
        public int ToolId { get; set; }
        public int LocationId { get; set; }
        public DateTime TimeUpdated { get; set; }
        public string LogInfo()
        {
            var log = new System.Text.StringBuilder();
            log.Append(string.Format("{0} = {1}; ", nameof(ID), ID));
            log.Append(string.Format("{0} = {1}; ", nameof(UpdateType), UpdateType));
            log.Append(string.Format("{0} = {1}; ", nameof(UpdateId), UpdateId));
            log.Append(string.Format("{0} = {1}; ", nameof(ToolId), ToolId));
            log.Append(string.Format("{0} = {1}; ", nameof(LocationId), LocationId));
            // The last entry has no trailing space, and TimeUpdated is formatted with the current
            // culture.
            log.Append(string.Format("{0} = {1};", nameof(TimeUpdated), TimeUpdated));

            return log.ToString();
        }
    }

}
