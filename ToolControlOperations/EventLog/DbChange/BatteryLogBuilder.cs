/*
 * Builds added and deleted event-log records for a battery, with its serial number in Data and the
 * caller's location and parent location rather than the root location. Added takes a nullable
 * employee id, so an addition can be logged with no employee, while Deleted requires one.
 */
using System;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.DbChange
{
	public class BatteryLogBuilder
	{
		public static WcfEventLog Added( DateTime? eventTime, int? employeeId, string serialnumber, int locationId, int parentLocationId )
		{
			return new WcfEventLog
			{
				Action = LogActions.DbChangeBatteryAdded,
				EventTime = eventTime ?? DateTime.UtcNow,
				EmployeeId = employeeId,
				Data = serialnumber,
				LocationSourceID = locationId,
				ParentSourceID = parentLocationId,
			};
		}

		public static WcfEventLog Deleted( DateTime? eventTime, int employeeId, string serialnumber, int locationId, int parentLocationId )
		{
			return new WcfEventLog
			{
				Action = LogActions.DbChangeBatteryDeleted,
				EventTime = eventTime ?? DateTime.UtcNow,
				EmployeeId = employeeId,
				Data = serialnumber,
				LocationSourceID = locationId,
				ParentSourceID = parentLocationId,
			};
		}
	}
}
