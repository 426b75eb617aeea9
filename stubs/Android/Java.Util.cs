// Stand-in of the Java.Util, Java.Util.Concurrent.Atomic, Java.Text and Java.Net binding namespaces
// (Mono.Android) for what the app names: Timer runs its tasks on a real background thread, as Java's
// does; the rest are types that only a using or a field names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Java.Util
{
    public abstract partial class TimerTask : Java.Lang.Object, Java.Lang.IRunnable
    {
        internal volatile bool scheduled, cancelled;
        public abstract void Run();
        /// <summary>
        /// This returns true even after the task has run, since scheduled is never cleared. Java's
        /// cancel gives false for a one-time task that already ran.
        /// </summary>
        public bool Cancel() { bool was = scheduled && !cancelled; cancelled = true; return was; }
    }

    /// <summary>One background thread a timer, running its tasks one after another when they are due.</summary>
    public partial class Timer : Java.Lang.Object
    {
        readonly List<(long due, long seq, TimerTask task)> queue = new List<(long, long, TimerTask)>();
        readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        System.Threading.Thread thread;
        bool cancelled;
        long seq;

        public void Schedule(TimerTask task, long delay)
        {
            if (delay < 0) throw new Java.Lang.IllegalArgumentException("Negative delay.");
            lock (queue)
            {
                if (cancelled) throw new Java.Lang.IllegalStateException("Timer already cancelled.");
                if (task.scheduled || task.cancelled) throw new Java.Lang.IllegalStateException("Task already scheduled or cancelled");
                task.scheduled = true;
                queue.Add((clock.ElapsedMilliseconds + delay, seq++, task));
                if (thread == null) { thread = new System.Threading.Thread(Loop) { IsBackground = true, Name = "Timer" }; thread.Start(); }
                Monitor.PulseAll(queue);
            }
        }

        public void Cancel() { lock (queue) { cancelled = true; queue.Clear(); Monitor.PulseAll(queue); } }

        void Loop()
        {
            while (true)
            {
                TimerTask next;
                lock (queue)
                {
                    while (true)
                    {
                        if (cancelled) return;
                        if (queue.Count == 0) { Monitor.Wait(queue); continue; }
                        var first = queue.OrderBy(q => q.due).ThenBy(q => q.seq).First();
                        long wait = first.due - clock.ElapsedMilliseconds;
                        if (wait > 0) { Monitor.Wait(queue, (int)Math.Min(wait, int.MaxValue)); continue; }
                        queue.Remove(first);
                        next = first.task;
                        break;
                    }
                }
                if (next.cancelled) continue;
                try { next.Run(); }
                catch (Exception e) { StandIn.Ui.Report(e); Cancel(); return; }
            }
        }
    }

    public partial class ArrayList : Java.Lang.Object
    {
        readonly List<Java.Lang.Object> items = new List<Java.Lang.Object>();
        public bool Add(Java.Lang.Object item) { items.Add(item); return true; }
    }
}

namespace Java.Util.Concurrent.Atomic
{
    public partial class AtomicBoolean : Java.Lang.Object { }
}

namespace Java.Text
{
    public partial class SimpleDateFormat : Java.Lang.Object { }
}

namespace Java.Net
{
    public partial class ServerSocket : Java.Lang.Object { }
}
