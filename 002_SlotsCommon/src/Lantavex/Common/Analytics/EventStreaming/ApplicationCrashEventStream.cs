/*
 * Records crash reports and crash-sending failures from the root event aggregator as
 * application-error events, each under its own fixed error id. Both handlers are registered in the
 * constructor with the token of the class's own cancellation source. A crash stack trace is
 * condensed to the failing frame's location plus the message line before it is written. A sending
 * failure is written as the exception's full text.
 */
using System;
using System.Threading;
using Core.Events;
using Slots.Common.Analytics.EventStreaming.Events;
using XLog;

namespace Slots.Common.Analytics.EventStreaming
{
    public class ApplicationCrashEventStream: ApplicationErrorsEventStreamBase
    {
        private const string CrashApplicationErrors = "crash";
        private const string CrashSendingFailureApplicationErrors = "crash_sending_failure";
        private static readonly char[] LineSeparators = {'\n', '\r'};

        private readonly CancellationTokenSource _cts = new CancellationTokenSource();

        public ApplicationCrashEventStream(IEventStream eventStream, RootEventAggregator rootEventAggregator) : base(eventStream)
        {
            rootEventAggregator.CrashSent.SubscribeWithReplayWithCancellation(ApplicationCrashTracking, _cts.Token);
            rootEventAggregator.CrashSendingFailed.SubscribeWithReplayWithCancellation(ApplicationCrashSendingFailureTracking, _cts.Token);
        }

        private void ApplicationCrashTracking(string stackTrace)
        {
            ApplicationErrorsTracking(CrashApplicationErrors, GetCrashInfo(stackTrace));
        }

        private void ApplicationCrashSendingFailureTracking(Exception ex)
        {
            ApplicationErrorsTracking(CrashSendingFailureApplicationErrors, ex.ToString());
        }

        /// <summary>
        /// Example: for "NullReferenceException: x\n   at Foo.Bar (System.Int32)", lines[1] loses "
        /// at " and everything from '(' on, which gives "Foo.Bar " followed by a newline and
        /// "NullReferenceException: x". A single line is returned as it is, and no lines yield
        /// "(empty)".
        /// </summary>
        private string GetCrashInfo(string stackTrace)
        {
            var stringSplitOptions = StringSplitOptions.RemoveEmptyEntries;
            // RemoveEmptyEntries drops the empty pieces that "\r\n" pairs would otherwise produce,
            // so lines[1] is the first frame rather than a blank.
            var lines = stackTrace.Split(LineSeparators, stringSplitOptions);
            var line = "(empty)";
            if (lines.Length >= 2)
            {
                line = lines[1].Replace("   at ", string.Empty) ?? "";
                var index = line.IndexOf('(');
                if (index != -1)
                {
                    line = line.Substring(0, index);
                }
                line += Environment.NewLine + lines[0];
            }
            else if (lines.Length == 1)
            {
                line = lines[0];
            }
            return line;
        }
    }
}
