/*
 * Builds WcfEventLog records for audit sessions on a device: start, completion, failure, a second
 * user joining, and per-tool or per-drawer confirm and decline results. The start, completion,
 * failure, second-user and drawer records come from CreateEventLogDevice with an optional event
 * time. The two tool builders instead fill every field directly and always stamp the current UTC
 * time. Each confirm or decline record puts the audit type's id in DataIDIs, tags DataType as
 * AuditType, and writes a readable label-and-name line into Data.
 */
using System;
using ToolControlSystem;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;
using ToolControlSystem.LocalizedText;

namespace ToolControlOperations.EventLog.Events.Device
{
    public static class AuditLogBuilder
    {
        public static WcfEventLog Started(EventLogInfo deviceInfo, DateTime? eventTime = null)
        {
            return deviceInfo.CreateEventLogDevice(LogActions.StartedLog, eventTime);
        }

        public static WcfEventLog Completed(EventLogInfo deviceInfo, DateTime? eventTime = null)
        {
            return deviceInfo.CreateEventLogDevice(LogActions.CompletedLog, eventTime);
        }

        /// <summary>
        /// The problem text goes to the helper as its third argument, alongside the action and
        /// time.
        /// </summary>
        public static WcfEventLog Failed(EventLogInfo deviceInfo, string problemText, DateTime? eventTime = null)
        {
            return deviceInfo.CreateEventLogDevice(LogActions.FailedLog, eventTime, problemText);
        }

        /// <summary>
        /// The second user is recorded in AffectedEmployeeId, and EmployeeId stays as the helper
        /// set it.
        /// </summary>
        public static WcfEventLog SecondUser(EventLogInfo deviceInfo, int secondUserId, DateTime? eventTime = null)
        {
            var e = deviceInfo.CreateEventLogDevice(LogActions.SecondUserLog, eventTime);
            e.AffectedEmployeeId = secondUserId;

            return e;
        }

        /// <summary>
        /// Takes no event time, so EventTime is always DateTime.UtcNow at the moment of building.
        /// The session, device and acting employee come from info, and the issued-to employee goes
        /// into AffectedEmployeeId. The audit argument is dereferenced for Id and DisplayName, so
        /// it must not be null.
        /// </summary>
        public static WcfEventLog ToolConfirmed(EventLogInfo info, int toolId, int locationSourceId
            , int parentSourceId, int? issuedToEmployeeId, int? locationDestId
            , int? parentDestId, int? locationGenericId, string workOrder, int drawer, WcfAuditType audit)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolConfirmed,
                EventTime = DateTime.UtcNow,
                SessionID = info.SessionID,
                ToolId = toolId,
                DeviceID = info.DeviceLocationId,
                EmployeeId = info.CurrentEmployeeId,
                LocationSourceID = locationSourceId,
                ParentSourceID = parentSourceId,
                AffectedEmployeeId = issuedToEmployeeId,
                LocationDestID = locationDestId,
                ParentDestID = parentDestId,
                LocationGenericID = locationGenericId,
                WorkOrder = workOrder,
                Drawer = drawer,
                DataIDIs = audit.Id,
                DataType = EventLogDataTypes.AuditType,
                Data = GUIStrings.AuditType + ": " + audit.DisplayName
            };
        }

        /// <summary>
        /// Uses the same field mapping as ToolConfirmed and differs only in recording
        /// LogActions.ToolDeclined.
        /// </summary>
        public static WcfEventLog ToolDeclined(EventLogInfo info, int toolId, int locationSourceId
            , int parentSourceId, int? issuedToEmployeeId, int? locationDestId
            , int? parentDestId, int? locationGenericId, string workOrder, int drawer, WcfAuditType audit)
        {
            return new WcfEventLog()
            {
                Action = LogActions.ToolDeclined,
                EventTime = DateTime.UtcNow,
                SessionID = info.SessionID,
                ToolId = toolId,
                DeviceID = info.DeviceLocationId,
                EmployeeId = info.CurrentEmployeeId,
                LocationSourceID = locationSourceId,
                ParentSourceID = parentSourceId,
                AffectedEmployeeId = issuedToEmployeeId,
                LocationDestID = locationDestId,
                ParentDestID = parentDestId,
                LocationGenericID = locationGenericId,
                WorkOrder = workOrder,
                Drawer = drawer,
                DataIDIs = audit.Id,
                DataType = EventLogDataTypes.AuditType,
                Data = GUIStrings.AuditType + ": " + audit.DisplayName
            };
        }

        /// <summary>
        /// Data is the localized audit-type label, a colon and a space, then the display name; for
        /// a display name of Weekly, Data ends in ": Weekly". DrawerDeclined builds a record of the
        /// same shape.
        /// </summary>
        public static WcfEventLog DrawerConfirmed(EventLogInfo deviceInfo, int drawer, WcfAuditType audit, DateTime? eventTime = null)
        {
            var e = deviceInfo.CreateEventLogDevice(LogActions.DrawerConfirmed, eventTime);
            e.Drawer = drawer;
            e.DataIDIs = audit.Id;
            e.DataType = EventLogDataTypes.AuditType;
            e.Data = GUIStrings.AuditType + ": " + audit.DisplayName;

            return e;
        }

        public static WcfEventLog DrawerDeclined(EventLogInfo deviceInfo, int drawer, WcfAuditType audit, DateTime? eventTime = null)
        {
            var e = deviceInfo.CreateEventLogDevice(LogActions.DrawerDeclined, eventTime);
            e.Drawer = drawer;
            e.DataIDIs = audit.Id;
            e.DataType = EventLogDataTypes.AuditType;
            e.Data = GUIStrings.AuditType + ": " + audit.DisplayName;

            return e;
        }
    }
}
