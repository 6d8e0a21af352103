/*
 * Builds the event-log records for changes to audit types, and each static method only creates and
 * returns a new WcfEventLog, so storing or sending it is left to the caller. Every record has the
 * same frame: an action code for the kind of change, the given event time or the current UTC time
 * when none is passed, the acting employee, the root location as parent, DataType AuditType, and
 * the audit type id in DataIDIs. Only Data differs between methods, from the bare name to a
 * labelled old/new pair built by the EventLog formatting helpers.
 */
using System;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.DbChange
{
    public static class AuditTypeLogBuilder
    {
        /// <summary>
        /// Data holds just the name, so an added record and a deleted record differ only in their
        /// action code.
        /// </summary>
        public static WcfEventLog Added( DateTime? eventTime, int employeeId, int id, string name )
        {
            return new WcfEventLog
            {
                Action = LogActions.DbChangeAuditTypeAdded,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                DataType = EventLogDataTypes.AuditType,
                DataIDIs = id,
                Data = name,
            };
        }

        public static WcfEventLog Deleted( DateTime? eventTime, int employeeId, int id, string name )
        {
            return new WcfEventLog
            {
                Action = LogActions.DbChangeAuditTypeDeleted,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                DataType = EventLogDataTypes.AuditType,
                DataIDIs = id,
                Data = name,
            };
        }

        /// <summary>
        /// The label joins name and language with no space, so name Torque and language en give the
        /// label Torque(en). Only the new message text is recorded, not the old one.
        /// </summary>
        public static WcfEventLog CustomTextChanged(
            DateTime? eventTime, int employeeId, int id, string name, string language, string messageIs )
        {
            return new WcfEventLog
            {
                Action = LogActions.DbChangeAuditTypeCustomTextChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                DataType = EventLogDataTypes.AuditType,
                DataIDIs = id,
                Data = EventLog.FormatDataFieldForNameWithLabel( $"{name}({language})", messageIs ),
            };
        }

        /// <summary>
        /// The name used as the label is passed separately from nameWas and nameIs, so the caller
        /// chooses which name heads the entry.
        /// </summary>
        public static WcfEventLog NameChanged( DateTime? eventTime, int employeeId, int id, string name, string nameWas, string nameIs )
        {
            return new WcfEventLog
            {
                Action = LogActions.DbChangeAuditTypeNameChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                DataType = EventLogDataTypes.AuditType,
                DataIDIs = id,
                Data = EventLog.FormatDataFieldForChangeWithLabel( name, nameWas, nameIs ),
            };
        }

        /// <summary>
        /// A null toolTypeWas becomes a null old value through ?., which covers an audit type that
        /// had no tool type before. The new value is always written as the enum member's name.
        /// </summary>
        public static WcfEventLog ToolTypeChanged( DateTime? eventTime, int employeeId, int id, string name,
            AuditToolTypes? toolTypeWas, AuditToolTypes toolTypeIs )
        {
            return new WcfEventLog
            {
                Action = LogActions.DbChangeAuditTypeToolTypeChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                DataType = EventLogDataTypes.AuditType,
                DataIDIs = id,
                Data = EventLog.FormatDataFieldForChangeWithLabel( name, toolTypeWas?.ToString(), toolTypeIs.ToString() ),
            };
        }

        /// <summary>
        /// The old confirmation type is handled the same way: null when there was none, otherwise
        /// the enum member's name.
        /// </summary>
        public static WcfEventLog ConfirmationTypeChanged( DateTime? eventTime, int employeeId, int id, string name,
            AuditConfirmationTypes? confirmationTypeWas, AuditConfirmationTypes confirmationTypeIs )
        {
            return new WcfEventLog
            {
                Action = LogActions.DbChangeAuditTypeConfirmationTypeChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                DataType = EventLogDataTypes.AuditType,
                DataIDIs = id,
                Data = EventLog.FormatDataFieldForChangeWithLabel( name, confirmationTypeWas?.ToString(), confirmationTypeIs.ToString() ),
            };
        }

        /// <summary>
        /// The old value is not passed in; it is taken as the opposite of the new one, so dualAudit
        /// true records was False and is True. Call this only when the flag has actually flipped.
        /// </summary>
        public static WcfEventLog DualAuditChanged( DateTime? eventTime, int employeeId, int id, string name, bool dualAudit )
        {
            return new WcfEventLog
            {
                Action = LogActions.DbChangeAuditTypeDualAuditChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                DataType = EventLogDataTypes.AuditType,
                DataIDIs = id,
                Data = EventLog.FormatDataFieldForChangeWithLabel( name, (!dualAudit).ToString(), dualAudit.ToString() ),
            };
        }
    }
}
