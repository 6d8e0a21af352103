/*
 * Builds a bare issue record that holds only the action, the current UTC time and the caller's
 * text, with no employee or location.
 */
using System;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.DbChange
{
	public static class EmailSupportLogBuilder
	{
		public static WcfEventLog ReportError( string data )
		{
			return new WcfEventLog
			{
				Action = LogActions.DbChangeIssue,
				EventTime = DateTime.UtcNow,
				Data = data,
			};
		}
	}
}
