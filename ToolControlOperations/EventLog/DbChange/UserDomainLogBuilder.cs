/*
 * Records a user domain being added or deleted, storing the domain name as raw Data at the root
 * location with no data type or id.
 */
using System;

using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.DbChange
{
    public class UserDomainLogBuilder
    {
        /// <summary>
        /// Data is the domain name itself, with no formatting helper, so it is stored exactly as
        /// passed; a null name gives a null Data.
        /// </summary>
        public static WcfEventLog Added(DateTime? eventTime, int employeeId, string domainName)
        {
            return new WcfEventLog
            {
                Action = LogActions.UserDomainAdded,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                Data = domainName,
            };
        }

        /// <summary>
        /// Writes the same fields as Added under the UserDomainDeleted action.
        /// </summary>
        public static WcfEventLog Deleted(DateTime? eventTime, int employeeId, string domainName)
        {
            return new WcfEventLog
            {
                Action = LogActions.UserDomainDeleted,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                Data = domainName
            };
        }
    }
}
