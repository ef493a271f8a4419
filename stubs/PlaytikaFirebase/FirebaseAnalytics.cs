// Stand-in for the maker's Playtika.Firebase analytics binding: the client interface and the
// parameter bundle that events carry.
using System;
using System.Collections.Generic;

namespace Playtika.Firebase.Analytics
{
    public class EventParameterBundle
    {
        public IDictionary<string, object> Parameters { get; } = new Dictionary<string, object>();

        public EventParameterBundle Put(string name, object value)
        {
            Parameters[name] = value;
            return this;
        }
    }

    public interface IFirebaseAnalyticsClient
    {
        void SetUserId(string userId);
        void SetUserProperty(string name, string property);
        void SetAnalyticsCollectionEnabled(bool isEnabled);
        void SetSessionTimeoutDuration(TimeSpan sessionDuration);
        void LogEvent(string name);
        void LogEvent(string name, string parameterName, int parameterValue);
        void LogEvent(string name, string parameterName, long parameterValue);
        void LogEvent(string name, string parameterName, float parameterValue);
        void LogEvent(string name, string parameterName, double parameterValue);
        void LogEvent(string name, string parameterName, string parameterValue);
        void LogEvent(string name, EventParameterBundle bundle);
    }
}
