using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DoughMonitor.Tests
{
    /// <summary>
    /// Answers the modal dialogs a user action opens, one answer a dialog in the order they
    /// open, while the action runs on this thread.
    /// </summary>
    internal static class Dialogs
    {
        private static Control uiThread;

        /// <summary>
        /// Runs the action on the one thread with a message loop that all windows of the tests
        /// live on, as the program's windows live on its UI thread.
        /// </summary>
        public static void OnUiThread(Action action)
        {
            if (uiThread == null)
            {
                var ready = new System.Threading.ManualResetEventSlim();
                var thread = new System.Threading.Thread(() =>
                {
                    // Mono posts every WinForms context's work to one control, made on the thread
                    // that first makes such a context: that must be this one, the pumped one.
                    System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    uiThread = new Control();
                    uiThread.CreateControl();
                    ready.Set();
                    Application.Run();
                }) { IsBackground = true };
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                thread.Start();
                ready.Wait();
            }
            Exception error = null;
            uiThread.Invoke(new Action(() =>
            {
                // Other tests may switch off the context WinForms installs; the program's awaits need it.
                if (!(System.Threading.SynchronizationContext.Current is WindowsFormsSynchronizationContext))
                    System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                try { action(); }
                catch (Exception e) { error = e; }
            }));
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Starts the UI thread before any test makes a control on its own thread. One test process
        /// runs the heads, timers and windows of every test; Mono adds pool threads slowly, and a
        /// starved pool delays the 500 ms a port check waits beyond RppCom's 2 s limit.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void StartUiThread()
        {
            System.Threading.ThreadPool.SetMinThreads(64, 64);
            OnUiThread(() => { });
        }

        public static void Answer(Action run, params Action<Form>[] answers)
        {
            var queue = new Queue<Action<Form>>(answers);
            // Forms already shown before the action are not its dialogs.
            var answered = new HashSet<Form>(Application.OpenForms.Cast<Form>().Where(f => f.Visible));
            using (var timer = new Timer { Interval = 150 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
                    if (form == null || queue.Count == 0)
                        return;
                    answered.Add(form);
                    queue.Dequeue()(form);
                };
                timer.Start();
                run();
            }
            // Lets the work the dialogs queued on this thread, such as an awaited save, finish.
            var until = DateTime.Now.AddMilliseconds(300);
            while (DateTime.Now < until)
                Application.DoEvents();
            Xunit.Assert.Empty(queue);
        }

        /// <summary>
        /// Waits up to thirty seconds for work that the program finishes asynchronously.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 30)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < until)
            {
                try
                {
                    if (condition())
                        return true;
                }
                catch (Exception) { }
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return false;
        }

        public static Action<Form> EnterText(string text) => form =>
        {
            All<TextBox>(form).First().Text = text;
            form.DialogResult = DialogResult.OK;
        };

        public static readonly Action<Form> Ok = form => form.DialogResult = DialogResult.OK;

        public static IEnumerable<T> All<T>(Control control) where T : Control =>
            control.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(All<T>(c)));

        public static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                .Invoke(target, args);

        public static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>The attribute C# looks for; .NET Framework 4.8 lacks it.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}
