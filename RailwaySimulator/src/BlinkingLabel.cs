/*
 * Makes a WinForms label fade its color back and forth between two colors. StartBlinking stores
 * the colors and the period, starts a stopwatch, and starts a TaskHandle that calls
 * changeColor(false) and was built with a 1 ms delay. StopBlinking awaits the task's stop and
 * resets the stopwatch. Each color is computed from stopwatch time, not from a count of calls.
 */
using Common;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RailwaySimulator
{
    namespace CustomControls
    {
        public class BlinkingLabel : Label
        {
            #region VARIABLES

            private TaskHandle _blinkingTask;
            private Stopwatch _sw;

            private System.Drawing.Color _c1;
            private System.Drawing.Color _c2;
            private TimeSpan _blinkingInterval;

            private static readonly TimeSpan _DELAY_INTERVAL = TimeSpan.FromMilliseconds(1);

            #endregion VARIABLES

            #region CONSTRUCTOR

            public BlinkingLabel() : base()
            {
                this._blinkingTask = new TaskHandle(() => this.changeColor(false), "Blinking", true, _DELAY_INTERVAL);
                this._sw = new Stopwatch();
            }

            #endregion CONSTRUCTOR

            public void StartBlinking(System.Drawing.Color fromColor, System.Drawing.Color toColor, TimeSpan interval, TimeSpan duration)
            {
                this._c1 = fromColor;
                this._c2 = toColor;
                this._blinkingInterval = interval;
                // Only StopBlinking resets the stopwatch, so calling StartBlinking again without
                // stopping first continues from the elapsed time.
                this._sw.Start();
                this._blinkingTask.Start(duration);
            }

            public async Task StopBlinking()
            {
                await this._blinkingTask.Stop();
                this._sw.Reset();
            }

            #region PRIVATE METHODS

            /// <summary>
            /// The constructor always passes false, so only ForeColor is animated.
            /// </summary>
            private void changeColor(bool isBackColor)
            {
                double intervalMs = this._blinkingInterval.TotalMilliseconds;
                double halfIntervalMs = Math.Round(intervalMs * 0.5);
                double elapsedMs = this._sw.ElapsedMilliseconds % intervalMs;
                // Progress goes from 1 to 0 and back to 1 each period, so the color starts at
                // toColor. For a 1000 ms interval, elapsed 0 gives 1 (toColor), 250 gives 0.5, and
                // 500 gives 0 (fromColor).
                double progressTowardsToColor = Math.Abs(elapsedMs - halfIntervalMs) / halfIntervalMs;

                // The rounded difference can be negative. With progress between 0 and 1, adding
                // the fromColor component keeps the result between the two components. For R going
                // from 200 to 0 at progress 0.25, this gives -50 + 200 = 150.
                int r = (short)Math.Round((this._c2.R - this._c1.R) * progressTowardsToColor) + this._c1.R;
                int g = (short)Math.Round((this._c2.G - this._c1.G) * progressTowardsToColor) + this._c1.G;
                int b = (short)Math.Round((this._c2.B - this._c1.B) * progressTowardsToColor) + this._c1.B;

                var clr = System.Drawing.Color.FromArgb(r, g, b);
                if (isBackColor) this.BackColor = clr;
                else this.ForeColor = clr;
            }

            #endregion PRIVATE METHODS
        }
    }
}
