/*
 * Builds battery ejected and inserted records through CreateEventLogDevice, passing the battery
 * serial number as the helper's extra text argument. Both methods take eventTime first and without
 * a default, so callers must supply it.
 */
using System;
using ToolControlSystem;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.Events.Device
{
    public static class BatteryLogBuilder
    {

        public static WcfEventLog Ejected(DateTime? eventTime, string batterySerialNumber, EventLogInfo deviceInfo)
        {
            return deviceInfo.CreateEventLogDevice(LogActions.BatteryEjectedLog, eventTime, batterySerialNumber);
        }

        public static WcfEventLog Inserted(DateTime? eventTime, string batterySerialNumber, EventLogInfo deviceInfo)
        {
            return deviceInfo.CreateEventLogDevice(LogActions.BatteryInsertedLog, eventTime, batterySerialNumber);
        }

    }
}
