/*
 * Turns scheduled-report settings into display text in the current culture. A seven-bit weekday
 * mask becomes abbreviated day names and a minute count becomes a short time.
 * InitScheduledReportTimeDisplay combines both with the time zone, attachment type, language and
 * date format of a WcfScheduledReport to produce two strings.
 */
using System;
using System.Text;
using System.Globalization;
using System.ComponentModel;
using ToolControlSystem.Enums;
using GrapeCityInterface;
using ToolControlSystem.Wcf;

namespace ToolControlOperations
{
    //
    // Share DayCode and TimeOfDay formatting. Its easier to compare translation if
    // they are identical implementations in a shared location.
    //
    public static class DayTimeFormatting
    {
        /// <summary>
        /// Bit n of dayCode marks the day whose DayOfWeek value is n, so bit 0 is Sunday and bit 6
        /// is Saturday; higher bits are ignored.
        /// </summary>
        public static string DayCodeToString(int dayCode)
        {
            DayOfWeek day = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            string[] dayNames = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames;

            bool[] daySet = new bool[7];

            // Get active days
            for (int bitPosition = 0; bitPosition < 7; bitPosition++)
            {
                int bitValue = 1 << bitPosition;
                daySet[bitPosition] = (dayCode & bitValue) != 0;
            }
            // Pretty print it
            StringBuilder sb = new StringBuilder();
            // Names are listed starting from the culture's first day of week and wrap after
            // Saturday, each followed by a space. Example: 62 sets bits 1 to 5, giving "Mon Tue
            // Wed Thu Fri " in a Monday-first English culture, and 0 gives an empty string.
            for (int index = 0; index < 7; index++)
            {
                if (daySet[(int)day])
                {
                    sb.AppendFormat("{0} ", dayNames[(int)day]);
                }
                day++;
                if (day > DayOfWeek.Saturday)
                    day = DayOfWeek.Sunday;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Whole days in timeMinutes are dropped, so 1500 minutes shows as 1:00. A value of 810
        /// gives 13:30, shown per culture, such as "1:30 PM". Negative values make the DateTime
        /// constructor throw.
        /// </summary>
        public static string TimeToString(int timeMinutes)
        {
            TimeSpan ts = new TimeSpan(0, timeMinutes, 0);
            DateTime result = new DateTime(1, 1, 1, ts.Hours, ts.Minutes, 0);
            return result.ToShortTimeString();
        }

        public static void InitScheduledReportTimeDisplay(WcfScheduledReport report, out string timePretty, out string formatPretty)
        {
            // Display Time of day
            TimeSpan timeOfDay = TimeSpan.FromMinutes(report.TimeOfDayMinutes);

            // Display days, weeks or months
            string strDay;
            // A weekday mask takes precedence over DayOfMonth. A DayOfMonth of -1 means the last
            // day of the month, any other value is shown after its label, and a report with
            // neither set throws.
            if (report.DayOfWeek != null)
            {
                strDay = DayTimeFormatting.DayCodeToString((int)report.DayOfWeek);
            }
            else if (report.DayOfMonth != null && report.DayOfMonth == -1)
            {
                strDay = ToolControlSystem.LocalizedEnums.EnumStrings.ScheduledReportDateTypes_LastDayOfMonth;
            }
            else if (report.DayOfMonth != null)
            {
                strDay = string.Format("{0} {1}", ToolControlSystem.LocalizedEnums.EnumStrings.ScheduledReportDateTypes_DayOfMonth, report.DayOfMonth);
            }
            else
            {
                // none included
                throw new NotImplementedException();
            }

            // FindSystemTimeZoneById throws if the id is unknown, and StandardName is shown even
            // while daylight time applies.
            timePretty = string.Format("{0} {1} {2}", strDay, new DateTime(1, 1, 1, timeOfDay.Hours, timeOfDay.Minutes, 0).ToShortTimeString(),
                                       TimeZoneInfo.FindSystemTimeZoneById(report.TimeZoneId).StandardName);

            // The Languages enum is converted through its TypeConverter in the current UI culture,
            // so the language name follows the UI rather than the report's language.
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(Languages));
            formatPretty = string.Format("{0}, {1} {2}",
                                        ReportAttachmentLocalizer.GetLocalized(report.AttachmentType),
                                        converter.ConvertToString(null, CultureInfo.CurrentUICulture, report.Language),
                                        report.DateTimeFormat);
        }
    }
}
