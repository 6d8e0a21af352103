using System.Collections.Generic;
using ToolControlSystem.Wcf;

namespace ToolControlSystem.Interfaces
{
    /// <summary>
    /// Interface for a generic object that will return a list of EventLog's reported
    /// from the device.
    /// </summary>
    public interface IReportEventLog
    {
        /// <summary>
        /// Reports event logs.
        /// </summary>
        /// <param name="eventLogs">A list of Wcf event log objects.</param>
        void ReportEventLogs(List<WcfEventLog> eventLogs);
    }
}
