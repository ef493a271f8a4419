/*
 * Hosts a video content node in a popup and closes the popup when that content asks to close. The
 * constructor registers the popup for game-resume events, and on resume it tells the content to
 * play again if it reports a video playing. InitializeWithContent must run before LoadAsync, which
 * calls the content without a null check. Dispose unregisters the listener and disposes the
 * content.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Events;
using XLog;

namespace ZALVETIA.Common.UI.UserInterface.Popups
{
    public abstract class VideoPopupBase<TC, TR> : PopupV3Layout<TR>, IListener<GameResumedEvent> where TC: VideoContent
    {
        protected static readonly Logger Log = LogManager.Default.GetLogger(nameof(VideoPopupBase<TC, TR>));

        protected TC VideoInAppContent { get; private set; }
        protected abstract ContainerNode ContentHolder { get; }

        private readonly IEventAggregator _eventAggregator;

        protected VideoPopupBase(ContainerNode node, IEventAggregator eventAggregator) : base(node)
        {
            _eventAggregator = eventAggregator;
            _eventAggregator.AddListener(this);
        }

        /// <summary>
        /// Puts the content in the holder and subscribes to its close request, which closes the
        /// popup unless OnContentClose is overridden.
        /// </summary>
        public void InitializeWithContent(TC videoContent)
        {
            ContentHolder.AddChild(videoContent);
            VideoInAppContent = videoContent;
            VideoInAppContent.OnClose += OnContentClose;
        }
        
        protected virtual void OnContentClose()
        {
            Close();
        }

        public System.Threading.Tasks.Task<bool> LoadAsync(System.Threading.CancellationToken cancellation = default(System.Threading.CancellationToken))
        {
            return VideoInAppContent.LoadAsync(true, cancellation);
        }

        public void Handle(GameResumedEvent message)
        {
            // The null check covers a resume that arrives before InitializeWithContent.
            if(VideoInAppContent != null && VideoInAppContent.IsVideoPlaying) {
                VideoInAppContent.PlayVideo();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _eventAggregator.RemoveListener(this);
                VideoInAppContent?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
