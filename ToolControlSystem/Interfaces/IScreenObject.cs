namespace ToolControlSystem.Interfaces
{
    /// <summary>
    /// Defines a screen object used to display an object
    /// </summary>
    public interface IScreenObject
    {
        /// <summary>
        /// Text shown for the object on screen.
        /// </summary>
        string DisplayName { get; }
        /// <summary>
        /// Identifier of the object, used alongside the display text.
        /// </summary>
        int Id { get; }
    }
}
