/*
 * Builds event-log records for training runs on a device at two levels: drawer events store the
 * drawer number in Drawer, and tool events store the tool id in ToolId. Every record carries the
 * device location, the employee, the work order, and the optional destination and generic location
 * ids passed through as given. The event time falls back to the current UTC time. The started,
 * completed and failed events (plus new-tools for drawers) differ only in their action code.
 */
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;
using System;

namespace ToolControlOperations.EventLog.Events.Device
{
	public static class TrainingLogBuilder
	{
		/// <summary>
		/// Only the drawer start records the training options, as free text in Data; every later
		/// drawer and tool record leaves Data unset.
		/// </summary>
		public static WcfEventLog DrawerStarted( DateTime? eventTime, int locationSourceId, int employeeId, int drawer,
			int? locationDestId, int? locationGenericId, string workOrder, string trainingOptions )
		{
			return new WcfEventLog
			{
				Action = LogActions.EventDeviceTrainingDrawerStarted,
				EventTime = eventTime ?? DateTime.UtcNow,
				LocationSourceID = locationSourceId,
				EmployeeId = employeeId,
				Drawer = drawer,
				LocationDestID = locationDestId,
				LocationGenericID = locationGenericId,
				WorkOrder = workOrder,
				Data = trainingOptions,
			};
		}

		public static WcfEventLog DrawerCompleted( DateTime? eventTime, int locationSourceId, int employeeId, int drawer,
			int? locationDestId, int? locationGenericId, string workOrder )
		{
			return new WcfEventLog
			{
				Action = LogActions.EventDeviceTrainingDrawerCompleted,
				EventTime = eventTime ?? DateTime.UtcNow,
				LocationSourceID = locationSourceId,
				EmployeeId = employeeId,
				Drawer = drawer,
				LocationDestID = locationDestId,
				LocationGenericID = locationGenericId,
				WorkOrder = workOrder,
			};
		}

		public static WcfEventLog DrawerFailed( DateTime? eventTime, int locationSourceId, int employeeId, int drawer,
			int? locationDestId, int? locationGenericId, string workOrder )
		{
			return new WcfEventLog
			{
				Action = LogActions.EventDeviceTrainingDrawerFailed,
				EventTime = eventTime ?? DateTime.UtcNow,
				LocationSourceID = locationSourceId,
				EmployeeId = employeeId,
				Drawer = drawer,
				LocationDestID = locationDestId,
				LocationGenericID = locationGenericId,
				WorkOrder = workOrder,
			};
		}

		/// <summary>
		/// This has the same fields as the other drawer events, and only its action code tells it
		/// apart.
		/// </summary>
		public static WcfEventLog DrawerNewTools( DateTime? eventTime, int locationSourceId, int employeeId, int drawer,
			int? locationDestId, int? locationGenericId, string workOrder )
		{
			return new WcfEventLog
			{
				Action = LogActions.EventDeviceTrainingDrawerNewTools,
				EventTime = eventTime ?? DateTime.UtcNow,
				LocationSourceID = locationSourceId,
				EmployeeId = employeeId,
				Drawer = drawer,
				LocationDestID = locationDestId,
				LocationGenericID = locationGenericId,
				WorkOrder = workOrder,
			};
		}

		/// <summary>
		/// Tool events set ToolId and leave Drawer unset, so a tool-level record does not say which
		/// drawer the tool was in.
		/// </summary>
		public static WcfEventLog ToolStarted( DateTime? eventTime, int locationSourceId, int employeeId, int toolId, 
			int? locationDestId, int? locationGenericId, string workOrder )
		{
			return new WcfEventLog
			{
				Action = LogActions.EventDeviceTrainingToolStarted,
				EventTime = eventTime ?? DateTime.UtcNow,
				LocationSourceID = locationSourceId,
				EmployeeId = employeeId,
				ToolId = toolId,
				LocationDestID = locationDestId,
				LocationGenericID = locationGenericId,
				WorkOrder = workOrder,
			};
		}

		public static WcfEventLog ToolCompleted( DateTime? eventTime, int locationSourceId, int employeeId, int toolId, 
			int? locationDestId, int? locationGenericId, string workOrder )
		{
			return new WcfEventLog
			{
				Action = LogActions.EventDeviceTrainingToolCompleted,
				EventTime = eventTime ?? DateTime.UtcNow,
				LocationSourceID = locationSourceId,
				EmployeeId = employeeId,
				ToolId = toolId,
				LocationDestID = locationDestId,
				LocationGenericID = locationGenericId,
				WorkOrder = workOrder,
			};
		}

		/// <summary>
		/// A failed tool record has no reason or detail in Data, so the action code is the only
		/// sign of the failure.
		/// </summary>
		public static WcfEventLog ToolFailed( DateTime? eventTime, int locationSourceId, int employeeId, int toolId,
			int? locationDestId, int? locationGenericId, string workOrder )
		{
			return new WcfEventLog
			{
				Action = LogActions.EventDeviceTrainingToolFailed,
				EventTime = eventTime ?? DateTime.UtcNow,
				LocationSourceID = locationSourceId,
				EmployeeId = employeeId,
				ToolId = toolId,
				LocationDestID = locationDestId,
				LocationGenericID = locationGenericId,
				WorkOrder = workOrder,
			};
		}
	}
}
