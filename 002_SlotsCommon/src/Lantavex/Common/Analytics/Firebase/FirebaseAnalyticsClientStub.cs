/*
 * No-op Firebase analytics client. Every member accepts its arguments and does nothing, so code
 * that depends on the interface can run where no real Firebase client is wired in.
 */
using System;
using Playtika.Firebase.Analytics;

namespace Slots.Common.Analytics.Firebase
{
    public class FirebaseAnalyticsClientStub : IFirebaseAnalyticsClient
    {
        public void SetUserId(string userId)
        {
        }

        public void SetUserProperty(string name, string property)
        {
        }

        public void SetAnalyticsCollectionEnabled(bool isEnabled)
        {
        }

        public void SetSessionTimeoutDuration(TimeSpan sessionDuration)
        {
        }

        public void LogEvent(string name)
        {
        }

        public void LogEvent(string name, string parameterName, int parameterValue)
        {
        }

        public void LogEvent(string name, string parameterName, long parameterValue)
        {
        }

        public void LogEvent(string name, string parameterName, float parameterValue)
        {
        }

        public void LogEvent(string name, string parameterName, double parameterValue)
        {
        }

        public void LogEvent(string name, string parameterName, string parameterValue)
        {
        }

        /// <summary>
        /// Bundled events are dropped like the single-parameter overloads. Nothing is stored, so
        /// tests cannot inspect what was logged through this stub.
        /// </summary>
        public void LogEvent(string name, EventParameterBundle bundle)
        {
        }
    }
}
