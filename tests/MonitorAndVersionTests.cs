/*
 * Checks SoftwareVersion parsing and comparison, DateChangeMonitor's event publishing, and the
 * culture-dependent day, time and scheduled-report text from DayTimeFormatting. The monitor test
 * reaches the private time-changed handler and the private last-date and timer fields by their
 * names through reflection, so renaming any of them breaks it only at run time. The formatting
 * tests set the thread culture and restore it in finally blocks, since the expected text depends
 * on it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using Microsoft.Practices.Composite.Events;
using ToolControlOperations;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;
using Xunit;
using static ToolControlSystem.Events;

namespace Tests
{
    public class MonitorAndVersionTests
    {
        [Fact]
        public void SoftwareVersionsCompareByMajorOnly()
        {
            var current = new SoftwareVersion("9.0.4.0");
            Assert.Equal("9.0.4.0", current.ToString());
            // A lower minor or build within the same major still counts as an update, as does a
            // higher major; only a lower major is refused.
            Assert.True(current.CanUpdateTo(new SoftwareVersion("9.0.3.7")));
            Assert.True(current.CanUpdateTo(new SoftwareVersion("10.0.0.0")));
            Assert.False(current.CanUpdateTo(new SoftwareVersion("8.9.9.9")));
            // Sameness needs all four parts equal.
            Assert.True(current.SameVersion(new SoftwareVersion("9.0.4.0")));
            Assert.False(current.SameVersion(new SoftwareVersion("9.0.4.1")));
            // The same major lists no unsupported hardware, while major 8 lists every
            // DeviceHardwareTypes value.
            Assert.Empty(current.UnsupportedHardware(new SoftwareVersion("9.1.0.0")));
            Assert.Equal(Enum.GetValues(typeof(DeviceHardwareTypes)).Length, current.UnsupportedHardware(new SoftwareVersion("8.0.0.0")).Count);
            // Exactly four numeric parts are needed: three parts throw ArgumentException, a letter
            // throws FormatException and a negative part throws OverflowException.
            Assert.Throws<ArgumentException>(() => new SoftwareVersion("9.0.4"));
            Assert.Throws<FormatException>(() => new SoftwareVersion("9.0.x.0"));
            Assert.Throws<OverflowException>(() => new SoftwareVersion("9.0.-1.0"));
        }

        [Fact]
        public void TimeChangePublishesThroughTheAggregator()
        {
            var aggregator = new EventAggregator();
            var published = new List<string>();
            aggregator.GetEvent<UserChangedTimeEvent>().Subscribe(_ => published.Add("time"));
            aggregator.GetEvent<DateChangedEvent>().Subscribe(_ => published.Add("date"));
            var monitor = new DateChangeMonitor(aggregator);
            // Mono raises no SystemEvents.TimeChanged, so the test calls the handler the monitor hooks up.
            MethodInfo timeChanged = typeof(DateChangeMonitor).GetMethod("OnSystemEventsTimeChanged", BindingFlags.Instance | BindingFlags.NonPublic);
            FieldInfo lastDate = typeof(DateChangeMonitor).GetField("mLastDate", BindingFlags.Instance | BindingFlags.NonPublic);

            // The stored date still matches today, so only the time event is published.
            timeChanged.Invoke(monitor, new object[] { null, EventArgs.Empty });
            Assert.Equal(new[] { "time" }, published);

            lastDate.SetValue(monitor, DateTime.Now.Date.AddDays(-1));   // the clock moved onto another date
            timeChanged.Invoke(monitor, new object[] { null, EventArgs.Empty });
            // The second call publishes time and then date, and stores today as the new last date.
            Assert.Equal(new[] { "time", "time", "date" }, published);
            Assert.Equal(DateTime.Now.Date, lastDate.GetValue(monitor));

            monitor.Dispose();
            // Dispose clears the timer field.
            Assert.Null(typeof(DateChangeMonitor).GetField("mTimer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(monitor));
        }

        [Fact]
        public void DaysAndTimesAreShownInTheCulture()
        {
            var previous = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");   // weeks start on Sunday
                // 0b1000011 sets bits 0, 1 and 6, read as Sunday, Monday and Saturday. Each name
                // is followed by a space and listed from the culture's first weekday.
                Assert.Equal("Sun Mon Sat ", DayTimeFormatting.DayCodeToString(0b1000011));
                // 13 * 60 + 5 = 785 minutes, shown as 13:05 in the culture's short time form.
                Assert.Equal("1:05 PM", DayTimeFormatting.TimeToString(13 * 60 + 5));
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");   // weeks start on Monday
                // The same bits in German put Sunday last; any dots in the abbreviations are
                // stripped before comparing.
                Assert.Equal("Mo Sa So ", DayTimeFormatting.DayCodeToString(0b1000011).Replace(".", ""));
                // 1500 minutes is 25 hours, which comes out as 01:00, wrapping past midnight.
                Assert.Equal("01:00", DayTimeFormatting.TimeToString(1500));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previous;
            }
        }

        [Fact]
        public void ScheduledReportLineNamesDayTimeZoneFormatAndLanguage()
        {
            var previous = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                TimeZoneInfo zone = TimeZoneInfo.Local;
                // DayOfWeek bit 1 is Monday, 510 minutes is 8:30, and the local zone is used so
                // its StandardName is known.
                var report = new WcfScheduledReport { DayOfWeek = 0b0000010, TimeOfDayMinutes = 8 * 60 + 30, TimeZoneId = zone.Id, Language = Languages.French, DateTimeFormat = "yyyy-MM-dd" };
                DayTimeFormatting.InitScheduledReportTimeDisplay(report, out string time, out string format);
                Assert.Equal("Mon  8:30 AM " + zone.StandardName, time);
                Assert.Equal("PDF, French yyyy-MM-dd", format);

                // With DayOfWeek cleared, DayOfMonth decides: -1 gives the last day of the month,
                // and a positive value names that day.
                report.DayOfWeek = null;
                report.DayOfMonth = -1;
                DayTimeFormatting.InitScheduledReportTimeDisplay(report, out time, out _);
                Assert.StartsWith("Last day of month 8:30 AM", time);
                report.DayOfMonth = 15;
                DayTimeFormatting.InitScheduledReportTimeDisplay(report, out time, out _);
                Assert.StartsWith("Day of month 15 8:30 AM", time);
                report.DayOfMonth = null;
                Assert.Throws<NotImplementedException>(() => DayTimeFormatting.InitScheduledReportTimeDisplay(report, out time, out _));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previous;
            }
        }
    }
}
