using System;
using System.Collections.Generic;
using System.ComponentModel;
using NLog;
using NLog.Common;
using NLog.Config;
using NLog.Targets;
using NLog.Targets.Wrappers;

namespace AlraNex.Backend.Implementation.Loggers
{
    /// <summary>
    /// https://nlog-project.org/2018/04/03/new-nlogwrapper-logminorswhenmajoroccurs.html
    /// Implements the ability to log statements at max verbosity and only write them to the log when
    /// something important happens such as an Error or Fatal/Critical event.  https://github.com/NLog/NLog 
    /// for more information on the NLog Framework.
    /// </summary>
    [Target("LogMinorsWhenMajorOccursWrapper", IsWrapper = true)]
    public class LogMinorsWhenMajorOccursWrapper : WrapperTargetBase
    {
        /// <summary>
        /// Levels are compared with NLog ordering, where Trace ranks below Debug, Debug below Info,
        /// and so on up to Fatal.
        /// </summary>
        private LogLevel minorLevel;
        private LogLevel majorLevel;
        private int bufferLength;
        private List<AsyncLogEventInfo> buffer;

        /// <summary>
        /// Level equal to or less than the MinorLevel are buffered with each event being 
        /// overwriting the one in the previous slot (circular buffer).  
        /// Levels equal to majorLevel or above will flush the buffer to the wrapped target
        /// and then write the event in question to the wrapped target.
        /// </summary>
        /// <remarks>
        /// Memory Usage:
        /// 
        /// Memory utilization will vary by message contents for each event being buffered.
        /// In short, when BufferLength == 1 each instance of this wrapper only increases resource
        /// usage by sizeof(bufferLength) * sizeof(AsyncLogEventInfo) bytes.   
        /// </remarks>
        /// <param name="name">
        /// Name for the wrapper target
        /// </param>
        /// <param name="wrappedTarget">
        /// Target to which events of MajorLevel or greater will be written.
        /// </param>
        /// <param name="minorLevel">
        /// Maximum level for events that are held in the buffer
        /// </param>
        /// <param name="majorLevel">
        /// Minimum level for which wrappedTarget will be flushed and all events of minorLevel 
        /// and below will be written.
        /// </param>
        /// <param name="bufferLength">
        /// Number of event to hold in the circular buffer at any one time.  This value is defaulted to 3000.
        /// </param>
        public LogMinorsWhenMajorOccursWrapper(string name, Target wrappedTarget, LogLevel minorLevel, LogLevel majorLevel, Int32 bufferLength)
            : this(wrappedTarget, minorLevel, majorLevel, bufferLength)
        {
            this.Name = name;
        }

        /// <summary>
        /// Level equal to or less than the MinorLevel are buffered with each event being 
        /// overwriting the one in the previous slot (circular buffer).  
        /// Levels equal to majorLevel or above will flush the buffer to the wrapped target
        /// and then write the event in question to the wrapped target.
        /// </summary>
        /// <remarks>
        /// This overload sets MinorLevel, MajorLevel and BufferLength to LogLevel.Debug, LogLevel.Error
        /// and 3000 respectively.  Name is left in an un-initialzed state.  The use of this constructor
        /// will require definition of a Name for use in a given NLog Configuration and Rules.
        /// </remarks>
        public LogMinorsWhenMajorOccursWrapper()
            : this(null, LogLevel.Debug, LogLevel.Error, 3000)
        { }

        /// <summary>
        /// Instantiates a new instance of the LogMinorsWhenMajorOccurs class/target 
        /// with the supplied minorLevel and majorLevel.
        /// </summary>
        /// <remarks>
        /// Level equal to or less than the MinorLevel are buffered with each event being 
        /// overwriting the one in the previous slot (circular buffer).  
        /// Levels equal to majorLevel or above will flush the buffer to the wrapped target
        /// and then write the event in question to the wrapped target.
        /// 
        /// Memory Usage:
        /// 
        /// Memory utilization will vary by message contents for each event being buffered.
        /// In short, when BufferLength == 1 each instance of this wrapper only increases resource
        /// usage by sizeof(bufferLength) * sizeof(AsyncLogEventInfo) bytes.   
        /// </remarks>
        /// <param name="wrappedTarget">
        /// Target to which events of MajorLevel or greater will be written.
        /// </param>
        /// <param name="minorLevel">
        /// Maximum level for events that are held in the buffer
        /// </param>
        /// <param name="majorLevel">
        /// Minimum level for which wrappedTarget will be flushed and all events of minorLevel 
        /// and below will be written.
        /// </param>
        /// <param name="bufferLength">
        /// Number of event to hold in the circular buffer at any one time.  This value is defaulted to 3000.
        /// </param>
        public LogMinorsWhenMajorOccursWrapper(Target wrappedTarget, LogLevel minorLevel, LogLevel majorLevel, Int32 bufferLength)
        {
            WrappedTarget = wrappedTarget;
            this.minorLevel = minorLevel;
            this.majorLevel = majorLevel;
            // Initialised before BufferLength, though the property setter itself never reads the
            // buffer.
            this.buffer = new List<AsyncLogEventInfo>();
            BufferLength = bufferLength;
        }

        /// <summary>
        /// Defines the maximum level for which events should be buffered.  Events of
        /// this level and below will be overwritten when the buffer is full.  Use in 
        /// conjunction with <see cref="MajorLevel"/>.
        /// </summary>
        [RequiredParameter]
        [DefaultValue("Debug")]
        public string MinorLevel
        {
            get => minorLevel.Name;
            // LogLevel.FromString throws on an unknown name, so a bad configuration value fails
            // when it is applied.
            set => this.minorLevel = LogLevel.FromString(value);
        }

        /// <summary>
        /// Defines the minimum event level for which the wrapped target should
        /// be flushed and events of this level written through to it events be at this
        /// minimum level. Use in conjunction with <see cref="MinorLevel"/>.
        /// </summary>
        [RequiredParameter]
        [DefaultValue("Error")]
        public string MajorLevel
        {
            get => majorLevel.Name;
            set => this.majorLevel = LogLevel.FromString(value);
        }

        /// <summary>
        /// Defines the maximum number of events that will be held in the circular 
        /// buffer like construct before they are over written.  
        /// 
        /// Memory Usage:
        /// 
        /// Memory utilization will vary by message contents for each event being buffered.
        /// In short, when BufferLength == 1 each instance of this wrapper only increases resource
        /// usage by sizeof(bufferLength) * sizeof(AsyncLogEventInfo) bytes.   
        /// </summary>
        [RequiredParameter]
        public Int32 BufferLength
        {
            get => this.bufferLength;
            // Shrinking the length does not trim the buffer right away; the next buffered write
            // removes the surplus events.
            set => this.bufferLength = value;
        }

        protected override void Write(AsyncLogEventInfo logEvent)
        {
            // Events from the SystemLogger logger are never buffered; they fall through to the
            // branches below and are forwarded at once.
            if (logEvent.LogEvent.Level <= minorLevel && logEvent.LogEvent.LoggerName != "SystemLogger")
            {
                // Opt: enable precalculation to ensure rendering occurs NLOW
                PrecalculateVolatileLayouts(logEvent.LogEvent);

                // Buffering and snapshotting share this lock, so an event can't be added while the
                // buffer is being copied and cleared.
                lock (_lockObject)
                {
                    // if full, remove the "top" one
                    while (buffer.Count > 0 && buffer.Count >= BufferLength)
                    {
                        // Drops the oldest events first; with BufferLength 3000 and 3000 buffered,
                        // adding one more removes a single event at index 0. A length of zero or
                        // less leaves the buffer empty and the event still added, so it holds one.
                        buffer.RemoveAt(0);
                    }
                    buffer.Add(logEvent);
                }
            }
            else if (logEvent.LogEvent.Level >= majorLevel)
            {
                AsyncLogEventInfo[] bufferedLogEvents;

                // Grab the snapshot and clear the current log data
                lock (_lockObject)
                {
                    // The buffer is copied inside the lock and written outside it, so a slow
                    // wrapped target does not block threads that are buffering.
                    bufferedLogEvents = buffer.ToArray();
                    buffer.Clear();
                }

                // Write the "backlog" of (usually but not required to be) debug data.
                WrappedTarget.WriteAsyncLogEvents(bufferedLogEvents);

                // Write the log data given
                WrappedTarget.WriteAsyncLogEvent(logEvent);

                // Flushes the wrapped target after every major event, so the backlog and the
                // trigger event reach output together.
                Flush(logEvent.Continuation);

            }
            else
            {
                // no output to our circular buffer, so for minor exceptions that are not going
                // to be used as a "fault" trigger, just write out the message that was given.
                WrappedTarget.WriteAsyncLogEvent(logEvent);
            }

        }
        // Not required, but helpful if you want to keep this thing thread safe.
        volatile object _lockObject = new object();
    }
}
