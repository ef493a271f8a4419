using XLog;

namespace Slots.Common.DeepLinks
{
    /// <summary>
    /// The program's deep-link controller: started by the late initializer once the game is up, it takes the link
    /// that opened the app (the deep-link handler's last link) and each link the handler takes afterwards, and
    /// processes it: the game hears that it was launched from the link (RootEventAggregator.LaunchedFromDeeplink).
    /// </summary>
    public class DeepLinkController : IDeepLinkController
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DeepLinkController));

        private readonly IDeepLinkHandler _deepLinkHandler;
        private readonly RootEventAggregator _rootEventAggregator;

        private DeepLinkData _pendingLink;
        private bool _started;

        public DeepLinkController(IDeepLinkHandler deepLinkHandler, RootEventAggregator rootEventAggregator)
        {
            _deepLinkHandler = deepLinkHandler;
            _rootEventAggregator = rootEventAggregator;
        }

        public void Start()
        {
            if (_started)
                return;

            _started = true;
            _pendingLink = _deepLinkHandler.LastLink;
            _deepLinkHandler.LinkHandled += OnLinkHandled;

            Process();
        }

        public void Process()
        {
            var link = _pendingLink;
            _pendingLink = null;

            if (string.IsNullOrEmpty(link?.Link))
                return;

            Log.Info($"Deep link {link.Link} ({link.Source}, {link.LinkType})");

            _rootEventAggregator.LaunchedFromDeeplink.Raise(link.Link);
        }

        private void OnLinkHandled(DeepLinkData link)
        {
            _pendingLink = link;

            Process();
        }

        public void Dispose()
        {
            if (_started)
                _deepLinkHandler.LinkHandled -= OnLinkHandled;

            _started = false;
        }
    }
}
