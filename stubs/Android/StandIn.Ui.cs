// Stand-in of Android's main (UI) thread: one message queue that the device drains, with a
// SynchronizationContext so that async/await continues on it. Not part of Android.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace StandIn
{
    public static class Ui
    {
        class Message { public long Due; public long Seq; public Action Action; public object Token; }
        static readonly List<Message> queue = new List<Message>();
        static long seq;
        static readonly Stopwatch clock = Stopwatch.StartNew();
        public static Thread Thread;
        public static readonly UiContext Context = new UiContext();

        public static long Now => clock.ElapsedMilliseconds;
        public static bool IsUiThread => Thread == System.Threading.Thread.CurrentThread;

        public static void Attach()
        {
            Thread = System.Threading.Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(Context);
        }

        public static void Post(Action action, long delayMs = 0, object token = null)
        {
            lock (queue)
            {
                queue.Add(new Message { Due = Now + Math.Max(0, delayMs), Seq = seq++, Action = action, Token = token });
                Monitor.PulseAll(queue);
            }
        }

        public static void RemoveByToken(object token)
        {
            lock (queue) queue.RemoveAll(m => token == null || m.Token == token);
        }

        static Message Next(out long wait)
        {
            lock (queue)
            {
                Message best = null;
                foreach (var m in queue)
                    if (best == null || m.Due < best.Due || (m.Due == best.Due && m.Seq < best.Seq)) best = m;
                wait = best == null ? long.MaxValue : best.Due - Now;
                if (best != null && wait <= 0) { queue.Remove(best); return best; }
                return null;
            }
        }

        /// <summary>Runs messages until none has run for quietMs (delayed ones due within that time count as
        /// pending) or maxMs has passed.</summary>
        public static void RunUntilIdle(int quietMs, int maxMs)
        {
            long start = Now, lastRun = Now;
            while (Now - start < maxMs)
            {
                Message m = Next(out long wait);
                if (m != null)
                {
                    Run(m.Action);
                    lastRun = Now;
                    continue;
                }
                long quietLeft = quietMs - (Now - lastRun);
                if (quietLeft <= 0 && wait > quietMs) return;
                long sleep = Math.Min(Math.Max(1, Math.Min(wait, quietLeft > 0 ? quietLeft : wait)), 50);
                lock (queue) Monitor.Wait(queue, (int)sleep);
            }
        }

        public static void Run(Action action)
        {
            // An exception thrown by a message is printed and the queue keeps running, whereas on
            // Android an uncaught exception on the main thread ends the app.
            try { action(); }
            catch (Exception e) { Report(e); }
        }

        public static void Report(Exception e)
        {
            if (e is System.Reflection.TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Host.Print("EXCEPTION: " + e.GetType().FullName + ": " + e.Message);
            if (Environment.GetEnvironmentVariable("DEVICE_TRACE") == "1") Host.Print(e.StackTrace);
        }
    }

    public sealed class UiContext : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state) => Ui.Post(() => d(state));
        public override void Send(SendOrPostCallback d, object state)
        {
            if (Ui.IsUiThread) { d(state); return; }
            using (var done = new ManualResetEventSlim())
            {
                Exception error = null;
                Ui.Post(() => { try { d(state); } catch (Exception e) { error = e; } finally { done.Set(); } });
                done.Wait();
                if (error != null) throw error;
            }
        }
        public override SynchronizationContext CreateCopy() => this;
    }
}
