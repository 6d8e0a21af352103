/*
 * Provides shared helpers and constants for event log data fields. A change is joined as old
 * value, arrow, new value, an optional label goes in parentheses after it, and text is cut to
 * DATA_MAX_LENGTH characters before it is stored.
 */
using ToolControlSystem;
using ToolControlSystem.Enums;

namespace ToolControlOperations.EventLog
{
    public static class EventLog
    {
        public static string FormatDataFieldForChange(string oldValue, string newValue)
        {
            return oldValue + CHANGE_SYMBOL + newValue;
        }
        public static string FormatDataFieldForChangeWithLabel(string label, string oldValue, string newValue)
        {
            return oldValue + CHANGE_SYMBOL + newValue + " (" + label + ")";
        }

        public static string FormatDataFieldForNameWithLabel(string label, string name)
        {
            return name + " (" + label + ")";
        }

        /// <summary>
        /// Extension method: null and empty input is returned unchanged, and longer text is cut
        /// rather than rejected, so a 600-character string comes back as its first 550 characters.
        /// </summary>
        public static string TruncateForDataField(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            else
                return value.Length <= DATA_MAX_LENGTH ? value : value.Substring(0, DATA_MAX_LENGTH);
        }

        public static readonly string CHANGE_SYMBOL = " -> ";
        public static readonly string EMPTY_SYMBOL = "{}";
        public static readonly int ROOT_LOCATION_ID = ToolControlConsts.ROOT_LOCATION_ID; // there is only one root location element
        public static readonly int DATA_MAX_LENGTH = 550;
    }
}
