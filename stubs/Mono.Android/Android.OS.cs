// Stand-in for Android's Bundle and main thread (Mono.Android, not on this machine): the main
// thread is a queue of work (Android's Looper and Handler) that the thread calling RunUntilIdle
// works through.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Android.OS
{
    /// <summary>
    /// Saved state handed to OnCreate; the stand-in device never saves any.
    /// </summary>
    public class Bundle
    {
    }

    /// <summary>
    /// The main thread's queue. Work posted from any thread runs in order on the thread that calls
    /// RunUntilIdle; delayed work runs once its time has come. Exceptions thrown by posted work
    /// are printed to standard error and kept in Errors, and the queue goes on.
    /// </summary>
    public static class MainQueue
    {
        private static readonly object Gate = new object();
        private static readonly List<(DateTime Due, Action Work)> Items = new List<(DateTime Due, Action Work)>();
        private static int _mainThreadId;

        /// <summary>
        /// Posts to this queue, so awaits on the main thread resume on it.
        /// </summary>
        public static SynchronizationContext Context { get; } = new MainQueueContext();

        public static List<Exception> Errors { get; } = new List<Exception>();

        public static bool IsMainThread => Thread.CurrentThread.ManagedThreadId == _mainThreadId;

        /// <summary>
        /// Raised on the main thread each time the queue runs dry after some work.
        /// </summary>
        public static event Action Idle;

        public static void Post(Action work)
        {
            PostDelayed(work, TimeSpan.Zero);
        }

        public static void PostDelayed(Action work, TimeSpan delay)
        {
            lock (Gate)
            {
                Items.Add((DateTime.UtcNow + delay, work));
                Monitor.PulseAll(Gate);
            }
        }

        /// <summary>
        /// Drops all waiting work and errors, and makes the calling thread the main thread, with
        /// the queue as its SynchronizationContext.
        /// </summary>
        public static void Reset()
        {
            lock (Gate)
            {
                Items.Clear();
            }
            Errors.Clear();
            BecomeMainThread();
        }

        /// <summary>
        /// Runs the work that is due, and the Idle handlers when the queue runs dry, until no work
        /// has run for the given time.
        /// </summary>
        public static void RunUntilIdle(TimeSpan idle)
        {
            BecomeMainThread();
            var quietSince = DateTime.UtcNow;
            var idleDue = true;
            while (true)
            {
                Action work;
                lock (Gate)
                {
                    var now = DateTime.UtcNow;
                    var index = Items.FindIndex(item => item.Due <= now);
                    work = index < 0 ? null : Items[index].Work;
                    if (index >= 0)
                    {
                        Items.RemoveAt(index);
                    }
                    else if (!idleDue)
                    {
                        var wait = quietSince + idle - now;
                        if (wait <= TimeSpan.Zero)
                        {
                            return;
                        }
                        if (Items.Count > 0 && Items.Min(item => item.Due) - now < wait)
                        {
                            wait = Items.Min(item => item.Due) - now;
                        }
                        Monitor.Wait(Gate, wait);
                        continue;
                    }
                }

                if (work != null)
                {
                    Run(work);
                    quietSince = DateTime.UtcNow;
                    idleDue = true;
                }
                else
                {
                    idleDue = false;
                    Run(() => Idle?.Invoke());
                }
            }
        }

        private static void BecomeMainThread()
        {
            _mainThreadId = Thread.CurrentThread.ManagedThreadId;
            SynchronizationContext.SetSynchronizationContext(Context);
        }

        private static void Run(Action work)
        {
            try
            {
                work();
            }
            catch (Exception e)
            {
                Errors.Add(e);
                Console.Error.WriteLine("Unhandled exception on the main thread: " + e);
            }
        }

        private class MainQueueContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback callback, object state)
            {
                MainQueue.Post(() => callback(state));
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }
}
