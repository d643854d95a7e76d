using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Railway.Tests
{
    /// <summary>
    /// The one window thread of the test process. Under Mono the windowing layer is shared by
    /// the whole process: controls made on other threads at the same time, or a second thread's
    /// message loop, leave this one waiting for messages. Every test of this domain that makes a
    /// control runs its body here, and its class is in the "WinForms" collection.
    /// </summary>
    internal static class WindowThread
    {
        private static readonly Lazy<SynchronizationContext> _ui = new Lazy<SynchronizationContext>(() =>
        {
            SynchronizationContext context = null;
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                context = new WindowsFormsSynchronizationContext();
                SynchronizationContext.SetSynchronizationContext(context);
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            return context;
        });

        /// <summary>
        /// Runs body on the window thread, as the program runs its window's code.
        /// </summary>
        public static void Run(Func<Task> body)
        {
            var done = new TaskCompletionSource<bool>();
            _ui.Value.Post(async _ =>
            {
                try { await body(); done.SetResult(true); }
                catch (Exception e) { done.SetException(e); }
            }, null);
            Assert.True(done.Task.Wait(TimeSpan.FromSeconds(90)), "the window thread did not finish");
        }

        public static void Run(Action body) => Run(() => { body(); return Task.CompletedTask; });
    }
}
