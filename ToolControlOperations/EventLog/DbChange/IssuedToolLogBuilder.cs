/*
 * Builds WcfEventLog entries that describe changes to an issued-tool record, with one static
 * factory method for each kind of change. Each method copies the tool, destination location,
 * generic, work order and record id from the WcfIssuedTool it is given, and usually the affected
 * employee too. The caller supplies the acting employee, the source and parent location ids, and
 * any prior value needed to show what changed. The methods share no state and can be called in any
 * order. Each one returns a new log object and does nothing else with it, so storing or sending
 * the entry is up to the caller.
 */
using System;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.DbChange
{
    /// <summary>
    /// Every builder here sets DataType to IssuedTools and DataIDIs to the issued tool's Id, which
    /// ties each entry to that record. A null WcfIssuedTool argument throws NullReferenceException
    /// on the first member read, because no method checks it.
    /// </summary>
    public static class IssuedToolLogBuilder
    {
        /// <summary>
        /// AffectedEmployeeId comes from employeeIdWas, not from issuedToolIs.EmployeeId. The entry
        /// therefore names the employee passed in separately, while every other tool field is read
        /// from issuedToolIs.
        /// </summary>
        public static WcfEventLog EmployeeRemoved(DateTime? eventTime, int employeeId, WcfIssuedTool issuedToolIs, int locationHomeId, int locationSourceParentId, int? locationDestParentId, int employeeIdWas)
        {
            return new WcfEventLog
            {
                Action = LogActions.LocationIssuedToolRemovedEmployee,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,

                AffectedEmployeeId = employeeIdWas,

                ToolId = issuedToolIs.ToolId,

                ParentSourceID = locationSourceParentId,
                LocationSourceID = locationHomeId,

                ParentDestID = locationDestParentId,
                LocationDestID = issuedToolIs.LocationId,

                LocationGenericID = issuedToolIs.GenericId,

                WorkOrder = issuedToolIs.WorkOrder,

                DataType = EventLogDataTypes.IssuedTools,
                DataIDIs = issuedToolIs.Id
            };
        }

        /// <summary>
        /// Unlike EmployeeRemoved, the affected employee is read from issuedToolIs.EmployeeId, the
        /// employee now held on the record.
        /// </summary>
        public static WcfEventLog EmployeeAdded(DateTime? eventTime, int employeeId, WcfIssuedTool issuedToolIs, int locationHomeId, int locationSourceParentId, int? locationDestParentId)
        {
            return new WcfEventLog
            {
                Action = LogActions.LocationIssuedToolAddedEmployee,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,

                AffectedEmployeeId = issuedToolIs.EmployeeId,

                ToolId = issuedToolIs.ToolId,

                ParentSourceID = locationSourceParentId,
                LocationSourceID = locationHomeId,

                ParentDestID = locationDestParentId,
                LocationDestID = issuedToolIs.LocationId,

                LocationGenericID = issuedToolIs.GenericId,

                WorkOrder = issuedToolIs.WorkOrder,

                DataType = EventLogDataTypes.IssuedTools,
                DataIDIs = issuedToolIs.Id
            };
        }

        /// <summary>
        /// Takes the record before the change. ToolId, LocationDestID, LocationGenericID, WorkOrder
        /// and DataIDIs therefore describe the prior state, including the generic being removed.
        /// </summary>
        public static WcfEventLog GenericRemoved(DateTime? eventTime, int employeeId, WcfIssuedTool issuedToolWas, int locationHomeId, int locationSourceParentId, int? locationDestParentId)
        {
            return new WcfEventLog
            {
                Action = LogActions.LocationIssuedToolRemovedGeneric,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,

                AffectedEmployeeId = issuedToolWas.EmployeeId,

                ToolId = issuedToolWas.ToolId,

                ParentSourceID = locationSourceParentId,
                LocationSourceID = locationHomeId,

                ParentDestID = locationDestParentId,
                LocationDestID = issuedToolWas.LocationId,

                LocationGenericID = issuedToolWas.GenericId,

                WorkOrder = issuedToolWas.WorkOrder,

                DataType = EventLogDataTypes.IssuedTools,
                DataIDIs = issuedToolWas.Id
            };
        }

        /// <summary>
        /// Reads the record after the change, so LocationGenericID holds the generic that was just
        /// assigned.
        /// </summary>
        public static WcfEventLog GenericAdded(DateTime? eventTime, int employeeId, WcfIssuedTool issuedToolIs, int locationHomeId, int locationSourceParentId, int? locationDestParentId)
        {
            return new WcfEventLog
            {
                Action = LogActions.LocationIssuedToolAddedGeneric,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,

                AffectedEmployeeId = issuedToolIs.EmployeeId,

                ToolId = issuedToolIs.ToolId,

                ParentSourceID = locationSourceParentId,
                LocationSourceID = locationHomeId,

                ParentDestID = locationDestParentId,
                LocationDestID = issuedToolIs.LocationId,

                LocationGenericID = issuedToolIs.GenericId,

                WorkOrder = issuedToolIs.WorkOrder,

                DataType = EventLogDataTypes.IssuedTools,
                DataIDIs = issuedToolIs.Id
            };
        }

        /// <summary>
        /// Records only the action and the tool's current fields. No Data or Quantity is set, so
        /// both stay at whatever default WcfEventLog gives them.
        /// </summary>
        public static WcfEventLog InTransitDisabled(DateTime? eventTime, int employeeId, WcfIssuedTool issuedToolIs, int locationHomeId, int locationSourceParentId, int? locationDestParentId)
        {
            return new WcfEventLog
            {
                Action = LogActions.LocationIssuedToolInTransitDisabled,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,

                AffectedEmployeeId = issuedToolIs.EmployeeId,

                ToolId = issuedToolIs.ToolId,

                ParentSourceID = locationSourceParentId,
                LocationSourceID = locationHomeId,

                ParentDestID = locationDestParentId,
                LocationDestID = issuedToolIs.LocationId,

                LocationGenericID = issuedToolIs.GenericId,

                WorkOrder = issuedToolIs.WorkOrder,
                
                DataType = EventLogDataTypes.IssuedTools,
                DataIDIs = issuedToolIs.Id
            };
        }

        /// <summary>
        /// Data pairs the previous issued time with issuedToolIs.IssuedTime under the label "UTC:
        /// ", old value first. Both go through DateTime.ToString(), which formats with the current
        /// culture, so the stored text varies with the machine's culture settings.
        /// </summary>
        public static WcfEventLog IssuedTimeChanged(DateTime? eventTime, int employeeId, WcfIssuedTool issuedToolIs, int locationHomeId, int locationSourceParentId, int? locationDestParentId, DateTime issuedTimeWas)
        {
            return new WcfEventLog
            {
                Action = LogActions.LocationIssuedToolAddedIssuedTime,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,

                AffectedEmployeeId = issuedToolIs.EmployeeId,

                ToolId = issuedToolIs.ToolId,

                ParentSourceID = locationSourceParentId,
                LocationSourceID = locationHomeId,

                ParentDestID = locationDestParentId,
                LocationDestID = issuedToolIs.LocationId,

                LocationGenericID = issuedToolIs.GenericId,

                WorkOrder = issuedToolIs.WorkOrder,

                Data = EventLog.FormatDataFieldForChangeWithLabel("UTC: ", issuedTimeWas.ToString(), issuedToolIs.IssuedTime.ToString()),

                DataType = EventLogDataTypes.IssuedTools,
                DataIDIs = issuedToolIs.Id
            };
        }

        /// <summary>
        /// Reads the record as it was, so LocationDestID is the location being taken off the issued
        /// tool.
        /// </summary>
        public static WcfEventLog LocationRemoved(DateTime? eventTime, int employeeId, WcfIssuedTool issuedToolWas, int locationHomeId, int locationSourceParentId, int? locationDestParentId)
        {
            return new WcfEventLog
            {
                Action = LogActions.LocationIssuedToolRemovedLocation,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,

                AffectedEmployeeId = issuedToolWas.EmployeeId,

                ToolId = issuedToolWas.ToolId,

                ParentSourceID = locationSourceParentId,
                LocationSourceID = locationHomeId,

                ParentDestID = locationDestParentId,
                LocationDestID = issuedToolWas.LocationId,

                LocationGenericID = issuedToolWas.GenericId,

                WorkOrder = issuedToolWas.WorkOrder,

                DataType = EventLogDataTypes.IssuedTools,
                DataIDIs = issuedToolWas.Id
            };
        }

        /// <summary>
        /// Reads the record after the change, so LocationDestID is the newly set location.
        /// </summary>
        public static WcfEventLog LocationAdded(DateTime? eventTime, int employeeId, WcfIssuedTool issuedToolIs, int locationHomeId, int locationSourceParentId, int? locationDestParentId)
        {
            return new WcfEventLog
            {
                Action = LogActions.LocationIssuedToolAddedLocation,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,

                AffectedEmployeeId = issuedToolIs.EmployeeId,

                ToolId = issuedToolIs.ToolId,

                ParentSourceID = locationSourceParentId,
                LocationSourceID = locationHomeId,

                ParentDestID = locationDestParentId,
                LocationDestID = issuedToolIs.LocationId,

                LocationGenericID = issuedToolIs.GenericId,

                WorkOrder = issuedToolIs.WorkOrder,

                DataType = EventLogDataTypes.IssuedTools,
                DataIDIs = issuedToolIs.Id
            };
        }

        /// <summary>
        /// Quantity holds the signed difference, new minus old, while Data keeps both absolute
        /// values. For example, going from 5 to 3 stores Quantity -2 and passes "5" and "3" to
        /// FormatDataFieldForChange. An unchanged quantity yields 0.
        /// </summary>
        public static WcfEventLog QuantityChanged(DateTime? eventTime, int employeeId, WcfIssuedTool issuedToolIs, int locationHomeId, int locationSourceParentId, int? locationDestParentId, decimal quantityWas)
        {
            return new WcfEventLog
            {
                Action = LogActions.LocationIssuedToolQuantityChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,

                AffectedEmployeeId = issuedToolIs.EmployeeId,

                ToolId = issuedToolIs.ToolId,

                ParentSourceID = locationSourceParentId,
                LocationSourceID = locationHomeId,

                ParentDestID = locationDestParentId,
                LocationDestID = issuedToolIs.LocationId,

                LocationGenericID = issuedToolIs.GenericId,

                WorkOrder = issuedToolIs.WorkOrder,

                Quantity = issuedToolIs.Quantity - quantityWas,

                DataType = EventLogDataTypes.IssuedTools,
                DataIDIs = issuedToolIs.Id,

                Data = EventLog.FormatDataFieldForChange(quantityWas.ToString(), issuedToolIs.Quantity.ToString())
            };
        }

        /// <summary>
        /// The WorkOrder field already holds the new value from issuedToolIs, so the old value
        /// survives only in Data, where it is passed first to FormatDataFieldForChange. A null
        /// workOrderWas is passed through as is.
        /// </summary>
        public static WcfEventLog WorkOrderChanged(
            DateTime? eventTime, int employeeId, WcfIssuedTool issuedToolIs, int locationHomeId, 
            int locationSourceParentId, int? locationDestParentId, string workOrderWas)
        {
            return new WcfEventLog
            {
                Action = LogActions.LocationIssuedToolWorkOrderChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,

                AffectedEmployeeId = issuedToolIs.EmployeeId,

                ToolId = issuedToolIs.ToolId,

                ParentSourceID = locationSourceParentId,
                LocationSourceID = locationHomeId,

                ParentDestID = locationDestParentId,
                LocationDestID = issuedToolIs.LocationId,

                LocationGenericID = issuedToolIs.GenericId,

                WorkOrder = issuedToolIs.WorkOrder,

                DataType = EventLogDataTypes.IssuedTools,
                DataIDIs = issuedToolIs.Id,

                Data = EventLog.FormatDataFieldForChange(workOrderWas, issuedToolIs.WorkOrder)
            };
        }

        /// <summary>
        /// Unlike the change builders above, the source location comes from locationSourceId rather
        /// than a home location. The entry also carries the session and device ids, and a null
        /// sessionId leaves SessionID null.
        /// </summary>
        public static WcfEventLog Added(
            DateTime? eventTime, int employeeId, WcfIssuedTool issuedTool,
            int locationSourceId, int locationSourceParentId, int? locationDestParentId,
            decimal quantityToIssue, int? sessionId, int deviceId)
        {
            // quantityToIssue is stored both as Quantity and as its text in Data. For example,
            // 4.5m gives Quantity 4.5 and Data "4.5", though decimal formatting follows the
            // current culture and may use a comma instead.
            return new WcfEventLog
            {
                Action = LogActions.LocationIssuedToolAdded,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,

                AffectedEmployeeId = issuedTool.EmployeeId,

                ToolId = issuedTool.ToolId,

                ParentSourceID = locationSourceParentId,
                LocationSourceID = locationSourceId,

                ParentDestID = locationDestParentId,
                LocationDestID = issuedTool.LocationId,

                LocationGenericID = issuedTool.GenericId,

                WorkOrder = issuedTool.WorkOrder,

                Quantity = quantityToIssue,

                SessionID = sessionId,

                DeviceID = deviceId,

                DataType = EventLogDataTypes.IssuedTools,
                DataIDIs = issuedTool.Id,
                Data = quantityToIssue.ToString()
            };
        }

        /// <summary>
        /// Quantity holds only the amount returned, while Data joins it with oldQuantity. For
        /// example, returning 2 of 5 gives Data "2 / 5". Decimal text keeps its scale, so 2.00m
        /// appears as "2.00".
        /// </summary>
        public static WcfEventLog Returned(
            DateTime? eventTime, int employeeId, WcfIssuedTool issuedTool,
            int locationSourceId, int locationSourceParentId, int? locationDestParentId,
            decimal quantityToReturn, decimal oldQuantity, int? sessionId, int deviceId)
        {
            return new WcfEventLog
            {
                Action = LogActions.LocationIssuedToolReturned,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,

                AffectedEmployeeId = issuedTool.EmployeeId,

                ToolId = issuedTool.ToolId,

                ParentSourceID = locationSourceParentId,
                LocationSourceID = locationSourceId,

                ParentDestID = locationDestParentId,
                LocationDestID = issuedTool.LocationId,

                LocationGenericID = issuedTool.GenericId,

                WorkOrder = issuedTool.WorkOrder,

                Quantity = quantityToReturn,

                SessionID = sessionId,

                DeviceID = deviceId,

                Data = $"{quantityToReturn.ToString()} / {oldQuantity.ToString()}",

                DataType = EventLogDataTypes.IssuedTools,
                DataIDIs = issuedTool.Id
            };
        }

        /// <summary>
        /// Carries the session and device ids like Added and Returned, but sets no Quantity or
        /// Data. The entry records only who acted, where, and on which tool and record.
        /// </summary>
        public static WcfEventLog BadStatus(DateTime? eventTime, int employeeId, WcfIssuedTool issuedTool,
            int locationSourceId, int locationSourceParentId, int? locationDestParentId, int? sessionId, int deviceId)
        {
            return new WcfEventLog
            {
                Action = LogActions.LocationIssuedToolSetBadStatus,
                EventTime = eventTime ?? DateTime.UtcNow,

                ParentSourceID = locationSourceParentId,
                LocationSourceID = locationSourceId,

                EmployeeId = employeeId,

                AffectedEmployeeId = issuedTool.EmployeeId,

                ToolId = issuedTool.ToolId,

                ParentDestID = locationDestParentId,
                LocationDestID = issuedTool.LocationId,

                LocationGenericID = issuedTool.GenericId,

                WorkOrder = issuedTool.WorkOrder,

                DataType = EventLogDataTypes.IssuedTools,
                SessionID = sessionId,

                DeviceID = deviceId,

                DataIDIs = issuedTool.Id
            };
        }
    }
}
