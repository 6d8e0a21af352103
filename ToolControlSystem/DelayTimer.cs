/*
 * Debounces calls: each StrokeTimer call restarts a one-second dispatcher timer, and DelayExpired
 * fires once, one second after the last call.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace ToolControlSystem
{
    public class DelayTimer
    {
        public event Action DelayExpired;

        private DispatcherTimer mTimer = null;

        /// <summary>
        /// Creates the timer on demand. Stop then Start resets the countdown, so calls less than a
        /// second apart keep pushing the expiry back.
        /// </summary>
        public void StrokeTimer()
        {
            if (this.mTimer == null)
            {
                this.mTimer = new DispatcherTimer();
            }

            if (!this.mTimer.IsEnabled)
            {
                this.mTimer.Tick += new EventHandler(OnTimerTick);
                this.mTimer.Interval = new TimeSpan(0, 0, 1);
            }

            this.mTimer.Stop();
            this.mTimer.Start();
        }

        /// <summary>
        /// Discards the timer before raising the event, so the next StrokeTimer call builds a fresh
        /// one.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            if (this.mTimer != null)
            {
                this.mTimer.Stop();
                this.mTimer.Tick -= new EventHandler(OnTimerTick);
                this.mTimer = null;
            }
            DelayExpired?.Invoke();
        }
    }
}
