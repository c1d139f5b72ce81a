/*
 * NLog wrapper target that holds low-level events in a bounded buffer and sends them to the
 * wrapped target only when an event at or above the major level arrives, so an error is logged
 * together with the detail that led up to it. Events between the two levels pass straight through.
 * The buffer is shared across writing threads and guarded by a lock.
 */
using System.Collections.Generic;
using System.ComponentModel;

using NLog;
using NLog.Common;
using NLog.Config;
using NLog.Targets;
using NLog.Targets.Wrappers;

namespace AlraNex.Backend.Implementation.Loggers
{
    [Target("LogMinorsWhenMajorOccursWrapper", IsWrapper = true)]
    public class LogMinorsWhenMajorOccursWrapper : WrapperTargetBase
    {
        [RequiredParameter]
        [DefaultValue("Debug")]
        public string MinorLevel
        {
            get => minorLevel.Name;
            set => minorLevel = LogLevel.FromString(value);
        }

        [RequiredParameter]
        [DefaultValue("Error")]
        public string MajorLevel
        {
            get => majorLevel.Name;
            set => majorLevel = LogLevel.FromString(value);
        }

        [RequiredParameter]
        public int BufferLength
        {
            get => bufferLength;
            set => bufferLength = value;
        }

        private volatile object lockObj = new object();
        private LogLevel minorLevel;
        private LogLevel majorLevel;
        private int bufferLength = 0;

        private List<AsyncLogEventInfo> Buffer { get; set; }

        /// <summary>
        /// The defaults are Debug, Error and 3000 entries, with no wrapped target until
        /// configuration sets one.
        /// </summary>
        public LogMinorsWhenMajorOccursWrapper() : this(null, LogLevel.Debug, LogLevel.Error, 3000)
        {
        }

        public LogMinorsWhenMajorOccursWrapper(string name, Target wrappedTarget, LogLevel minorLevel, LogLevel majorLevel, int bufferLength)
            : this(wrappedTarget, minorLevel, majorLevel, bufferLength)
        {
            Name = name;
        }

        public LogMinorsWhenMajorOccursWrapper(Target wrappedTarget, LogLevel minorLevel, LogLevel majorLevel, int bufferLength)
        {
            WrappedTarget = wrappedTarget;
            this.minorLevel = minorLevel;
            this.majorLevel = majorLevel;
            this.Buffer = new List<AsyncLogEventInfo>();
            BufferLength = bufferLength;
        }

        protected override void Write(AsyncLogEventInfo logEvent)
        {
            // Events from the logger named "SystemLogger" are never buffered; at minor levels
            // below the major level they are written directly.
            if (logEvent.LogEvent.Level <= minorLevel && logEvent.LogEvent.LoggerName != "SystemLogger")
            {
                // Layouts are rendered now, so that values taken from the logging thread or
                // context reflect the moment of logging and not the later flush.
                PrecalculateVolatileLayouts(logEvent.LogEvent);
                lock (lockObj)
                {
                    // The oldest entries are dropped first. At a length of 3000 with 3000 entries
                    // held, one is removed and one is added, so the count stays at 3000; with a
                    // length of 0, everything is removed and one entry is kept.
                    while (Buffer.Count > 0 && Buffer.Count >= BufferLength)
                    {
                        Buffer.RemoveAt(0);
                    }
                    Buffer.Add(logEvent);
                }
            }
            else if (logEvent.LogEvent.Level >= majorLevel)
            {
                // The buffer is snapshotted and cleared under the lock, but written outside it, so
                // other threads are not blocked by the wrapped target.
                AsyncLogEventInfo[] newBuff;
                lock (lockObj)
                {
                    newBuff = Buffer.ToArray();
                    Buffer.Clear();
                }
                // first the minors.
                WrappedTarget.WriteAsyncLogEvents(newBuff);

                // next the major.
                WrappedTarget.WriteAsyncLogEvent(logEvent);
                // The flush takes the major event's continuation, so buffered and major output is
                // pushed out together.
                Flush(logEvent.Continuation);
            }
            else
            {
                WrappedTarget.WriteAsyncLogEvent(logEvent);
            }
        }
    }
}
