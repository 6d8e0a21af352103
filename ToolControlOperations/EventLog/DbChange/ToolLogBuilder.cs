/*
 * Builds audit-log records for changes to a tool. Each static method fills a new WcfEventLog with
 * one LogActions value and the ids of the acting employee, the tool, and its home location and
 * parent, then returns it without storing it. Callers pass eventTime to record a known moment, or
 * null to stamp the entry with DateTime.UtcNow when the method runs. Old and new text values are
 * packed into Data through the EventLog formatting helpers. Id-valued changes use DataType with
 * DataIDWas and DataIDIs instead, and a home move uses the destination location fields.
 */
using System;

using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.DbChange
{
    /// <summary>
    /// Holds no state and every method is static, so calls may be made in any order.
    /// </summary>
    public class ToolLogBuilder
    {
        /// <summary>
        /// The home location id goes to LocationSourceID and its parent to ParentSourceID. Every
        /// method here except HomeLocationChanged uses this mapping. No Data is set.
        /// </summary>
        public static WcfEventLog Added(DateTime? eventTime, int employeeId, int toolId, int locationHomeId, int parentSourceId)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolAdded,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ToolId = toolId,
                ParentSourceID = parentSourceId,
                LocationSourceID = locationHomeId
            };
        }

        /// <summary>
        /// Writes the same fields as Added with a different action, so the entry keeps the tool's
        /// home location at the moment of deactivation.
        /// </summary>
        public static WcfEventLog Deactivated(DateTime? eventTime, int employeeId, int toolId, int locationHomeId, int parentSourceId)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolDeactivated,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ToolId = toolId,
                ParentSourceID = parentSourceId,
                LocationSourceID = locationHomeId
            };
        }

        /// <summary>
        /// Mirror of Deactivated under ToolReactivated; apart from the home location, no before or
        /// after state is recorded.
        /// </summary>
        public static WcfEventLog Reactivated(DateTime? eventTime, int employeeId, int toolId, int locationHomeId, int parentSourceId)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolReactivated,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ToolId = toolId,
                ParentSourceID = parentSourceId,
                LocationSourceID = locationHomeId
            };
        }

        /// <summary>
        /// Data holds the old and new custom id from EventLog.FormatDataFieldForChange, passed in
        /// was-then-is order; swapping the two arguments would invert the recorded change.
        /// </summary>
        public static WcfEventLog CustomIdChanged(DateTime? eventTime, int employeeId, int toolId, int locationHomeId, string customIdWas, string customIdIs, int parentSourceId)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolCustomIdChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ToolId = toolId,
                ParentSourceID = parentSourceId,
                LocationSourceID = locationHomeId,
                Data = EventLog.FormatDataFieldForChange(customIdWas, customIdIs)
            };
        }

        /// <summary>
        /// The previous location and parent go to LocationSourceID and ParentSourceID and may be
        /// null. The new ones go to LocationDestID and ParentDestID, which are always set because
        /// those parameters are non-nullable.
        /// </summary>
        public static WcfEventLog HomeLocationChanged(DateTime? eventTime, int employeeId, int toolId, int? locationIdWas, int? parentIdWas, int locationIdIs, int parentIdIs)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolHomeLocationChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ToolId = toolId,
                LocationSourceID = locationIdWas,
                ParentSourceID = parentIdWas,
                LocationDestID = locationIdIs,
                ParentDestID = parentIdIs
            };
        }

        /// <summary>
        /// Stores ids rather than names in DataIDWas and DataIDIs, tagged MasterTools, so the
        /// names can be resolved when the entry is read. masterToolIdWas is null when the tool had
        /// no master before.
        /// </summary>
        public static WcfEventLog MasterToolChanged(DateTime? eventTime, int employeeId, int toolId, int locationHomeId, int? masterToolIdWas, int masterToolIdIs, int parentSourceId)
        {
            // Location and parent use the same mapping as Added, and DataIDIs cannot be null
            // because masterToolIdIs is a plain int.
            return new WcfEventLog
            {
                Action = LogActions.ToolMasterToolChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ToolId = toolId,
                ParentSourceID = parentSourceId,
                LocationSourceID = locationHomeId,
                DataType = EventLogDataTypes.MasterTools,
                DataIDWas = masterToolIdWas,
                DataIDIs = masterToolIdIs
            };
        }

        /// <summary>
        /// The entry is written under the MemoryToolSetStart action with DataType Pockets, not
        /// under a Tool-prefixed action. Either pocket id may be null and is stored as given.
        /// DeviceID is always filled from deviceId, while SessionID stays null when no session is
        /// passed.
        /// </summary>
        public static WcfEventLog PocketIdChanged(DateTime? eventTime, int employeeId, int toolId, int? pocketIdWas, int? pocketIdIs, int locationHomeId, int parentSourceId, int? sessionId, int deviceId)
        {
            return new WcfEventLog
            {
                Action = LogActions.MemoryToolSetStart,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                DataType = EventLogDataTypes.Pockets,
                DataIDWas = pocketIdWas,
                DataIDIs = pocketIdIs,
                ParentSourceID = parentSourceId,
                LocationSourceID = locationHomeId,
                ToolId = toolId,
                DeviceID = deviceId,
                SessionID = sessionId
            };
        }

        /// <summary>
        /// Quantities arrive as strings and reach FormatDataFieldForChange without parsing, so the
        /// caller decides their formatting.
        /// </summary>
        public static WcfEventLog QuantityChanged(DateTime? eventTime, int employeeId, int toolId, int locationHomeId, string quantityWas, string quantityIs, int parentSourceId)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolQuantityChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ToolId = toolId,
                ParentSourceID = parentSourceId,
                LocationSourceID = locationHomeId,
                Data = EventLog.FormatDataFieldForChange(quantityWas, quantityIs)
            };
        }

        /// <summary>
        /// The field title is passed as the label to FormatDataFieldForChangeWithLabel, so Data
        /// keeps the title supplied at the time of the change next to the old and new values.
        /// </summary>
        public static WcfEventLog UserDefinedField01Change(DateTime? eventTime, int employeeId, int toolId, int locationHomeId, string userDefinedField01Title, string userDefinedField01Was, string userDefinedField01Is, int parentSourceId)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolUserDefinedField01Change,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ToolId = toolId,
                ParentSourceID = parentSourceId,
                LocationSourceID = locationHomeId,
                Data = EventLog.FormatDataFieldForChangeWithLabel(userDefinedField01Title, userDefinedField01Was, userDefinedField01Is)
            };
        }

        /// <summary>
        /// Same as UserDefinedField01Change apart from the action; the title argument likewise
        /// becomes the label inside Data.
        /// </summary>
        public static WcfEventLog UserDefinedField02Change(DateTime? eventTime, int employeeId, int toolId, int locationHomeId, string userDefinedField02Title, string userDefinedField02Was, string userDefinedField02Is, int parentSourceId)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolUserDefinedField02Change,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ToolId = toolId,
                ParentSourceID = parentSourceId,
                LocationSourceID = locationHomeId,
                Data = EventLog.FormatDataFieldForChangeWithLabel(userDefinedField02Title, userDefinedField02Was, userDefinedField02Is)
            };
        }

        /// <summary>
        /// Same layout as CustomIdChanged, with the old and new serial numbers in Data.
        /// </summary>
        public static WcfEventLog SerialNumberChanged(DateTime? eventTime, int employeeId, int toolId, int locationHomeId, string serialNumberWas, string serialNumberIs, int parentSourceId)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolSerialNumberChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ToolId = toolId,
                ParentSourceID = parentSourceId,
                LocationSourceID = locationHomeId,
                Data = EventLog.FormatDataFieldForChange(serialNumberWas, serialNumberIs)
            };
        }

        public static WcfEventLog ColorTagAdded(DateTime? eventTime, int employeeId, int toolId, int locationHomeId, int colorTag, int parentSourceId)
        {
            // Data is the tag value in uppercase hexadecimal with no prefix or padding: 255
            // becomes "FF" and 4096 becomes "1000". A negative int is written in its 32-bit
            // two's-complement form, so -1 becomes "FFFFFFFF".
            return new WcfEventLog
            {
                Action = LogActions.ToolColorTagAdded,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ToolId = toolId,
                ParentSourceID = parentSourceId,
                LocationSourceID = locationHomeId,
                Data = colorTag.ToString("X")
            };
        }

        public static WcfEventLog ColorTagDeleted(DateTime? eventTime, int employeeId, int toolId, int locationHomeId, int colorTagWas, int parentSourceId)
        {
            // Stores only the removed tag, in the same hexadecimal form as ColorTagAdded, so an
            // add and a later delete of one tag carry identical Data text.
            return new WcfEventLog
            {
                Action = LogActions.ToolColorTagDeleted,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ToolId = toolId,
                ParentSourceID = parentSourceId,
                LocationSourceID = locationHomeId,
                Data = colorTagWas.ToString("X")
            };
        }
    }
}
