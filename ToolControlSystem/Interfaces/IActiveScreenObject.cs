/*
 * Extends IScreenObject with a read-only flag that reports deactivation.
 */
namespace ToolControlSystem.Interfaces
{
    public interface IActiveScreenObject : IScreenObject
    {
        bool Deactivated { get; }
    }
}
