/*
 * Builds event-log records for links between a master tool and its child tools. Every record uses
 * the root location as parent and DataType Tools, with the child id in DataIDWas and the parent id
 * in DataIDIs, so the was/is id slots carry the pair rather than an old and a new value. An
 * employeeId of -1 is stored as a null EmployeeId, which lets callers log a change with no
 * employee.
 */
using System;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.DbChange
{
    public static class MasterToolParentChildLogBuilder
    {
        public static WcfEventLog Added( DateTime? eventTime, int employeeId, int parentId, int childId )
        {
            return new WcfEventLog
            {
                Action = LogActions.DbChangeToolMasterToolAdded,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId == -1 ? (int?)null : employeeId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                DataType = EventLogDataTypes.Tools,
                DataIDWas = childId,
                DataIDIs = parentId,
            };
        }

        public static WcfEventLog Removed( DateTime? eventTime, int employeeId, int parentId, int childId )
        {
            return new WcfEventLog
            {
                Action = LogActions.DbChangeToolMasterToolRemoved,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId == -1 ? (int?)null : employeeId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                DataType = EventLogDataTypes.Tools,
                DataIDWas = childId,
                DataIDIs = parentId,
            };
        }

        /// <summary>
        /// An old quantity of zero prints as empty, so a first setting reads as blank to new value:
        /// 0 to 5 records was as empty and is as 5. The new quantity prints even when it is 0.
        /// decimal.ToString keeps the scale, so 5.00M prints as 5.00.
        /// </summary>
        public static WcfEventLog MinQuantityChanged( DateTime? eventTime, int employeeId, int parentId, int childId, 
            string minQuantityCustomText, decimal quantityWas, decimal quantityIs )
        {
            string was = quantityWas == 0M ? string.Empty : quantityWas.ToString();
            string isQty = quantityIs.ToString();

            return new WcfEventLog
            {
                Action = LogActions.DbChangeToolMasterToolMinQuantityChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId == -1 ? (int?)null : employeeId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                DataType = EventLogDataTypes.Tools,
                DataIDWas = childId,
                DataIDIs = parentId,
                Data = EventLog.FormatDataFieldForChangeWithLabel( minQuantityCustomText, was, isQty ),
            };
        }

        /// <summary>
        /// Both quantities are optional here, and null on either side prints as empty: null to 3
        /// records was as empty and is as 3, and 3 to null records is as empty. Unlike
        /// MinQuantityChanged, an old value of 0 still prints as 0.
        /// </summary>
        public static WcfEventLog ReloadQuantityChanged( DateTime? eventTime, int employeeId, int parentId, int childId, 
            string reloadQuantityCustomText, decimal? quantityWas, decimal? quantityIs )
        {
            string was = quantityWas == null ? string.Empty : quantityWas.ToString();
            string isQty = quantityIs == null ? string.Empty : quantityIs.ToString();

            return new WcfEventLog
            {
                Action = LogActions.DbChangeToolMasterToolReloadQuantityChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId == -1 ? (int?)null : employeeId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                DataType = EventLogDataTypes.Tools,
                DataIDWas = childId,
                DataIDIs = parentId,
                Data = EventLog.FormatDataFieldForChangeWithLabel( reloadQuantityCustomText, was, isQty ),
            };
        }
    }
}
