/*
 * Builds WcfEventLog entries for when an employee is added as, or removed from being, a contact of
 * a location. Both methods set the same fields and differ only in Action. The location and its
 * parent fill the source side, and the affected employee's home location goes into ParentAffEmpID.
 */
using System;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.DbChange
{
    /// <summary>
    /// Declared as a non-static class but holds only static methods, so it is used without creating
    /// an instance. Unlike the other builders, it sets no DataType, DataIDIs or Data.
    /// </summary>
    public class LocationContactLogBuilder
    {
        public static WcfEventLog Added(DateTime? eventTime, int employeeId, int affectedEmployeeId, int affectedEmployeeHomeLocId, int locationId, int parentLocationId)
        {
            return new WcfEventLog
            {
                Action = LogActions.LocationContactAdded,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                LocationSourceID = locationId,
                ParentSourceID = parentLocationId,
                AffectedEmployeeId = affectedEmployeeId,
                ParentAffEmpID = affectedEmployeeHomeLocId
            };
        }

        public static WcfEventLog Deleted(DateTime? eventTime, int employeeId, int affectedEmployeeId, int affectedEmployeeHomeLocId, int locationId, int parentLocationId)
        {
            return new WcfEventLog
            {
                Action = LogActions.LocationContactDeleted,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                LocationSourceID = locationId,
                ParentSourceID = parentLocationId,
                AffectedEmployeeId = affectedEmployeeId,
                ParentAffEmpID = affectedEmployeeHomeLocId
            };
        }
    }
}
