/*
 * Builds calibration start, completion and cancel records directly, without device info. Only the
 * action, time and source location are set, and every other field keeps its default. A null
 * eventTime falls back to DateTime.UtcNow at build time.
 */
using System;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.Events.Device
{
    public static class CalibrationLogBuilder
    {
        /// <summary>
        /// Stores the calibration type string in Data; only the start record carries it.
        /// </summary>
        public static WcfEventLog Started(DateTime? eventTime, int locationSourceId, string calibrationType)
        {
            return new WcfEventLog
            {
                Action = LogActions.CalibrationStartedLog,
                EventTime = eventTime ?? DateTime.UtcNow,
                LocationSourceID = locationSourceId,
                Data = calibrationType
            };
        }

        public static WcfEventLog Completed(DateTime? eventTime, int locationSourceId)
        {
            return new WcfEventLog
            {
                Action = LogActions.CalibrationCompletedLog,
                EventTime = eventTime ?? DateTime.UtcNow,
                LocationSourceID = locationSourceId
            };
        }

        public static WcfEventLog Canceled(DateTime? eventTime, int locationSourceId)
        {
            return new WcfEventLog
            {
                Action = LogActions.CalibrationCanceledLog,
                EventTime = eventTime ?? DateTime.UtcNow,
                LocationSourceID = locationSourceId
            };
        }


    }
}
