namespace ToolControlSystem.Interfaces
{
    /// <summary>
    /// Defines a user control that will contain a selected screen object
    /// </summary>
    public interface IScreenControl
    {
        /// <summary>
        /// The screen object currently shown in the control. It has a setter, so the host can swap
        /// in a different object.
        /// </summary>
        IScreenObject SelectedScreenObject { get; set; }
    }
}
