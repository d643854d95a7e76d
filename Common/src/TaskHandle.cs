using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Common
{
    /// <summary>
    /// This class contains some details of supported actions from then-called Task
    /// <para>Support to turn on/off in somewhere else</para>
    /// </summary>
    public class TaskHandle
    {
        /// <summary>
        /// Null until Start and set back to null by Stop, so Start launches at most one running
        /// loop at a time.
        /// </summary>
        private Task _task;
        private CancellationTokenSource _cts;

        private string _taskName;

        // _doWorkAsync (async version) and _doWork (normal version) are able to replace each other
        private Func<CancellationToken, Task> _doWorkAsync;
        private Action _doWork;

        private TimeSpan _interval;
        private TimeSpan _duration;
        private bool _continueOnCapturedContext;

        /// <summary>
        /// A zero interval still repeats, running the work back to back with no pause; any negative
        /// interval runs it once.
        /// </summary>
        private bool IsRepeated
        {
            get
            {
                return _interval.TotalMilliseconds >= 0;
            }
        }

        /// <summary>
        /// A negative duration means the token source is never given a timeout, so only Stop ends
        /// the work.
        /// </summary>
        private bool DoInfinitely
        {
            get
            {
                return _duration.TotalMilliseconds < 0;
            }
        }

        // taskDelegate is your custom function, you want it be worked inside the task
        public TaskHandle(Func<CancellationToken, Task> taskDelegate, string taskName, bool continueOnCapturedContext)
        {
            _doWorkAsync = taskDelegate;
            _taskName = taskName;
            _continueOnCapturedContext = continueOnCapturedContext;

            _interval = TimeSpan.FromMilliseconds(-1);
            _duration = TimeSpan.FromMilliseconds(-1);
        }

        // I declared it's a task but it'll be repeatable, if you want it be a task (worked just one time in somewhere), just setting interval param < 0
        public TaskHandle(Func<CancellationToken, Task> taskDelegate, string taskName, bool continueOnCapturedContext, TimeSpan interval)
            : this(taskDelegate, taskName, continueOnCapturedContext)
        {
            _interval = interval;
        }

        public TaskHandle(Func<CancellationToken, Task> taskDelegate, string taskName, bool continueOnCapturedContext, TimeSpan interval, TimeSpan duration)
            : this(taskDelegate, taskName, continueOnCapturedContext, interval)
        {
            _duration = duration;
        }

        public TaskHandle(Action taskDelegate, string taskName, bool continueOnCapturedContext)
        {
            _doWork = taskDelegate;
            _taskName = taskName;
            _continueOnCapturedContext = continueOnCapturedContext;

            _interval = TimeSpan.FromMilliseconds(-1);
            _duration = TimeSpan.FromMilliseconds(-1);
        }

        public TaskHandle(Action taskDelegate, string taskName, bool continueOnCapturedContext, TimeSpan interval)
            : this(taskDelegate, taskName, continueOnCapturedContext)
        {
            _interval = interval;
        }

        public TaskHandle(Action taskDelegate, string taskName, bool continueOnCapturedContext, TimeSpan interval, TimeSpan duration)
            : this(taskDelegate, taskName, continueOnCapturedContext, interval)
        {
            _duration = duration;
        }

        public void Start()
        {
            Start(_duration);
        }

        public void Start(TimeSpan duration)
        {
            _duration = duration;

            // The timeout is armed only when a new token source is made, so it counts from the
            // first Start after construction or Stop. Calling Start again while running does not
            // reset or change it.
            if (_cts == null)
            {
                _cts = new CancellationTokenSource();

                if (!DoInfinitely) _cts.CancelAfter(_duration);
            }

            // A second Start while the loop is alive does nothing beyond storing the duration.
            if (_task == null)
            {
                if (_doWorkAsync != null)
                {
                    // The async delegate wins if both are set; the constructors set only one.
                    _task = StartInternalAsync(_cts.Token);
                }
                else if (_doWork != null)
                {
                    // The first _doWork call runs on the thread calling Start, before the first
                    // await, so Start blocks for that first call.
                    _task = StartInternal(_cts.Token);
                }
            }
        }

        public async Task Stop()
        {
            // Cancel before awaiting, otherwise a repeating loop with no duration would never
            // finish and Stop would hang.
            if (_cts != null) { _cts.Cancel(); }

            try
            {
                if (_task != null)
                {
                    // The loop swallows its own exceptions, so this await normally completes
                    // without throwing. It resumes on the caller's context.
                    await _task.ConfigureAwait(true);
                    _task = null;
                }
            }
            finally
            {
                // Disposed and cleared even if the await throws, so the next Start builds a fresh
                // token source and timeout.
                DisposeCts();
            }
        }

        /// <summary>
        /// Handle the task mechanically for making the task as a repeatable work
        /// </summary>
        /// <param name="ct"></param>
        /// <returns></returns>
        private async Task StartInternalAsync(CancellationToken ct)
        {
            while (!ct.IsCancellationRequested)
            {
                try
                {
                    // Exceptions are swallowed so one failed run neither ends the loop nor faults
                    // the task awaited by Stop.
                    await _doWorkAsync(ct).ConfigureAwait(_continueOnCapturedContext);
                }
                catch (OperationCanceledException) { /* ignored */ }
                catch (Exception) { /* ignored */ }

                if (!IsRepeated) break;

                try
                {
                    // Cancellation during the delay is caught, and the while condition then ends
                    // the loop.
                    // A zero delay completes at once, so a zero interval yields instead and Start
                    // returns.
                    if (_interval == TimeSpan.Zero) await Task.Yield();
                    else await Task.Delay(_interval, ct).ConfigureAwait(_continueOnCapturedContext);
                }
                catch (OperationCanceledException) { /* ignored */ }
                catch (Exception) { /* ignored */ }
            }
        }

        /// <summary>
        /// Handle the task mechanically for making the task as a repeatable work
        /// </summary>
        /// <param name="ct"></param>
        /// <returns></returns>
        private async Task StartInternal(CancellationToken ct)
        {
            while (!ct.IsCancellationRequested)
            {
                try
                {
                    _doWork();
                }
                catch (Exception) { /* ignored */ }

                if (!IsRepeated) break;

                try
                {
                    // A zero delay completes at once, so a zero interval yields instead and Start
                    // returns.
                    if (_interval == TimeSpan.Zero) await Task.Yield();
                    else await Task.Delay(_interval, ct).ConfigureAwait(_continueOnCapturedContext);
                }
                catch (OperationCanceledException) { /* ignored */ }
                catch (Exception) { /* ignored */ }
            }
        }

        private void DisposeCts()
        {
            if (_cts != null)
            {
                _cts.Dispose();
                _cts = null;
            }
        }
    }
}
