/*
 * Builds the event-log records that a device raises during tool sync and inventory updates. Each
 * record takes the device location as LocationSourceID and the employee, and uses the current UTC
 * time when no event time is given. The employee id is stored as passed, with no mapping of -1 to
 * null.
 */
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;
using System;

namespace ToolControlOperations.EventLog.Events.Device
{
	public static class ToolSyncLogBuilder
	{
        #region ToolSyncEvent
        /// <summary>
        /// The conflicting tool is stored in ToolId and the newly added tool in DataIDIs, with the
        /// contested tag text in Data. Keep this split, because DataType Tools is what marks
        /// DataIDIs as a tool id.
        /// </summary>
        public static WcfEventLog TagConflict( DateTime? eventTime, int locationSourceId, int employeeId, int conflictingToolId, int addedToolId, string tag )
        {
            return new WcfEventLog
            {
                Action = LogActions.EventDeviceSyncToolTagConflict,
                EventTime = eventTime ?? DateTime.UtcNow,
                LocationSourceID = locationSourceId,
                EmployeeId = employeeId,
                ToolId = conflictingToolId,
                DataType = EventLogDataTypes.Tools,
                DataIDIs = addedToolId,
                Data = tag,
            };
        }
        #endregion

        #region InventoryEvent
        /// <summary>
        /// The drawer-level inventory record carries the drawer number.
        /// </summary>
        public static WcfEventLog InventoryUpdatedDrawer( DateTime? eventTime, int locationSourceId, int employeeId, int drawer )
        {
            return new WcfEventLog
            {
                Action = LogActions.EventDeviceInventoryUpdatedDrawer,
                EventTime = eventTime ?? DateTime.UtcNow,
                LocationSourceID = locationSourceId,
                EmployeeId = employeeId,
                Drawer = drawer,
            };
        }

        /// <summary>
        /// The RFID inventory record sets no Drawer, so it cannot be tied to a single drawer.
        /// </summary>
        public static WcfEventLog InventoryUpdatedRFID( DateTime? eventTime, int locationSourceId, int employeeId )
        {
            return new WcfEventLog
            {
                Action = LogActions.EventDeviceInventoryUpdatedRFID,
                EventTime = eventTime ?? DateTime.UtcNow,
                LocationSourceID = locationSourceId,
                EmployeeId = employeeId,
            };
        }
        #endregion

    }
}
