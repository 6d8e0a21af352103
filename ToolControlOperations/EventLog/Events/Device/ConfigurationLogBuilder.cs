/*
 * Builds configuration start, completion and cancel records directly from a source location id,
 * with no device info, session or employee attached. Each sets only the action, the source
 * location and the event time, which falls back to DateTime.UtcNow when eventTime is null. Unlike
 * the calibration builders, none of these writes Data.
 */
using System;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.Events.Device
{
    public static class ConfigurationLogBuilder
    {
        public static WcfEventLog Started(DateTime? eventTime, int locationSourceId)
        {
            return new WcfEventLog
            {
                Action = LogActions.ConfigurationStartedLog,
                EventTime = eventTime ?? DateTime.UtcNow,
                LocationSourceID = locationSourceId
            };
        }

        public static WcfEventLog Completed(DateTime? eventTime, int locationSourceId)
        {
            return new WcfEventLog
            {
                Action = LogActions.ConfigurationCompletedLog,
                EventTime = eventTime ?? DateTime.UtcNow,
                LocationSourceID = locationSourceId
            };
        }

        public static WcfEventLog Canceled(DateTime? eventTime, int locationSourceId)
        {
            return new WcfEventLog
            {
                Action = LogActions.ConfigurationCanceledLog,
                EventTime = eventTime ?? DateTime.UtcNow,
                LocationSourceID = locationSourceId
            };
        }


    }
}
