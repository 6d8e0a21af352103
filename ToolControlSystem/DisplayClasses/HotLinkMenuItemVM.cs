/*
 * An immutable menu entry: the constructor sets every value once and only get-only properties
 * expose them, so changing an entry means building a new one.
 */
using ToolControlSystem.Enums;

namespace ToolControlSystem.DisplayClasses
{
    /// <summary>
    /// A menu entry that jumps to a target view for one record.
    /// </summary>
    public class HotLinkMenuItemVM
    {
        /// <summary>
        /// Arguments are stored exactly as given, with no checks, so a null display name stays
        /// null.
        /// </summary>
        public HotLinkMenuItemVM(string displayName, HotLinkTargetTypes target, int id, bool isEnabled, EventLogDataTypes dataType, int subId)
        {
            DisplayName = displayName;
            Target = target;
            Id = id;
            IsEnabled = isEnabled;
            DataType = dataType;
            SubId = subId;
        }

        public string DisplayName { get; }

        public HotLinkTargetTypes Target { get; }

        public int Id { get; }

        public bool IsEnabled { get; }

        public EventLogDataTypes DataType { get; }

        public int SubId { get; }
    }
}
