/*
 * Builds a "last, first middle., title" display name from separate parts, skipping any part that
 * is null or empty.
 */
using System.Text;

namespace ToolControlSystem
{
    public static class EmployeeNameFormatter
    {
        /// <summary>
        /// Last is always written. Parts L, F, M, T give "L, F M. , T", and only L and T give "L,
        /// T".
        /// </summary>
        public static string FormatEmployeeName(string first, string middle, string last, string title)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(last);
            if (!string.IsNullOrEmpty(first))
            {
                sb.Append(", ");
                sb.Append(first);
                sb.Append(" ");
            }
            if (!string.IsNullOrEmpty(middle))
            {
                sb.Append(middle);
                sb.Append(". ");
            }
            if (!string.IsNullOrEmpty(title))
            {
                sb.Append(", ");
                sb.Append(title);
            }
            return sb.ToString();
        }
    }
}
