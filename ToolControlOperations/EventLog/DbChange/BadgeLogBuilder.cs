/*
 * Builds event-log records for changes to an employee's badges. Each record names two people:
 * EmployeeId is the person who made the change, and AffectedEmployeeId with ParentAffEmpID is the
 * employee whose badge changed and that employee's home. Unlike the audit-type builders, no
 * DataType or location is set. The event time falls back to the current UTC time when eventTime is
 * null.
 */
using System;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.DbChange
{
	public class BadgeLogBuilder
	{
        public static WcfEventLog Added( DateTime? eventTime, int employeeId, int affectedEmployeeId,
            int affectedEmployeeHomeID, string badge )
        {
            return new WcfEventLog
            {
                Action = LogActions.DbChangeAffectedPersonnelBadgeAdded,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                AffectedEmployeeId = affectedEmployeeId,
                ParentAffEmpID = affectedEmployeeHomeID,
                Data = badge,
            };
        }

        public static WcfEventLog Deleted( DateTime? eventTime, int employeeId, int affectedEmployeeId,
            int affectedEmployeeHomeID, string badge )
        {
            return new WcfEventLog
            {
                Action = LogActions.DbChangeAffectedPersonnelBadgeDeleted,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                AffectedEmployeeId = affectedEmployeeId,
                ParentAffEmpID = affectedEmployeeHomeID,
                Data = badge,
            };
        }

        /// <summary>
        /// Data embeds the expiry as "{badge} ({expiry} (UTC))". The "g" pattern is the current
        /// culture's short date plus short time, so seconds are dropped and the text depends on the
        /// thread culture. The "(UTC)" tag is only a label, because expirationTime is formatted as
        /// given, so callers must pass a UTC value.
        /// </summary>
        public static WcfEventLog TemporaryAdded( DateTime? eventTime, int employeeId, int affectedEmployeeId,
            int affectedEmployeeHomeID, string badge, DateTime expirationTime )
        {
            return new WcfEventLog
            {
                Action = LogActions.DbChangeAffectedPersonnelTemporaryBadgeAdded,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                AffectedEmployeeId = affectedEmployeeId,
                ParentAffEmpID = affectedEmployeeHomeID,
                Data = $"{badge} ({expirationTime.ToString( "g" )} (UTC))",
            };
        }

        public static WcfEventLog TemporaryDeleted( DateTime? eventTime, int employeeId, int affectedEmployeeId,
            int affectedEmployeeHomeID, string badge )
        {
            return new WcfEventLog
            {
                Action = LogActions.DbChangeAffectedPersonnelTemporaryBadgeDeleted,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                AffectedEmployeeId = affectedEmployeeId,
                ParentAffEmpID = affectedEmployeeHomeID,
                Data = badge,
            };
        }

        /// <summary>
        /// The badge itself is not recorded here, only the old and new end times in the same "g"
        /// format, so two ends that differ only in seconds print the same. The unlabelled
        /// FormatDataFieldForChange is used because there is no name to serve as a label.
        /// </summary>
        public static WcfEventLog TemporaryAccessTimeChanged( DateTime? eventTime, int employeeId, int affectedEmployeeId,
            int affectedEmployeeHomeID, DateTime endWas, DateTime endIs )
        {
            return new WcfEventLog
            {
                Action = LogActions.DbChangeAffectedPersonnelTemporaryAccessTimeChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                AffectedEmployeeId = affectedEmployeeId,
                ParentAffEmpID = affectedEmployeeHomeID,
                Data = EventLog.FormatDataFieldForChange( endWas.ToString( "g" ), endIs.ToString( "g" ) ),
            };
        }
    }
}
