using ToolControlSystem.DisplayClasses;
using ToolControlSystem.Wcf;

namespace ToolControlSystem.Interfaces
{
    /// <summary>
    /// Interface for a class that represents a tool with issue unit data
    /// </summary>
    public interface IToolDisplay
    {
        /// <summary>
        /// Issue units for the tool
        /// </summary>
        WcfUnit IssueUnit { get; }

        /// <summary>
        /// Quantity available for the tool
        /// </summary>
        decimal QuantityAvailable { get; }

        /// <summary>
        /// Returns true for tools that have a maintenance interval but don't require periodic
        /// inspections.
        /// </summary>
        bool IsManagedOutOfBox { get; }

        /// <summary>
        /// Updates the maintenance status of the tool
        /// </summary>
        void MaintenanceChange();

        /// <summary>
        /// Updates the status of the tool
        /// </summary>
        /// <param name="status">New status</param>
        void ToolStatusChange(ToolStatusDisplay status);

        /// <summary>
        /// Updates the issue status of the tool
        /// </summary>
        /// <param name="issuedTool">New issued tool data</param>
        /// <param name="isIssuedChanged">True if the issued quantity changed</param>
        void IssuedChange(IssuedToolDisplay issuedTool, bool isIssuedChanged);
    }
}
