namespace ToolControlSystem.Interfaces
{
    /// <summary>
    /// Interface for a generic object that will return LogInfo from a WCF object to log
    /// the event when certain events occur.
    /// </summary>
    public interface ILoggable
    {
        /// <summary>
        /// Gets the log information for an event done by a client.
        /// </summary>
        /// <returns>Returns the event log information from a WCF object to log
        /// the event when certain events occur.</returns>
        string LogInfo();
    }
}
