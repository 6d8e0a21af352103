using ToolControlSystem.DisplayClasses;

namespace ToolControlSystem.Interfaces
{
    /// <summary>
    /// Interface describing a forensics hot link provider.
    /// </summary>
    public interface IHotLinkForensicsProvider
    {
        /// <summary>
        /// Gets the forensics hot link for the currently logged in employee id.
        /// </summary>
        /// <param name="currentEmployeeId">Current employee ID to get the forensics hot link for.</param>
        /// <param name="dbConnectionString">Connection string for the database.</param>
        HotLinkMenuItemVM GetForensicsHotLink(int currentEmployeeId, string dbConnectionString);
    }
}
