/*
 * Subclass of VideoContent that turns its end, failure and corruption callbacks into public
 * events. Each override runs the base handler first and then raises the matching event, passing
 * the error text through unchanged.
 */
using System;
using ZALVETIA.Common.Model.VideoStreaming;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.DeviceInfo;

namespace ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer
{
    public class HlsVideoContent : VideoContent
    {
        public event Action VideoEnded;
        public event Action<string> VideoFailed;
        public event Action VideoCorrupted;

        public HlsVideoContent(AbstractNode rootNode, Game game, IWebLoader webLoader, UserSettings userSettings,
            IVideoViewFactory videoViewFactory)
            : base(rootNode, game, webLoader, userSettings, videoViewFactory)
        {
        }

        /// <summary>
        /// Subscribers to VideoEnded are called after the base handler has run.
        /// </summary>
        protected override void OnVideoEnded()
        {
            base.OnVideoEnded();
            VideoEnded?.Invoke();
        }

        protected override void OnVideoFailed(string error)
        {
            base.OnVideoFailed(error);
            VideoFailed?.Invoke(error);
        }

        protected override void OnVideoCorrupted()
        {
            base.OnVideoCorrupted();
            VideoCorrupted?.Invoke();
        }
    }
}
