/*
 * Produces audit-log records for a maintenance counter or date that is kept either on a tool or on
 * a device location. Each method returns a new WcfEventLog filled from its arguments and stamps
 * DateTime.UtcNow when eventTime is null. The ten methods form five tool and device pairs that
 * share an action. Old and new values go through EventLog.FormatDataFieldForChangeWithLabel with
 * the maintenance type's custom text as the label. Only DataIDIs is assigned; DataIDWas is never
 * set.
 */
using System;

using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.DbChange
{
    /// <summary>
    /// Maintenance-counter audit entries. Tool variants set ToolId. Device variants leave it unset
    /// and put the device location in LocationSourceID. Both share the same actions and set
    /// DataType to MaintenanceTypes. DataIDIs holds the maintenance type id, and the custom text is
    /// the label in Data.
    /// </summary>
    public class ToolMaintenancesLogBuilder
    {
        /// <summary>
        /// Cycle counts arrive as strings and are not parsed; whatever text the caller passes
        /// reaches the formatter as given, labelled by the custom text.
        /// </summary>
        public static WcfEventLog ToolCyclesChanged(DateTime? eventTime, int employeeId, int toolId, int locationHomeId, int locationHomeParentId, int maintenanceTypeId, string maintenanceTypeCustomText, string cyclesWas, string cyclesIs)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolMaintenanceCyclesChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ToolId = toolId,
                LocationSourceID = locationHomeId,
                ParentSourceID = locationHomeParentId,
                DataType = EventLogDataTypes.MaintenanceTypes,
                DataIDIs = maintenanceTypeId,
                Data = EventLog.FormatDataFieldForChangeWithLabel(maintenanceTypeCustomText, cyclesWas, cyclesIs)
            };
        }

        /// <summary>
        /// The tool variant takes due dates as strings the caller has already formatted, while
        /// DeviceDateDueChanged formats DateTime values itself. The same moment can therefore
        /// appear as different text in tool and device entries.
        /// </summary>
        public static WcfEventLog ToolDateDueChanged(DateTime? eventTime, int employeeId, int toolId, int locationHomeId, int locationHomeParentId, int maintenanceTypeId, string maintenanceTypeCustomText, string dateDueWas, string dateDueIs)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolMaintenanceDateDueChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ToolId = toolId,
                LocationSourceID = locationHomeId,
                ParentSourceID = locationHomeParentId,
                DataType = EventLogDataTypes.MaintenanceTypes,
                DataIDIs = maintenanceTypeId,
                Data = EventLog.FormatDataFieldForChangeWithLabel(maintenanceTypeCustomText, dateDueWas, dateDueIs)
            };
        }

        /// <summary>
        /// Same layout as ToolDateDueChanged, with last-maintenance dates passed as strings under
        /// the DateLastMaintenanceChanged action.
        /// </summary>
        public static WcfEventLog ToolDateLastMaintenanceChanged(DateTime? eventTime, int employeeId, int toolId, int locationHomeId, int locationHomeParentId, int maintenanceTypeId, string maintenanceTypeCustomText, string dateLastMaintenanceChangedWas, string dateLastMaintenanceChangedIs)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolMaintenanceDateLastMaintenanceChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ToolId = toolId,
                LocationSourceID = locationHomeId,
                ParentSourceID = locationHomeParentId,
                DataType = EventLogDataTypes.MaintenanceTypes,
                DataIDIs = maintenanceTypeId,
                Data = EventLog.FormatDataFieldForChangeWithLabel(maintenanceTypeCustomText, dateLastMaintenanceChangedWas, dateLastMaintenanceChangedIs)
            };
        }

        /// <summary>
        /// Times-issued counts follow the cycle pattern: string was and is values labelled by the
        /// custom text, with the type id in DataIDIs.
        /// </summary>
        public static WcfEventLog ToolTimesIssuedsChanged(DateTime? eventTime, int employeeId, int toolId, int locationHomeId, int locationHomeParentId, int maintenanceTypeId, string maintenanceTypeCustomText, string timesIssuedWas, string timesIssuedIs)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolMaintenanceTimesIssuedChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ToolId = toolId,
                LocationSourceID = locationHomeId,
                ParentSourceID = locationHomeParentId,
                DataType = EventLogDataTypes.MaintenanceTypes,
                DataIDIs = maintenanceTypeId,
                Data = EventLog.FormatDataFieldForChangeWithLabel(maintenanceTypeCustomText, timesIssuedWas, timesIssuedIs)
            };
        }

        /// <summary>
        /// Use counts are recorded exactly like the other tool counters; only the action differs.
        /// </summary>
        public static WcfEventLog ToolUsesChanged(DateTime? eventTime, int employeeId, int toolId, int locationHomeId, int locationHomeParentId, int maintenanceTypeId, string maintenanceTypeCustomText, string usesWas, string usesIs)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolMaintenanceUsesChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ToolId = toolId,
                LocationSourceID = locationHomeId,
                ParentSourceID = locationHomeParentId,
                DataType = EventLogDataTypes.MaintenanceTypes,
                DataIDIs = maintenanceTypeId,
                Data = EventLog.FormatDataFieldForChangeWithLabel(maintenanceTypeCustomText, usesWas, usesIs)
            };
        }
        /// <summary>
        /// Writes the same ToolMaintenanceCyclesChanged action as the tool variant. The parent
        /// parameter keeps the name locationHomeParentId and maps to ParentSourceID just as it does
        /// there.
        /// </summary>
        public static WcfEventLog DeviceCyclesChanged(DateTime? eventTime, int employeeId, int locationId, int locationHomeParentId, int maintenanceTypeId, string maintenanceTypeCustomText, string cyclesWas, string cyclesIs)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolMaintenanceCyclesChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                LocationSourceID = locationId,
                ParentSourceID = locationHomeParentId,
                DataType = EventLogDataTypes.MaintenanceTypes,
                DataIDIs = maintenanceTypeId,
                Data = EventLog.FormatDataFieldForChangeWithLabel(maintenanceTypeCustomText, cyclesWas, cyclesIs)
            };
        }

        /// <summary>
        /// This is the only method here that takes DateTime values. Each one is formatted with the
        /// "g" pattern, which gives the short date followed by the short time of the current
        /// culture, so the stored text depends on the culture of the running thread.
        /// </summary>
        public static WcfEventLog DeviceDateDueChanged(DateTime? eventTime, int employeeId, int locationId, int locationHomeParentId, int maintenanceTypeId, string maintenanceTypeCustomText, DateTime dateDueWas, DateTime dateDueIs)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolMaintenanceDateDueChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                LocationSourceID = locationId,
                ParentSourceID = locationHomeParentId,
                DataType = EventLogDataTypes.MaintenanceTypes,
                DataIDIs = maintenanceTypeId,
                Data = EventLog.FormatDataFieldForChangeWithLabel(maintenanceTypeCustomText, dateDueWas.ToString("g"), dateDueIs.ToString("g"))
            };
        }

        /// <summary>
        /// Unlike DeviceDateDueChanged, this method takes last-maintenance dates as strings the
        /// caller has formatted and writes them as given.
        /// </summary>
        public static WcfEventLog DeviceDateLastMaintenanceChanged(DateTime? eventTime, int employeeId, int locationId, int locationHomeParentId, int maintenanceTypeId, string maintenanceTypeCustomText, string dateLastMaintenanceChangedWas, string dateLastMaintenanceChangedIs)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolMaintenanceDateLastMaintenanceChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                LocationSourceID = locationId,
                ParentSourceID = locationHomeParentId,
                DataType = EventLogDataTypes.MaintenanceTypes,
                DataIDIs = maintenanceTypeId,
                Data = EventLog.FormatDataFieldForChangeWithLabel(maintenanceTypeCustomText, dateLastMaintenanceChangedWas, dateLastMaintenanceChangedIs)
            };
        }

        /// <summary>
        /// Records a device times-issued change with the same field layout as DeviceCyclesChanged.
        /// </summary>
        public static WcfEventLog DeviceTimesIssuedsChanged(DateTime? eventTime, int employeeId, int locationId, int locationHomeParentId, int maintenanceTypeId, string maintenanceTypeCustomText, string timesIssuedWas, string timesIssuedIs)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolMaintenanceTimesIssuedChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                LocationSourceID = locationId,
                ParentSourceID = locationHomeParentId,
                DataType = EventLogDataTypes.MaintenanceTypes,
                DataIDIs = maintenanceTypeId,
                Data = EventLog.FormatDataFieldForChangeWithLabel(maintenanceTypeCustomText, timesIssuedWas, timesIssuedIs)
            };
        }

        /// <summary>
        /// Records a device use-count change; it differs from DeviceCyclesChanged only in the
        /// action and the values recorded.
        /// </summary>
        public static WcfEventLog DeviceUsesChanged(DateTime? eventTime, int employeeId, int locationId, int locationHomeParentId, int maintenanceTypeId, string maintenanceTypeCustomText, string usesWas, string usesIs)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolMaintenanceUsesChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                LocationSourceID = locationId,
                ParentSourceID = locationHomeParentId,
                DataType = EventLogDataTypes.MaintenanceTypes,
                DataIDIs = maintenanceTypeId,
                Data = EventLog.FormatDataFieldForChangeWithLabel(maintenanceTypeCustomText, usesWas, usesIs)
            };
        }
    }
}
