/*
 * Receives timing callbacks from the HTTP layer and turns each one into an event-stream record. A
 * successful response produces an API request-time event with the elapsed milliseconds and the
 * RPC-style address. A failed request produces an error event with the URL, the decoded body, the
 * elapsed time, the stream's own elapsed time, the full exception type name, the chained exception
 * messages, and the milliseconds since the last reload and since the last resume.
 */
using System;
using System.Globalization;
using System.Text;
using Playtika.Http.Decorators;
using Playtika.Http.Response;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Analytics.EventStreaming.Events;
using Slots.Common.Utils;

namespace Slots.Common.Network.PlaytikaHttp
{
    public class EventStreamHttpTimeLogger : ITimeTrackingLogger
    {
        private readonly IEventStream _eventStream;
        private readonly IPauseResumeController _pauseResumeController;

        public EventStreamHttpTimeLogger(IEventStream eventStream, IPauseResumeController pauseResumeController)
        {
            _eventStream = eventStream;
            _pauseResumeController = pauseResumeController;
        }

        public void TrackTimeForResponse(long responseTimeMs, HttpResponse response)
        {
            // The address is taken from the request attached to the response. It must be an
            // absolute URL, or the Uri constructor throws.
            var rpcUri = new Uri(response.Request.Url);
            
            string rpcAddress = rpcUri.ToRpcStyleString();
        
            // UnixTimeNowString is read at write time, so the event carries the moment it was
            // logged.
            _eventStream.Write(EsEvents.ApiRequestTime(responseTimeMs, EventStreamController.UnixTimeNowString, 0, string.Empty, rpcAddress, string.Empty));
        }

        public void TrackTimeForException(long responseTimeMs, Playtika.Http.Request.HttpRequest request, Exception e)
        {
            string requestBody = "";
            if (request.Content != null)
            {
                // The body is decoded with the request's declared charset. A null or unknown
                // charset name makes GetEncoding throw.
                requestBody = Encoding.GetEncoding(request.Content.Charset).GetString(request.Content.Content);
            }
            
            // Gives -1 when no resume was recorded, otherwise milliseconds in UTC. For example, a
            // resume 2.5 s ago yields 2500.
            double timeFromResume = _pauseResumeController.LastTimeGameResumed == DateTime.MinValue
                ? -1
                : (DateTime.UtcNow - _pauseResumeController.LastTimeGameResumed).TotalMilliseconds;

            double timeFromReload = _pauseResumeController.LastTimeGameReloaded == DateTime.MinValue
                ? -1
                : (DateTime.UtcNow - _pauseResumeController.LastTimeGameReloaded).TotalMilliseconds;
            
            _eventStream.Write(EsEvents.UserService2Error(request.Url,
            requestBody,
            responseTimeMs,
            _eventStream.ElapsedTime,
            e.GetType().FullName,
            AggregateMessages(e),
            timeFromReload.ToString(CultureInfo.InvariantCulture),
            timeFromResume.ToString(CultureInfo.InvariantCulture)
            ));
        }
        
        /// <summary>
        /// Walks the InnerException chain recursively, outermost first, one "Type | Message" line
        /// per exception. For example, "HttpRequestException | a" followed by "SocketException | b"
        /// on the next line.
        /// </summary>
        private string AggregateMessages(Exception e)
        {
            if (e.InnerException == null)
            {
                return GetMessage(e);
            }
        
            return  $"{GetMessage(e)}{Environment.NewLine}{AggregateMessages(e.InnerException)}";
        }
        
        private string GetMessage(Exception e)
        {
            return $"{e.GetType().Name} | {e.Message}";
        }
    }
}
