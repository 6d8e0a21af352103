/*
 * Watches for the local calendar date rolling over and publishes events on the injected aggregator
 * when it does. The constructor stores today's date, subscribes to a timer and to the static
 * SystemEvents.TimeChanged notification, then arms the timer for just after the next midnight.
 * Both the timer and a clock change lead to CheckForDateChange, which publishes DateChangedEvent
 * only when the stored date differs from now, and then re-arms the timer. Dispose must be called
 * to detach the static event handler, which otherwise keeps this object alive.
 */
using System;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Microsoft.Win32;
using System.Timers;
using Common;
using static ToolControlSystem.Events;

namespace ToolControlOperations
{
    public class DateChangeMonitor
    {
        private DateTime mLastDate;
        private System.Timers.Timer mTimer = new System.Timers.Timer();
        private IEventAggregator mEventManager;

        public DateChangeMonitor(IEventAggregator eventManager)
        {
            Log.Write("Initializing DateChangeMonitor");
            mEventManager = eventManager;
            // Grab Current date and time
            mLastDate = DateTime.Now.Date;
            // Register for date changes
            mTimer.Elapsed += OnDateChangeTimerElapsed;
            // A manual clock change can skip or repeat midnight, leaving the timer aimed at the
            // wrong moment, so this handler rechecks the date and re-arms the timer.
            SystemEvents.TimeChanged += OnSystemEventsTimeChanged;
            SetupTimerForTomorrow();
        }

        public void Dispose()
        {
            Log.Write("Disposing DateChangeMonitor");
            SystemEvents.TimeChanged -= OnSystemEventsTimeChanged;
            if (mTimer != null)
            {
                mTimer.Stop();
                mTimer.Elapsed -= OnDateChangeTimerElapsed;
                mTimer.Dispose();
                mTimer = null;
            }
        }

        private void OnDateChangeTimerElapsed(object sender, ElapsedEventArgs e)
        {
            Log.Write("Date Change Timer Elapsed");
            CheckForDateChange();
        }

        private void CheckForDateChange()
        {
            DateTime currentTime = DateTime.Now;
            if (mLastDate.Date != currentTime.Date)
            {
                Log.Write("Date Change Detected");
                mLastDate = currentTime.Date;
                mEventManager.GetEvent<DateChangedEvent>().Publish(new object());
            }
            // The timer is re-armed even when no change was found, so a timer that fired slightly
            // early is set again for the remaining milliseconds.
            SetupTimerForTomorrow();
        }

        private void OnSystemEventsTimeChanged(object sender, EventArgs e)
        {
            Log.Write(Log.Type.WARNING, "System time change event detected");
            // This is published before the date check, so listeners hear of the clock change
            // before any DateChangedEvent it causes.
            mEventManager.GetEvent<UserChangedTimeEvent>().Publish(new object());
            CheckForDateChange();
        }

        private void SetupTimerForTomorrow()
        {
            mTimer.Stop();
            // Set timer to fire 10ms after next day starts
            DateTime nowTime = DateTime.Now;
            DateTime tomorrow = nowTime.Date.AddDays(1);
            // Example: at 23:00 the gap to midnight is 3,600,000 ms, so the interval is 3,600,010
            // ms and the log shows 60.0 minutes. The extra 10 ms makes DateTime.Now already fall
            // on the new day when the check runs.
            mTimer.Interval = (tomorrow - nowTime).TotalMilliseconds + 10;
            mTimer.Start();
            Log.Write("Date Change timer will expire in {0:F1} minutes", mTimer.Interval / 60000);
        }

    }
}
