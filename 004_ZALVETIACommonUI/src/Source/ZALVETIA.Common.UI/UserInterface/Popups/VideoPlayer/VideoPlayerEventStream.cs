/*
 * Adapts the analytics event stream for video failures: each VideoFail call writes one event built
 * from the URL and the description.
 */
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Analytics.EventStreaming.Events;

namespace ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer
{
    public class VideoPlayerEventStream : IVideoPlayerEventStream
    {
        private readonly IEventStream _eventStream;

        public VideoPlayerEventStream(IEventStream eventStream)
        {
            _eventStream = eventStream;
        }

        public void VideoFail(string url, string description)
        {
            _eventStream.Write(EsEvents.VideoFail(url, description));
        }
    }
}
