/*
 * Reports errors through Sentry: setters supply dynamic config, an event aggregator and a log file
 * target, Initialize sets it up, and tags can be set or unset while exceptions are captured.
 */
namespace Slots.Common.Sentry
{
    using Slots.Common.Config;
    using Slots.Common.Messaging;
    using System;

    public interface ISentryHandler
    {
        void SetDynamicConfig(IDynamicConfig dynamicConfig);
        void SetEventAggregator(IEventAggregator eventAggregator);
        void SetLogFileTarget(XLog.NET.Targets.SyncFileTarget target);
        void Initialize();
        void SetTag(string tagName, string tagValue);
        void UnsetTag(string tagName);
        void CaptureException(Exception ex);
        /// <summary>
        /// setTags receives a callback taking a tag name and value, so the caller adds tags for
        /// this single capture.
        /// </summary>
        void CaptureExceptionWithTags(Exception ex, Action<Action<string, string>> setTags);
    }
}
