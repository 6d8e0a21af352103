using System.Collections.Generic;

namespace ToolControlSystem.Interfaces
{
    /// <summary>
    /// Interface describing a Hot Link List Provider
    /// </summary>
    public interface IHotLinkListProvider
    {
        /// <summary>
        /// Gets all hot links based on the current employee ID and DB connection string.
        /// </summary>
        /// <param name="currentEmployeeId">The ID of the current employee.</param>
        /// <param name="dbConnectionString">Connection string to the database.</param>
        List<DisplayClasses.HotLinkMenuItemVM> GetHotLinks(int currentEmployeeId, string dbConnectionString);
    }
}
